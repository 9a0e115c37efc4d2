/*
 * Merges two sets of BCF issue markups into the first set. Issues are paired by topic Guid, each
 * pair is reconciled part by part, and issues that only the second container holds are added to
 * the first. The *Modified checks compare dates, lengths and Guids position by position, and their
 * results decide which merge steps run at all. Every merge step writes into markup A and takes its
 * data from markup B, so A can end up sharing B's objects. After merging, the first container
 * loses header entries that have neither a project nor a spatial element, and viewpoints that have
 * no Guid; the ReIndex helpers assign contiguous Index values to viewpoints and topics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace pelriVio.BCF
{
    public static class IssueMerge
    {
        /// <summary>
        /// Merges containerB into containerA in place. The merge loop is skipped when
        /// ContainerModified finds the same topic Guids on both sides with no detected difference,
        /// but the cleanup at the end runs either way.
        /// </summary>
        public static void Merge(this MarkupContainer containerA, MarkupContainer containerB)
        {
            if (ContainerModified(containerA, containerB))
            {

                // Intersect returns each Guid once, so when a Guid occurs twice in one container,
                // only its first occurrence (found by First below) is merged.
                List<string> intersectGuidsAB = containerA.Issues.Select(i => i.Topic.Guid).Intersect(containerB.Issues.Select(i => i.Topic.Guid)).ToList();
                foreach (string guid in intersectGuidsAB)
                {
                    Markup markupA = containerA.Issues.First(i => i.Topic.Guid == guid);
                    Markup markupB = containerB.Issues.First(i => i.Topic.Guid == guid);
                    AutoMerge(markupA, markupB);
                }

                // Issues from B whose Guid A lacks are added as the same objects, so the cleanup
                // below and any later change to them in A also show in containerB.
                IEnumerable<Markup> uniqueMarkupsB = containerB.Issues.Where(i => !intersectGuidsAB.Contains(i.Topic.Guid));
                foreach (Markup markup in uniqueMarkupsB)
                    containerA.Add(markup);
            }

            CleanViewpointsAndHeader(containerA);
        }

        /// <summary>
        /// Example: if A's topic was modified at 10:00 and B's at 11:00, B's title, status and the
        /// other critical fields overwrite A's, and then comments, viewpoints and headers are
        /// merged. ForceCriticalParts stamps A with the current time when it copies, so the
        /// following TopicModified check normally sees differing dates and also runs the uncritical
        /// topic merge.
        /// </summary>
        public static void AutoMerge(this Markup markupA, Markup markupB)
        {
            if (markupB.Topic.ModifiedDate > markupA.Topic.ModifiedDate) //prefer markupB !!!!!!
                ForceCriticalParts(markupA, markupB);
            MergeUncriticalParts(markupA, markupB);
        }

        /// <summary>
        /// Copies the critical topic fields from B only when at least one of them differs, and then
        /// stamps A's topic as modified now. When nothing differs, A is left untouched, including
        /// its dates.
        /// </summary>
        public static void ForceCriticalParts(this Markup markupA, Markup markupB)
        {
            bool modified = false;
            if (IssueCriticallyModified(markupA, markupB))
            {
                TopicCriticalMerge(markupA, markupB); modified = true;
            }

            if (modified)
            {
                markupA.Topic.ModifiedDateSpecified = true;
                markupA.Topic.ModifiedDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Each of the four part merges runs only when its change check reports a difference. A's
        /// topic is stamped with the current time if at least one merge ran.
        /// </summary>
        public static void MergeUncriticalParts(this Markup markupA, Markup markupB)
        {
            bool modified = false;
            if (TopicModified(markupA, markupB))
            {
                TopicUncriticalMerge(markupA, markupB); modified = true;
            }

            if (CommentsModified(markupA, markupB))
            {
                CommentMerge(markupA, markupB); modified = true;
            }

            if (ViewPointsModified(markupA, markupB))
            {
                ViewPointMerge(markupA, markupB); modified = true;
            }

            if (HeaderModified(markupA, markupB))
            {
                HeaderMerge(markupA, markupB);modified = true;
            }

            if (modified)
            {
                markupA.Topic.ModifiedDateSpecified = true;
                markupA.Topic.ModifiedDate = DateTime.Now;
            }
        }

        private static void CleanViewpointsAndHeader(this MarkupContainer container)
        {
            foreach (Markup i in container.Issues)
            {
                // Both Any checks are true whenever some entry has IfcProject and
                // IfcSpatialStructureElement both null, so the filter below removes every such
                // entry and keeps each entry with at least one of the two set. An empty result
                // becomes null rather than an empty array.
                if (i?.Header != null && i.Header.Any(h => h.IfcProject == null) && i.Header.Any(h => h.IfcSpatialStructureElement == null))
                {
                    HeaderFile[] fileHeader = i.Header.Where(h => h.IfcProject != null || h.IfcSpatialStructureElement != null).ToArray();
                    i.Header = fileHeader.Length == 0 ? null : fileHeader;
                }

                // Viewpoints with a null or empty Guid are dropped, and the array becomes null if
                // none remain.
                if (i?.Viewpoints != null && i.Viewpoints.Any(v => string.IsNullOrEmpty(v.Guid)))
                {
                    ViewPoint[] viewpoints = i.Viewpoints.Where(v => !string.IsNullOrEmpty(v.Guid)).ToArray();
                    i.Viewpoints = viewpoints.Length == 0 ? null : viewpoints;
                }
            }
        }

        /// <summary>
        /// Assigns Index values 0..n-1 to the markup's viewpoints. If every viewpoint already has
        /// an index, the old index order is kept; if only some do, those come first by index and
        /// the rest follow by Viewpoint; if none do, all are ordered by Viewpoint. Example: indexes
        /// 5 and 2 plus unindexed "b" and "a" give the order 2, 5, a, b, renumbered 0, 1, 2, 3. The
        /// indexes are written onto the viewpoint objects, and the order of the markup.Viewpoints
        /// array is left as it was.
        /// </summary>
        private static void ReIndexViewPoint(this Markup markup)
        {
            int index = 0;
            List<ViewPoint> viewpoints = markup.Viewpoints.ToList();
            viewpoints.Sort((v1, v2) => v1.Guid.CompareTo(v2.Guid));
            if (viewpoints.TrueForAll(v => v.IndexSpecified))
                viewpoints.Sort((v1, v2) => v1.Index.CompareTo(v2.Index));
            else if (viewpoints.Any(v => v.IndexSpecified))
            {
                List<ViewPoint> vpIndexSpeced = viewpoints.Where(v => v.IndexSpecified).ToList();
                vpIndexSpeced.Sort((v1, v2) => v1.Index.CompareTo(v2.Index));
                List<ViewPoint> vpNotIndexSpeced = viewpoints.Where(v => !v.IndexSpecified).ToList();
                vpNotIndexSpeced.Sort((v1, v2) => v1.Viewpoint.CompareTo(v2.Viewpoint));
                // Union appends the unindexed list after the indexed one and also drops repeated
                // entries.
                viewpoints = vpIndexSpeced.Union(vpNotIndexSpeced).ToList();
                // IndexSpecified is set on all viewpoints so the Index values assigned below count
                // as present.
                viewpoints.ForEach(v => v.IndexSpecified = true);
            }
            else
            {
                viewpoints.Sort((v1, v2) => v1.Viewpoint.CompareTo(v2.Viewpoint));
                viewpoints.ForEach(v => v.IndexSpecified = true);
            }

            foreach (ViewPoint viewpoint in viewpoints)
            {
                viewpoint.Index = index;
                index++;
            }
        }

        /// <summary>
        /// Applies the same renumbering as ReIndexViewPoint to the container's topics, using Title
        /// instead of Viewpoint to order issues that have no index.
        /// </summary>
        private static void ReIndexTopics(this MarkupContainer container)
        {
            int index = 0;
            List<Markup> issues = new List<Markup>(container.Issues);
            issues.Sort((i1, i2) => i1.Topic.Guid.CompareTo(i2.Topic.Guid));
            // newContainer collects the issues in their new index order.
            MarkupContainer newContainer = new MarkupContainer();
            if (issues.TrueForAll(i => i.Topic.IndexSpecified))
                issues.Sort((i1, i2) => i1.Topic.Index.CompareTo(i2.Topic.Index));
            else if (issues.Any(i => i.Topic.IndexSpecified))
            {
                List<Markup> indexSpeced = issues.Where(i => i.Topic.IndexSpecified).ToList();
                indexSpeced.Sort((i1, i2) => i1.Topic.Index.CompareTo(i2.Topic.Index));
                List<Markup> notIndexSpeced = issues.Where(i => !i.Topic.IndexSpecified).ToList();
                notIndexSpeced.Sort((i1, i2) => i1.Topic.Title.CompareTo(i2.Topic.Title));
                issues = indexSpeced.Union(notIndexSpeced).ToList();
                issues.ForEach(i => i.Topic.IndexSpecified = true);
            }
            else
            {
                issues.Sort((i1, i2) => i1.Topic.Title.CompareTo(i2.Topic.Title));
                issues.ForEach(i => i.Topic.IndexSpecified = true);
            }

            foreach (Markup issue in issues)
            {
                issue.Topic.Index = index;
                index++;
                newContainer.Add(issue);
            }

            // Each issue is removed from the container and added back in the order newContainer
            // lists them, which is how the container takes on the renumbered order.
            foreach (Markup issue in newContainer.Issues)
            {
                container.Remove(issue);
                container.Add(issue);
            }
        }

        /// <summary>
        /// Overwrites A's nine critical topic fields with B's, copying DueDateSpecified together
        /// with DueDate so the two stay consistent. If either topic is null, A keeps its own topic,
        /// or takes B's when A has none.
        /// </summary>
        private static void TopicCriticalMerge(this Markup markupA, Markup markupB)
        {
            Topic topicA = markupA.Topic;
            Topic topicB = markupB.Topic;
            if (topicA == null || topicB == null)
            {
                markupA.Topic = topicA ?? topicB; return;
            }

            topicA.AssignedTo = topicB.AssignedTo;
            topicA.Description = topicB.Description;
            topicA.DueDate = topicB.DueDate;
            topicA.DueDateSpecified = topicB.DueDateSpecified;
            topicA.Priority = topicB.Priority;
            topicA.Stage = topicB.Stage;
            topicA.Title = topicB.Title;
            topicA.TopicStatus = topicB.TopicStatus;
            topicA.TopicType = topicB.TopicType;
        }

        /// <summary>
        /// Merges B's non-critical topic data into A. BimSnippet is overwritten with B's value even
        /// when that value is null, while lists are combined with A's entries first.
        /// </summary>
        private static void TopicUncriticalMerge(this Markup markupA, Markup markupB)
        {
            Topic topicA = markupA.Topic;
            Topic topicB = markupB.Topic;
            if (topicA == null || topicB == null)
            {
                if (topicA == null)
                    markupA.Topic = topicB;
                return;
            }

            topicA.BimSnippet = topicB.BimSnippet;
            // For each list, a null side never wipes the other: A keeps its own list, or takes B's
            // when its own is null.
            if (topicA.Labels == null || topicB.Labels == null)
            {
                if (topicA.Labels == null)
                    topicA.Labels = topicB.Labels;
            }
            else
            {
                // Union removes duplicates, e.g. A [x, y] and B [y, z] give [x, y, z].
                topicA.Labels = topicA.Labels.Union(topicB.Labels).ToArray();
            }

            if (topicA.ReferenceLink == null || topicB.ReferenceLink == null)
            {
                if (topicA.ReferenceLink == null)
                    topicA.ReferenceLink = topicB.ReferenceLink;
            }
            else
            {
                topicA.ReferenceLink = topicA.ReferenceLink.Union(topicB.ReferenceLink).ToArray();
            }

            if (topicA.DocumentReference == null || topicB.DocumentReference == null)
            {
                if (topicA.DocumentReference == null)
                    topicA.DocumentReference = topicB.DocumentReference;
            }
            else
            {
                List<TopicDocumentReference> docReferences = topicA.DocumentReference.ToList();
                foreach (TopicDocumentReference docRef in topicB.DocumentReference)
                {
                    // A B entry is added only when no entry already in the list has its Guid; this
                    // covers A's entries and B entries added earlier in this loop.
                    if (!docReferences.Any(reference => reference.Guid == docRef.Guid))
                        docReferences.Add(docRef);
                }

                topicA.DocumentReference = docReferences.ToArray();
            }

            if (topicA.RelatedTopic == null || topicB.RelatedTopic == null)
            {
                if (topicA.RelatedTopic == null)
                    topicA.RelatedTopic = topicB.RelatedTopic;
            }
            else
            {
                List<TopicRelatedTopic> relTopics = topicA.RelatedTopic.ToList();
                foreach (TopicRelatedTopic refTop in topicB.RelatedTopic)
                {
                    // Related topics are matched by Guid in the same way as document references.
                    if (!relTopics.Any(top => top.Guid == refTop.Guid))
                        relTopics.Add(refTop);
                }

                topicA.RelatedTopic = relTopics.ToArray();
            }
        }

        /// <summary>
        /// Comments are matched by the pair of comment Guid and viewpoint Guid, where the viewpoint
        /// Guid is null for a comment without a viewpoint. In a matched pair, B's comment replaces
        /// A's when both carry a ModifiedDate and B's is later, or when only B carries one;
        /// otherwise A's stays. Unmatched B comments are then appended and the whole list is sorted
        /// by Date.
        /// </summary>
        private static void CommentMerge(this Markup markupA, Markup markupB)
        {
            Comment[] commentsA = markupA.Comment;
            Comment[] commentsB = markupB.Comment;
            if (commentsA == null || commentsB == null)
            {
                markupA.Comment = commentsA ?? commentsB;
                return;
            }

            // Tuple compares by value, so Intersect matches equal Guid pairs and returns each pair
            // once.
            List<Tuple<string, string>> intersectGuidsAB = commentsA.Select(c => Tuple.Create(c.Guid, c.Viewpoint?.Guid)).Intersect(commentsB.Select(c => Tuple.Create(c.Guid, c.Viewpoint?.Guid))).ToList();
            foreach (Tuple<string, string> guid in intersectGuidsAB)
            {
                Comment commentA = commentsA.First(c => c.Guid == guid.Item1 && c.Viewpoint?.Guid == guid.Item2);
                Comment commentB = commentsB.First(c => c.Guid == guid.Item1 && c.Viewpoint?.Guid == guid.Item2);
                // The replacement writes into commentsA, the same array that markupA.Comment still
                // references.
                if (commentA.ModifiedDateSpecified && commentB.ModifiedDateSpecified &&
                    commentB.ModifiedDate.CompareTo(commentA.ModifiedDate) > 0)
                    commentsA[Array.IndexOf(commentsA, commentA)] = commentB;
                else if (!commentA.ModifiedDateSpecified && commentB.ModifiedDateSpecified)
                    commentsA[Array.IndexOf(commentsA, commentA)] = commentB;
            }

            // Matched B comments are filtered out because their newer version, if any, is already
            // in commentsA. Example: A holds c1 and c2, and B holds a newer c2 and c3; A ends up
            // with c1, B's c2 and c3, sorted by Date.
            List<Comment> comments = commentsA.Union(commentsB.Where(c =>
                !intersectGuidsAB.Contains(Tuple.Create(c.Guid, c.Viewpoint?.Guid)))).ToList();
            comments.Sort((c1, c2) => c1.Date.CompareTo(c2.Date));
            markupA.Comment = comments.ToArray();
        }

        /// <summary>
        /// Keeps all of A's viewpoints and appends the ones from B whose Guid A lacks, so a
        /// matching Guid keeps A's version. When one side is null, the other side's array is used.
        /// </summary>
        private static void ViewPointMerge(this Markup markupA, Markup markupB)
        {
            ViewPoint[] viewpointsA = markupA.Viewpoints;
            ViewPoint[] viewpointsB = markupB.Viewpoints;
            if (viewpointsA == null || viewpointsB == null)
            {
                markupA.Viewpoints = viewpointsA ?? viewpointsB;
                return;
            }

            markupA.Viewpoints =
                viewpointsA.Union(viewpointsB.Where(v => !viewpointsA.Select(view => view.Guid).Contains(v.Guid))).ToArray();
        }

        /// <summary>
        /// Matches headers like CommentMerge does, keyed by the IfcProject and
        /// IfcSpatialStructureElement pair and decided by Date and DateSpecified; the result is not
        /// sorted.
        /// </summary>
        private static void HeaderMerge(this Markup markupA, Markup markupB)
        {
            HeaderFile[] headerFilesA = markupA.Header;
            HeaderFile[] headerFilesB = markupB.Header;
            if (headerFilesA == null || headerFilesB == null)
            {
                markupA.Header = headerFilesA ?? headerFilesB;
                return;
            }

            List<Tuple<string, string>> intersectGuidsAB = headerFilesA.Select(h => Tuple.Create(h.IfcProject, h.IfcSpatialStructureElement)).Intersect(headerFilesB.Select(h => Tuple.Create(h.IfcProject, h.IfcSpatialStructureElement))).ToList();
            foreach (Tuple<string, string> guid in intersectGuidsAB)
            {
                HeaderFile headerA = headerFilesA.First(h => h.IfcProject == guid.Item1 && h.IfcSpatialStructureElement == guid.Item2);
                HeaderFile headerB = headerFilesB.First(h => h.IfcProject == guid.Item1 && h.IfcSpatialStructureElement == guid.Item2);
                if (headerA.DateSpecified && headerB.DateSpecified &&
                    headerB.Date.CompareTo(headerA.Date) > 0)
                    headerFilesA[Array.IndexOf(headerFilesA, headerA)] = headerB;
                else if (!headerA.DateSpecified && headerB.DateSpecified)
                    headerFilesA[Array.IndexOf(headerFilesA, headerA)] = headerB;
            }

            markupA.Header = headerFilesA.Union(headerFilesB.Where(h =>
                !intersectGuidsAB.Contains(Tuple.Create(h.IfcProject, h.IfcSpatialStructureElement)))).ToArray();
        }

        /// <summary>
        /// Reports a change when exactly one topic is null, or when at least one topic has
        /// ModifiedDateSpecified and the two ModifiedDate values differ. Topics without any
        /// specified modified date count as unchanged, whatever their content.
        /// </summary>
        private static bool TopicModified(Markup markupA, Markup markupB)
        {
            Topic topicA = markupA.Topic;
            Topic topicB = markupB.Topic;
            if (topicA == null || topicB == null)
                return topicA != null || topicB != null;
            if (topicA.ModifiedDateSpecified || topicB.ModifiedDateSpecified)
            {
                return topicA.ModifiedDate != topicB.ModifiedDate;
            }

            return false;
        }

        /// <summary>
        /// Compares position by position, so the same comments in a different order count as
        /// modified. A pair differs when its comment Guid or viewpoint Guid differs, or when either
        /// side has a modified date and the dates differ.
        /// </summary>
        private static bool CommentsModified(Markup markupA, Markup markupB)
        {
            Comment[] commentsA = markupA.Comment;
            Comment[] commentsB = markupB.Comment;
            if (commentsA == null || commentsB == null)
                return commentsA != null || commentsB != null;
            if (commentsA.Length != commentsB.Length)
                return true;

            for (int i = 0; i < commentsA.Length; i++)
            {
                Comment commentA = commentsA[i];
                Comment commentB = commentsB[i];
                if (commentA.Guid != commentB.Guid || commentA.Viewpoint?.Guid != commentB.Viewpoint?.Guid)
                    return true;
                if (commentA.ModifiedDateSpecified || commentB.ModifiedDateSpecified)
                    if (commentA.ModifiedDate != commentB.ModifiedDate)
                        return true;
            }

            return false;
        }

        /// <summary>
        /// Only the lengths and the Guid at each position are compared, so a viewpoint whose
        /// content changed under the same Guid is not detected.
        /// </summary>
        private static bool ViewPointsModified(Markup markupA, Markup markupB)
        {
            ViewPoint[] viewpointsA = markupA.Viewpoints;
            ViewPoint[] viewpointsB = markupB.Viewpoints;
            if (viewpointsA == null || viewpointsB == null)
                return viewpointsA != null || viewpointsB != null;
            if (viewpointsA.Length != viewpointsB.Length)
                return true;

            for (int i = 0; i < viewpointsA.Length; i++)
            {
                ViewPoint vpA = viewpointsA[i];
                ViewPoint vpB = viewpointsB[i];
                if (vpA.Guid != vpB.Guid)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the lengths and, at each position, the Date when either side has one; the
        /// IfcProject and IfcSpatialStructureElement values are not compared.
        /// </summary>
        private static bool HeaderModified(Markup markupA, Markup markupB)
        {
            HeaderFile[] headerFilesA = markupA.Header;
            HeaderFile[] headerFilesB = markupB.Header;
            if (headerFilesA == null || headerFilesB == null)
                return headerFilesA != null || headerFilesB != null;
            if (headerFilesA.Length != headerFilesB.Length)
                return true;

            for (int i = 0; i < headerFilesA.Length; i++)
            {
                HeaderFile headerFileA = headerFilesA[i];
                HeaderFile headerFileB = headerFilesB[i];
                if (headerFileA.DateSpecified || headerFileB.DateSpecified)
                    if (headerFileA.Date != headerFileB.Date)
                        return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only when both containers hold exactly the same topic Guids and no paired
        /// issue is modified. Example: with Guids {g1, g2} in A and {g2, g3} in B, the intersection
        /// holds one Guid, fewer than either count, so the result is true. A Guid repeated within
        /// one container also makes the counts differ, because Intersect returns distinct Guids.
        /// </summary>
        private static bool ContainerModified(MarkupContainer containerA, MarkupContainer containerB)
        {
            var issuesA = containerA.Issues;
            var issuesB = containerB.Issues;

            string[] intersectGuidsAB = issuesA.Select(i => i.Topic.Guid).Intersect(issuesB.Select(i => i.Topic.Guid)).ToArray();
            if (intersectGuidsAB.Length == issuesA.Count && intersectGuidsAB.Length == issuesB.Count)
            {
                foreach (string guid in intersectGuidsAB)
                {
                    Markup markupA = issuesA.First(i => i.Topic.Guid == guid);
                    Markup markupB = issuesB.First(i => i.Topic.Guid == guid);
                    if (IssueModified(markupA, markupB))
                        return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when exactly one issue is null, or when any of the four part checks finds a
        /// difference; evaluation stops at the first check that does.
        /// </summary>
        public static bool IssueModified(Markup issueA, Markup issueB)
        {
            if (issueA == null || issueB == null)
                return issueA != null || issueB != null;
            return TopicModified(issueA, issueB) || HeaderModified(issueA, issueB) ||
                   CommentsModified(issueA, issueB) || ViewPointsModified(issueA, issueB);
        }

        /// <summary>
        /// Unlike IssueModified, this returns false when either issue is null. It compares eight
        /// topic fields, and DueDateSpecified is not one of them, so a change to it alone never
        /// triggers the critical merge.
        /// </summary>
        public static bool IssueCriticallyModified(Markup issueA, Markup issueB)
        {
            if (issueA == null || issueB == null)
                return false;
            return issueA.Topic.AssignedTo != issueB.Topic.AssignedTo ||
                   issueA.Topic.Description != issueB.Topic.Description || issueA.Topic.DueDate != issueB.Topic.DueDate ||
                   issueA.Topic.Priority != issueB.Topic.Priority || issueA.Topic.Stage != issueB.Topic.Stage ||
                   issueA.Topic.Title != issueB.Topic.Title || issueA.Topic.TopicStatus != issueB.Topic.TopicStatus ||
                   issueA.Topic.TopicType != issueB.Topic.TopicType;
        }

        /// <summary>
        /// Points A's four parts at B's objects without cloning them, so a later change through
        /// either markup affects both.
        /// </summary>
        public static void Copy(this Markup markupA, Markup markupB)
        {
            markupA.Comment = markupB.Comment;
            markupA.Header = markupB.Header;
            markupA.Topic = markupB.Topic;
            markupA.Viewpoints = markupB.Viewpoints;
        }
    }
}
