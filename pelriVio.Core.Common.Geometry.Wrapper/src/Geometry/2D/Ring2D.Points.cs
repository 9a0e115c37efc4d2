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
            ring = (Counter*)Module1.OperatorNew(24ul);
        }

        // A copy of a native point vector.
        protected unsafe RingHandle(Counter* ring)
            : this()
        {
            Module1.CopyVector((Accumulator*)this.ring, (Accumulator*)ring);
        }

        public unsafe List<Point2D> Points
        {
            get {
                var points = new List<Point2D>();
                var v = (Vec3**)ring;
                for (var p = v[0]; p < v[1]; p++)
                    points.Add(new Point2D(p));
                GC.KeepAlive(this);
                return points;
            }
        }
    }
}
