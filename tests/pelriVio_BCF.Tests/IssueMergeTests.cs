using System;
using System.Linq;
using Xunit;

namespace pelriVio.BCF.Tests
{
    public class IssueMergeTests
    {
        private static readonly DateTime Old = new DateTime(2020, 1, 1);
        private static readonly DateTime New = new DateTime(2021, 1, 1);

        private static Markup NewMarkup(string guid, DateTime modified, string title = "title") =>
            new Markup { Topic = new Topic { Guid = guid, Title = title, ModifiedDate = modified, ModifiedDateSpecified = true } };

        private static Comment NewComment(string guid, DateTime date, int modifiedYear = 0, string text = null) =>
            new Comment
            {
                Guid = guid, Date = date, Comment1 = text,
                ModifiedDate = modifiedYear == 0 ? default : new DateTime(modifiedYear, 1, 1),
                ModifiedDateSpecified = modifiedYear != 0
            };

        private static HeaderFile NewHeader(string project, string spatial, DateTime? date = null) =>
            new HeaderFile { IfcProject = project, IfcSpatialStructureElement = spatial, Date = date ?? default, DateSpecified = date.HasValue };

        private static ViewPoint NewViewPoint(string guid) => new ViewPoint { Guid = guid, Viewpoint = guid + ".bcfv" };

        private static MarkupContainer Container(params Markup[] markups)
        {
            var container = new MarkupContainer();
            foreach (Markup markup in markups)
                container.Add(markup);
            return container;
        }

        // Merge two containers.
        [Fact]
        public void Merge_AutoMergesSharedMarkups_AddsMarkupsOnlyInB_AndCleans()
        {
            Markup sharedA = NewMarkup("t1", Old, "old title");
            sharedA.Header = new[] { NewHeader("p", "s"), NewHeader(null, null) };
            sharedA.Viewpoints = new[] { NewViewPoint("v1"), NewViewPoint(null) };
            Markup onlyA = NewMarkup("t2", Old);
            Markup sharedB = NewMarkup("t1", New, "new title");
            sharedB.Viewpoints = new[] { NewViewPoint("v2") };
            Markup onlyB = NewMarkup("t3", New);
            MarkupContainer containerA = Container(sharedA, onlyA);

            containerA.Merge(Container(sharedB, onlyB));

            Assert.Equal(new[] { "t1", "t2", "t3" }, containerA.Issues.Select(i => i.Topic.Guid));
            Assert.Same(onlyB, containerA.Issues[2]);
            Assert.Equal("new title", sharedA.Topic.Title);
            Assert.Equal(new[] { "v1", "v2" }, sharedA.Viewpoints.Select(v => v.Guid));
            Assert.Equal("p", Assert.Single(sharedA.Header).IfcProject);
        }

        // Auto-merge two markups when B's topic is newer.
        [Fact]
        public void AutoMerge_NewerB_ForcesCriticalFields_UnitesLists_AndStampsModifiedDate()
        {
            Markup a = NewMarkup("t", Old, "a");
            a.Topic.Labels = new[] { "x" };
            a.Topic.ReferenceLink = new[] { "l1" };
            a.Topic.DocumentReference = new[] { new TopicDocumentReference { Guid = "d1", ReferencedDocument = "a" } };
            a.Topic.RelatedTopic = new[] { new TopicRelatedTopic { Guid = "r1" } };
            a.Comment = new[] { NewComment("c1", Old) };
            a.Viewpoints = new[] { NewViewPoint("v1") };
            a.Header = new[] { NewHeader("p", "s", Old) };

            Markup b = NewMarkup("t", New, "b");
            b.Topic.Priority = "High";
            b.Topic.TopicStatus = "Closed";
            b.Topic.Labels = new[] { "x", "y" };
            b.Topic.ReferenceLink = new[] { "l2" };
            b.Topic.DocumentReference = new[] { new TopicDocumentReference { Guid = "d1", ReferencedDocument = "b" }, new TopicDocumentReference { Guid = "d2" } };
            b.Topic.RelatedTopic = new[] { new TopicRelatedTopic { Guid = "r2" } };
            b.Comment = new[] { NewComment("c2", New) };
            b.Viewpoints = new[] { NewViewPoint("v1"), NewViewPoint("v2") };
            HeaderFile newerHeader = NewHeader("p", "s", New);
            b.Header = new[] { newerHeader };
            DateTime before = DateTime.Now;

            a.AutoMerge(b);

            Assert.Equal(("b", "High", "Closed"), (a.Topic.Title, a.Topic.Priority, a.Topic.TopicStatus));
            Assert.Equal(new[] { "x", "y" }, a.Topic.Labels);
            Assert.Equal(new[] { "l1", "l2" }, a.Topic.ReferenceLink);
            Assert.Equal(new[] { "a", null }, a.Topic.DocumentReference.Select(d => d.ReferencedDocument));
            Assert.Equal(new[] { "r1", "r2" }, a.Topic.RelatedTopic.Select(r => r.Guid));
            Assert.Equal(new[] { "c1", "c2" }, a.Comment.Select(c => c.Guid));
            Assert.Equal(new[] { "v1", "v2" }, a.Viewpoints.Select(v => v.Guid));
            Assert.Same(newerHeader, Assert.Single(a.Header));
            Assert.True(a.Topic.ModifiedDateSpecified);
            Assert.True(a.Topic.ModifiedDate >= before);
        }

        // The change tests and Copy.
        [Fact]
        public void IssueModified_IssueCriticallyModified_AndCopy()
        {
            Markup a = NewMarkup("t", Old);
            a.Comment = new[] { NewComment("c1", Old) };
            Markup same = NewMarkup("t", Old);
            same.Comment = new[] { NewComment("c1", Old) };
            Markup b = NewMarkup("t", Old);
            b.Comment = new[] { NewComment("c1", Old), NewComment("c2", New) };
            b.Topic.TopicStatus = "Closed";

            Assert.False(IssueMerge.IssueModified(a, same));
            Assert.True(IssueMerge.IssueModified(a, b));
            Assert.True(IssueMerge.IssueModified(null, a));
            Assert.False(IssueMerge.IssueModified(null, null));
            Assert.False(IssueMerge.IssueCriticallyModified(a, same));
            Assert.True(IssueMerge.IssueCriticallyModified(a, b));
            Assert.False(IssueMerge.IssueCriticallyModified(a, null));

            a.Copy(b);

            Assert.Same(b.Topic, a.Topic);
            Assert.Same(b.Comment, a.Comment);
            Assert.False(IssueMerge.IssueModified(a, b));
        }

        [Fact]
        public void AutoMerge_OlderB_KeepsCriticalFields_ButUnitesUncriticalParts()
        {
            Markup a = NewMarkup("t", New, "a");
            a.Topic.Labels = new[] { "x" };
            Markup b = NewMarkup("t", Old, "b");
            b.Topic.Labels = new[] { "y" };

            a.AutoMerge(b);

            Assert.Equal("a", a.Topic.Title);
            Assert.Equal(new[] { "x", "y" }, a.Topic.Labels);
        }

        [Fact]
        public void ForceCriticalParts_WithoutCriticalChange_LeavesModifiedDate()
        {
            Markup a = NewMarkup("t", Old);
            Markup b = NewMarkup("t", New);
            b.Topic.Labels = new[] { "y" };

            a.ForceCriticalParts(b);

            Assert.Equal(Old, a.Topic.ModifiedDate);
            Assert.Null(a.Topic.Labels);
        }

        // 0 = ModifiedDate not specified
        [Theory]
        [InlineData(2020, 2021, true)]
        [InlineData(0, 2021, true)]
        [InlineData(2021, 2020, false)]
        [InlineData(2020, 0, false)]
        public void MergeUncriticalParts_Comments_NewerReplaces_OthersAdded_SortedByDate(int modifiedA, int modifiedB, bool replaced)
        {
            Markup a = NewMarkup("t", Old);
            a.Comment = new[] { NewComment("c1", Old, modifiedA, "a") };
            Markup b = NewMarkup("t", Old);
            b.Comment = new[] { NewComment("c2", Old.AddDays(-1)), NewComment("c1", Old, modifiedB, "b") };

            a.MergeUncriticalParts(b);

            Assert.Equal(new[] { "c2", "c1" }, a.Comment.Select(c => c.Guid));
            Assert.Equal(replaced ? "b" : "a", a.Comment[1].Comment1);
            Assert.True(a.Topic.ModifiedDate > Old);
        }

        [Fact]
        public void MergeUncriticalParts_CommentOnOtherViewpoint_IsAdded()
        {
            Markup a = NewMarkup("t", Old);
            a.Comment = new[] { NewComment("c1", Old) };
            Markup b = NewMarkup("t", Old);
            Comment onViewpoint = NewComment("c1", New);
            onViewpoint.Viewpoint = new CommentViewpoint { Guid = "v1" };
            b.Comment = new[] { onViewpoint };

            a.MergeUncriticalParts(b);

            Assert.Equal(new[] { null, "v1" }, a.Comment.Select(c => c.Viewpoint?.Guid));
        }

        [Fact]
        public void Merge_CleansHeadersWithoutIfcReferences_AndViewpointsWithoutGuid()
        {
            Markup partly = NewMarkup("t1", Old);
            partly.Header = new[] { NewHeader(null, null), NewHeader("p", null), NewHeader(null, "s") };
            Markup none = NewMarkup("t2", Old);
            none.Header = new[] { NewHeader(null, null) };
            none.Viewpoints = new[] { NewViewPoint(null) };
            Markup projectOnly = NewMarkup("t3", Old);
            projectOnly.Header = new[] { NewHeader("p", null) };
            MarkupContainer container = Container(partly, none, projectOnly);

            container.Merge(new MarkupContainer());

            Assert.Equal(new[] { "p", null }, partly.Header.Select(h => h.IfcProject));
            Assert.Null(none.Header);
            Assert.Null(none.Viewpoints);
            Assert.Single(projectOnly.Header);
        }

        [Fact]
        public void Merge_ContainersWithoutDifference_LeavesMarkupsAlone()
        {
            Markup a = NewMarkup("t", Old, "a");
            Markup b = NewMarkup("t", Old, "b");
            b.Topic.Labels = new[] { "y" };
            MarkupContainer containerA = Container(a);

            containerA.Merge(Container(b));

            Assert.Same(a, Assert.Single(containerA.Issues));
            Assert.Equal("a", a.Topic.Title);
            Assert.Null(a.Topic.Labels);
            Assert.Equal(Old, a.Topic.ModifiedDate);
        }
    }
}
