using System;

namespace pelriVio.Core.Common
{
    public partial class BoundingBoxHandle
    {
        // A copy of a native box (min x, y, z, max x, y, z).
        public unsafe BoundingBoxHandle(BoundingBox3D_Native* box)
        {
            native = (BoundingBox3D_Native*)Module1.OperatorNew(48ul);
            System.Buffer.MemoryCopy(box, native, 48, 48);
        }
    }
}
