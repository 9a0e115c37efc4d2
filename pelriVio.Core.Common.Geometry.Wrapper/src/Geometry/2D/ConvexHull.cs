/*
 * Extends the point hull to rings and polygons; a polygon's hull uses only its outer ring.
 */
namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class ConvexHull
    {
        public static Polygon2D Compute(Polygon2D polygon) => new Polygon2D(Compute(polygon.Outer));

        public static Ring2D Compute(Ring2D polygon) => new Ring2D(Compute(polygon.Points));

    }
}
