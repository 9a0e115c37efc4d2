// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System;

namespace Autodesk.Revit.DB
{
    public class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId(string typeId) { TypeId = typeId; }

        public string TypeId { get; }

        public bool Equals(ForgeTypeId other) => other is not null && other.TypeId == TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => TypeId?.GetHashCode() ?? 0;

        public static bool operator ==(ForgeTypeId left, ForgeTypeId right) => left is null ? right is null : left.Equals(right);
        public static bool operator !=(ForgeTypeId left, ForgeTypeId right) => !(left == right);
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId String { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId General { get; } = new ForgeTypeId("autodesk.parameter.group:general-1.0.0");
    }

    /// <summary>Converts from Revit's internal unit (feet) to display units.</summary>
    public static class UnitUtils
    {
        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) =>
            unitTypeId == UnitTypeId.Millimeters ? value * 304.8 : value;
    }
}
