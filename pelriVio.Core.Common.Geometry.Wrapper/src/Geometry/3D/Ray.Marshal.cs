namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class RayIntersector
    {
        static unsafe RayIntersector_Native* marshal(double[,] vertices, int[,] triangles)
        {
            var native = (RayIntersector_Native*)Module1.OperatorNew(48ul);
            return Module1.ConstructRayIntersector(native, vertices, triangles);
        }
    }
}
