using pelriVio.Core.Common.Geometry;
using System;
using System.Collections.Generic;

namespace pelriVio.Core.Common
{
    public partial class RingHandle
    {
        // An empty native point vector.
        protected unsafe RingHandle()
        {
            ring = (Ring2D_Native*)Module1.OperatorNew(24ul);
        }

        // A copy of a native point vector.
        protected unsafe RingHandle(Ring2D_Native* ring)
            : this()
        {
            Module1.CopyVector((PointVector_Native*)this.ring, (PointVector_Native*)ring);
        }

        public unsafe List<Point2D> Points
        {
            get {
                var points = new List<Point2D>();
                var v = (Point2D_Native**)ring;
                for (var p = v[0]; p < v[1]; p++)
                    points.Add(new Point2D(p));
                GC.KeepAlive(this);
                return points;
            }
        }
    }
}
