using System;

namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class Polylabel
    {
        public static unsafe Point2D Compute(Polygon2D polygon, double precision)
        {
            double* uv = stackalloc double[2];
            Module1.Polylabel(polygon.GetHandle(), precision, (Point2D_Native*)uv);
            GC.KeepAlive(polygon);
            return new Point2D((Point2D_Native*)uv);
        }
    }
}
