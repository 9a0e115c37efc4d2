/*
 * Supplies 1.0 as the second argument when only a polygon is given.
 */
namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class Polylabel
    {
        public static Point2D Compute(Polygon2D polygon) => Compute(polygon, 1.0);
    }
}
