// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type_;

        public ElementClassFilter(Type type) { type_ = type; }

        public override bool PassesFilter(Element element) => type_.IsInstanceOfType(element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory category_;

        public ElementCategoryFilter(BuiltInCategory category) { category_ = category; }

        public override bool PassesFilter(Element element) => element.Category?.BuiltInCategory == category_;
    }

    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<BuiltInCategory> categories_;

        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) { categories_ = new HashSet<BuiltInCategory>(categories); }

        public override bool PassesFilter(Element element) => element.Category != null && categories_.Contains(element.Category.BuiltInCategory);
    }

    public class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool inverted_;

        public ElementIsElementTypeFilter(bool inverted) { inverted_ = inverted; }

        public override bool PassesFilter(Element element) => (element is ElementType) != inverted_;
    }

    /// <summary>Walks a document's elements through the filters applied to it.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document document_;
        private readonly List<ElementFilter> filters_ = new List<ElementFilter>();

        public FilteredElementCollector(Document document) { document_ = document; }

        public FilteredElementCollector WherePasses(ElementFilter filter) { filters_.Add(filter); return this; }

        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));

        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));

        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));

        public IEnumerator<Element> GetEnumerator() =>
            document_.Elements.Where(element => filters_.All(filter => filter.PassesFilter(element))).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
