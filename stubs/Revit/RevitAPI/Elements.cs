// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public bool Equals(ElementId other) => other is not null && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();

        public static bool operator ==(ElementId left, ElementId right) => left is null ? right is null : left.Equals(right);
        public static bool operator !=(ElementId left, ElementId right) => !(left == right);
    }

    public class Category
    {
        public Category(BuiltInCategory category) { BuiltInCategory = category; Id = new ElementId((int)category); }

        public BuiltInCategory BuiltInCategory { get; }
        public ElementId Id { get; }
    }

    /// <summary>A model element. The stand-in keeps its parameters by name and by built-in parameter.</summary>
    public class Element
    {
        private readonly Dictionary<string, Parameter> parameters_ = new Dictionary<string, Parameter>();
        private readonly Dictionary<BuiltInParameter, Parameter> builtInParameters_ = new Dictionary<BuiltInParameter, Parameter>();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = string.Empty;
        public Category Category { get; set; }
        public Location Location { get; set; }
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public ElementId GetTypeId() => TypeId;

        public static ChangeType GetChangeTypeAny() => ChangeType.Any();

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            builtInParameters_.TryGetValue(parameterId, out var parameter) ? parameter : null;

        public Parameter LookupParameter(string name) => parameters_.TryGetValue(name, out var parameter) ? parameter : null;

        /// <summary>Host side: gives the element a parameter.</summary>
        public Parameter AddParameter(string name, object value)
        {
            var parameter = new Parameter(new InternalDefinition(name), value);
            parameters_[name] = parameter;
            return parameter;
        }

        /// <summary>Host side: gives the element a built-in parameter.</summary>
        public Parameter AddParameter(BuiltInParameter parameterId, object value)
        {
            var parameter = new Parameter(new InternalDefinition(parameterId.ToString()), value);
            builtInParameters_[parameterId] = parameter;
            return parameter;
        }
    }

    public class ElementType : Element
    {
    }

    public class Parameter
    {
        private readonly object value_;

        public Parameter(Definition definition, object value) { Definition = definition; value_ = value; }

        public Definition Definition { get; }
        public bool HasValue => value_ != null;

        public int AsInteger() => value_ is int i ? i : value_ is bool b ? (b ? 1 : 0) : 0;
        public string AsString() => value_ as string;
        public string AsValueString() => value_?.ToString();
        public ElementId AsElementId() => value_ as ElementId ?? ElementId.InvalidElementId;
    }

    public abstract class Location
    {
    }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }

        public XYZ Point { get; set; }
    }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }

        public Curve Curve { get; set; }
    }

    /// <summary>A model document: holds its elements by id.</summary>
    public class Document
    {
        private readonly Dictionary<ElementId, Element> elements_ = new Dictionary<ElementId, Element>();
        private int nextId_ = 1000;

        public string Title { get; set; } = string.Empty;
        public View ActiveView { get; set; }

        public Element GetElement(ElementId id) => id != null && elements_.TryGetValue(id, out var element) ? element : null;

        internal IEnumerable<Element> Elements => elements_.Values;

        /// <summary>Host side: adds an element to the model and gives it an id.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(nextId_++);
            element.Document = this;
            elements_[element.Id] = element;
            return element;
        }

        public ICollection<ElementId> Delete(ElementId elementId) =>
            elements_.Remove(elementId) ? new List<ElementId> { elementId } : new List<ElementId>();

        public void Regenerate()
        {
        }
    }

    public class Family : Element
    {
    }

    public class Level : Element
    {
        public double Elevation { get; set; }
    }

    public class TextElement : Element
    {
        public string Text { get; set; }
    }

    public class FillPattern
    {
        public bool IsSolidFill { get; set; }
    }

    public class FillPatternElement : Element
    {
        private readonly FillPattern pattern_ = new FillPattern();

        public FillPattern GetFillPattern() => pattern_;
    }

    public class Color
    {
        private readonly byte red_, green_, blue_;

        public Color(byte red, byte green, byte blue) { red_ = red; green_ = green; blue_ = blue; }
    }

    public class OverrideGraphicSettings
    {
        private Color surfaceForegroundPatternColor_, projectionLineColor_;

        public ElementId SurfaceForegroundPatternId { get; } = ElementId.InvalidElementId;

        public OverrideGraphicSettings SetSurfaceForegroundPatternColor(Color color) { surfaceForegroundPatternColor_ = color; return this; }
        public OverrideGraphicSettings SetProjectionLineColor(Color color) { projectionLineColor_ = color; return this; }
    }

    public enum ViewType { Undefined = 0, FloorPlan = 1, ThreeD = 4 }

    public enum TemporaryViewMode { TemporaryViewProperties = 7 }

    public class View : Element
    {
        private ElementId temporaryViewTemplate_ = ElementId.InvalidElementId;

        public ViewType ViewType { get; set; } = ViewType.FloorPlan;
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;

        public bool CanEnableTemporaryViewPropertiesMode() => true;

        public bool IsInTemporaryViewMode(TemporaryViewMode mode) =>
            mode == TemporaryViewMode.TemporaryViewProperties && temporaryViewTemplate_ != ElementId.InvalidElementId;

        public void EnableTemporaryViewPropertiesMode(ElementId templateId) { temporaryViewTemplate_ = templateId; }
    }

    public class View3D : View
    {
        public View3D() { ViewType = ViewType.ThreeD; }

        public bool IsLocked { get; set; }
    }

    public class SpatialElement : Element
    {
    }

    public class FamilyInstance : Element
    {
        public MEPModel MEPModel { get; set; }
    }
}
