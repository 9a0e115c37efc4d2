using System.Collections.Generic;

namespace pelriVio.BCF
{
    /// <summary>
    /// The markups (issues) of one BCF project, with its project extension.
    /// </summary>
    public class MarkupContainer
    {
        private readonly List<Markup> issues = new List<Markup>();
        private readonly IBitmapSerializer bitmapSerializer;

        public MarkupContainer()
        {
            ProjectExtension = new ProjectExtension { Project = new Project() };
        }

        public MarkupContainer(IBitmapSerializer bitmapSerializer) : this()
        {
            this.bitmapSerializer = bitmapSerializer;
        }

        public ProjectExtension ProjectExtension { get; }

        public IReadOnlyList<Markup> Issues => issues;

        public void Add(Markup markup)
        {
            issues.Add(markup);
        }

        public void Remove(Markup markup)
        {
            issues.Remove(markup);
        }
    }
}
