using Autodesk.Revit.DB;

namespace liNear.Revit.Common
{
    internal static class SimpleLinearAlgebra
    {
        /// <summary>The point where the line through linePoint along lineDirection meets the plane through planePoint with planeNormal; null if they are parallel.</summary>
        public static XYZ GetIntersectionLineWithPlane(XYZ linePoint, XYZ lineDirection, XYZ planePoint, XYZ planeNormal)
        {
            double denominator = planeNormal.DotProduct(lineDirection);
            if (System.Math.Abs(denominator) < 1e-12)
                return null;

            double t = planeNormal.DotProduct(planePoint - linePoint) / denominator;
            return linePoint + lineDirection * t;
        }
    }
}
