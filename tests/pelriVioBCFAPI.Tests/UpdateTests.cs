using pelriVio.BCF;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Api = pelriVio.BCF.Entities.Collaboration.Viewpoint;

namespace pelriVioBCFAPI.Tests
{
    /// <summary>writing local changes back to the server, and what the server refuses</summary>
    public class UpdateTests : BcfServerTest
    {
        internal static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        /// <summary>marks a topic as edited, as the program does</summary>
        internal static void Touch(Topic topic)
        {
            topic.ModifiedDate = DateTime.Now;
            topic.ModifiedDateSpecified = true;
        }

        /// <summary>a new markup with a snippet, a document reference, a viewpoint (bitmap and snapshot), a comment on it and a header</summary>
        private static Markup NewMarkup(string title)
        {
            var bitmapFile = Path.GetTempFileName();
            File.WriteAllBytes(bitmapFile, Png);
            var viewpointGuid = Guid.NewGuid().ToString();
            return new Markup
            {
                Topic = new Topic
                {
                    Guid = Guid.NewGuid().ToString(), Title = title, TopicType = "Issue", TopicStatus = "Open",
                    BimSnippet = new BimSnippet { SnippetType = "ifc2x3", Reference = "new.ifc", InternalSerializableSnippet = Encoding.ASCII.GetBytes("ISO-10303-21;") },
                    DocumentReference = new[] { new TopicDocumentReference { Guid = Guid.NewGuid().ToString(), isExternal = true, ReferencedDocument = "https://example.com/a.pdf" } }
                },
                Viewpoints = new[]
                {
                    new ViewPoint
                    {
                        Guid = viewpointGuid, Index = 1, IndexSpecified = true, SnapshotImage = Png,
                        VisualizationInfo = new VisualizationInfo
                        {
                            OrthogonalCamera = new OrthogonalCamera { CameraViewPoint = new Point { X = 1 }, CameraDirection = new Direction { Y = 1 }, CameraUpVector = new Direction { Z = 1 }, ViewToWorldScale = 10 },
                            Components = new Components
                            {
                                Selection = new[] { new Component { IfcGuid = "0YvctVUKr0kugbFTf53O9L" } },
                                Visibility = new ComponentVisibility { DefaultVisibility = true, DefaultVisibilitySpecified = true }
                            },
                            Bitmap = new[] { new VisualizationInfoBitmap { Bitmap = BitmapFormat.PNG, Reference = new Uri(bitmapFile).AbsoluteUri, Location = new Point(), Normal = new Direction { Y = -1 }, Up = new Direction { Z = 1 }, Height = 1 } }
                        }
                    }
                },
                Comment = new[] { new Comment { Guid = Guid.NewGuid().ToString(), Date = DateTime.Now, Comment1 = "See the viewpoint.", Viewpoint = new CommentViewpoint { Guid = viewpointGuid } } },
                Header = new[] { new HeaderFile { Filename = "new.ifc", IfcProject = "0J$yPqHBD12v72y4qF6XcD", Date = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), DateSpecified = true } }
            };
        }

        [Fact]
        public async Task UpdateProjectRenamesAddsUpdatesAndDeletes()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            container.ProjectExtension.Project.Name = "Demo Tower II";
            var added = NewMarkup("Ceiling too low");
            var localGuid = added.Topic.Guid;
            added.Topic.RelatedTopic = new[] { new TopicRelatedTopic { Guid = ClashTopic } };
            container.Add(added);
            var clash = container.Issues.Single(m => m.Topic.Guid == ClashTopic);
            clash.Topic.Title = "Wall collides with duct";
            clash.Topic.DocumentReference[0].Description = "Duct specification, rev. B";
            clash.Topic.RelatedTopic = new TopicRelatedTopic[0];
            clash.Comment[1].Comment1 = "MEP rerouted it.";
            clash.Header[0].Filename = "tower-b.ifc";
            Touch(clash.Topic);
            container.Remove(container.Issues.Single(m => m.Topic.Guid == FireDoorTopic));

            Assert.Empty(await manager.TryUpdateProject(container));

            var server = (await manager.TryLoadProject(DemoProject)).Data;
            Assert.Equal("Demo Tower II", server.ProjectExtension.Project.Name);
            Assert.Equal(new[] { ClashTopic, added.Topic.Guid }, server.Issues.Select(m => m.Topic.Guid));
            Assert.NotEqual(localGuid, added.Topic.Guid);

            var serverClash = server.Issues[0];
            Assert.Equal("Wall collides with duct", serverClash.Topic.Title);
            Assert.Equal(clash.Topic.ModifiedDate, serverClash.Topic.ModifiedDate);
            Assert.Equal("Duct specification, rev. B", serverClash.Topic.DocumentReference[0].Description);
            Assert.Empty(serverClash.Topic.RelatedTopic);
            Assert.Equal("MEP rerouted it.", serverClash.Comment[1].Comment1);
            Assert.Equal("tower-b.ifc", serverClash.Header.Single().Filename);

            // the added markup carries the server's guids and dates
            var serverAdded = server.Issues[1];
            Assert.Equal(ClashTopic, serverAdded.Topic.RelatedTopic.Single().Guid);
            Assert.Equal(serverAdded.Topic.CreationDate, added.Topic.CreationDate);
            Assert.Equal("anna.berger@example.com", added.Topic.CreationAuthor);
            Assert.Equal("ISO-10303-21;", Encoding.ASCII.GetString((byte[])serverAdded.Topic.BimSnippet.InternalSerializableSnippet));
            Assert.Equal("https://example.com/a.pdf", serverAdded.Topic.DocumentReference.Single().ReferencedDocument);
            var viewpoint = serverAdded.Viewpoints.Single();
            Assert.Equal(viewpoint.Guid, added.Viewpoints[0].Guid);
            Assert.Equal(viewpoint.VisualizationInfo.Bitmap.Single().Reference, added.Viewpoints[0].VisualizationInfo.Bitmap[0].Reference);
            Assert.Equal(Png, (byte[])viewpoint.SnapshotImage);
            Assert.Equal(10, viewpoint.VisualizationInfo.OrthogonalCamera.ViewToWorldScale);
            Assert.Equal("0YvctVUKr0kugbFTf53O9L", viewpoint.VisualizationInfo.Components.Selection.Single().IfcGuid);
            var comment = serverAdded.Comment.Single();
            Assert.Equal(comment.Guid, added.Comment[0].Guid);
            Assert.Equal(comment.Date, added.Comment[0].Date);
            Assert.Equal(viewpoint.Guid, comment.Viewpoint.Guid);
            Assert.Equal("new.ifc", serverAdded.Header.Single().Filename);
        }

        [Fact]
        public async Task UpdateMarkupAddsChangesAndDeletesOneMarkup()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            var markup = NewMarkup("Handrail missing");
            markup.Viewpoints[0].VisualizationInfo.Bitmap = null;
            markup.Topic.RelatedTopic = new[] { new TopicRelatedTopic { Guid = ClashTopic } };
            container.Add(markup);
            Assert.Empty(await manager.TryUpdateMarkup(container, markup));
            Assert.Equal("Handrail missing", (await manager.TryGetTopicInfo(DemoProject, markup.Topic.Guid)).Data.Title);

            markup.Topic.Title = "Handrail missing on stair 2";
            markup.Topic.RelatedTopic = null; // its related topic and its file removed
            markup.Header = null;
            markup.Comment = markup.Comment.Concat(new[] { new Comment { Guid = Guid.NewGuid().ToString(), Comment1 = "Still open." } }).ToArray();
            Touch(markup.Topic);
            Assert.Empty(await manager.TryUpdateMarkup(container, markup));
            var server = (await manager.TryLoadProject(DemoProject)).Data.Issues.Single(m => m.Topic.Guid == markup.Topic.Guid);
            Assert.Equal("Handrail missing on stair 2", server.Topic.Title);
            Assert.Equal(markup.Topic.ModifiedDate, server.Topic.ModifiedDate);
            Assert.Equal(new[] { "See the viewpoint.", "Still open." }, server.Comment.Select(c => c.Comment1));
            Assert.Equal(markup.Viewpoints[0].Guid, server.Viewpoints.Single().Guid);
            Assert.Empty(server.Topic.RelatedTopic);
            Assert.Null(server.Header);

            container.Remove(markup);
            Assert.Empty(await manager.TryUpdateMarkup(container, markup));
            Assert.Equal(HttpStatusCode.NotFound, (await manager.TryGetTopicInfo(DemoProject, markup.Topic.Guid)).Errors.Single().StatusCode);
        }

        [Fact]
        public async Task AFailedUpdateLeavesTheProjectsQueueRunning()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            var markup = NewMarkup("Bitmap file gone");
            File.Delete(new Uri(markup.Viewpoints[0].VisualizationInfo.Bitmap[0].Reference).LocalPath);
            container.Add(markup);
            await Assert.ThrowsAnyAsync<IOException>(() => manager.TryUpdateMarkup(container, markup));

            var next = manager.TryUpdateMarkup(container, container.Issues[0]);
            Assert.Same(next, await Task.WhenAny(next, Task.Delay(TimeSpan.FromSeconds(30))));
        }

        [Fact]
        public async Task AnUnchangedMarkupIsNotUploaded()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            container.Issues[0].Topic.Title = "changed without being marked as modified";

            Assert.Empty(await manager.TryUpdateMarkup(container, container.Issues[0]));
            Assert.Equal("Wall collides with supply duct", (await manager.TryGetTopicInfo(DemoProject, ClashTopic)).Data.Title);
        }

        [Fact]
        public async Task RefusedChangesResetTheLocalCopy()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(ArchiveProject)).Data;
            var locked = container.Issues.Single();

            // the archive allows no new topics
            var added = NewMarkup("Not allowed here");
            container.Add(added);
            Assert.Equal(HttpStatusCode.Forbidden, (await manager.TryUpdateProject(container)).Single().StatusCode);
            Assert.DoesNotContain(added, container.Issues);

            // no renaming, its topic no update, its comment no update
            container.ProjectExtension.Project.Name = "Archive 2026";
            locked.Topic.Title = "Facade joints rejected";
            locked.Comment[0].Comment1 = "Rejected.";
            Touch(locked.Topic);
            var errors = (await manager.TryUpdateProject(container)).ToList();
            Assert.Equal(3, errors.Count);
            Assert.All(errors, error => Assert.Equal(HttpStatusCode.Forbidden, error.StatusCode));
            Assert.Equal("Archive", container.ProjectExtension.Project.Name);
            Assert.Equal("Facade joints approved", locked.Topic.Title);
            Assert.Equal("Approved by the architect.", locked.Comment[0].Comment1);

            // but a new comment: its topic, which has no index, is not sent again
            locked.Comment = locked.Comment.Concat(new[] { new Comment { Guid = Guid.NewGuid().ToString(), Date = DateTime.Now, Comment1 = "Checked again." } }).ToArray();
            Touch(locked.Topic);
            Assert.Empty(await manager.TryUpdateProject(container));

            // and no deleting of its topic
            container.Remove(locked);
            Assert.Equal(HttpStatusCode.Forbidden, (await manager.TryUpdateProject(container)).Single().StatusCode);
            Assert.Equal(LockedTopic, container.Issues.Single().Topic.Guid);
        }

        [Fact]
        public async Task AuthorizationFollowsTheEntitiesListsThenTheExtensions()
        {
            var manager = SignIn();
            var authorization = manager.AuthorizationService;
            Assert.True((await authorization.TryPostTopicAllowed(DemoProject)).Data);
            Assert.False((await authorization.TryPostTopicAllowed(ArchiveProject)).Data);
            Assert.True((await authorization.TryPostCommentAllowed(ArchiveProject, LockedTopic)).Data);
            Assert.False((await authorization.TryPutTopicAllowed(ArchiveProject, LockedTopic)).Data);
            Assert.True((await authorization.TryDeleteCommentAllowed(DemoProject, ClashTopic, "c0a80001-0000-4000-8000-000000000001")).Data);
            Assert.False((await authorization.TryPutCommentAllowed(ArchiveProject, LockedTopic, "c0a80001-0000-4000-8000-000000000011")).Data);

            // a topic the server does not show: the project's extensions answer
            Assert.True((await authorization.TryPutTopicAllowed(DemoProject, "unknown")).Data);
            Assert.False((await authorization.TryDeleteTopicAllowed(ArchiveProject, "unknown")).Data);

            // viewpoints cannot be deleted, so a changed one cannot be uploaded
            Assert.False((await authorization.TryDeleteViewpointAllowed(DemoProject, ClashTopic, "7d1e0f2a-1111-4c3b-8d2e-000000000001")).Data);
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            var clash = container.Issues.Single(m => m.Topic.Guid == ClashTopic);
            clash.Viewpoints[0].VisualizationInfo.PerspectiveCamera.FieldOfView = 45;
            Touch(clash.Topic);
            Assert.Equal("viewpoints are currently immutable", (await manager.TryUpdateProject(container)).Single().Message);
        }

        [Fact]
        public async Task AMergedContainerUploadsTheUnion()
        {
            var manager = SignIn();
            var local = (await manager.TryLoadProject(DemoProject)).Data;
            var added = NewMarkup("Window sill too high");
            local.Add(added);
            var clash = local.Issues.Single(m => m.Topic.Guid == ClashTopic);
            clash.Comment = clash.Comment.Concat(new[] { new Comment { Guid = Guid.NewGuid().ToString(), Date = DateTime.Now, Comment1 = "Checked on site." } }).ToArray();

            var container = (await manager.TryLoadProject(DemoProject)).Data;
            container.Merge(local);
            Assert.Empty(await manager.TryUpdateProject(container));

            var server = (await manager.TryLoadProject(DemoProject)).Data;
            Assert.Equal(new[] { ClashTopic, FireDoorTopic, added.Topic.Guid }, server.Issues.Select(m => m.Topic.Guid));
            Assert.Equal("Checked on site.", server.Issues[0].Comment.Last().Comment1);
            Assert.Equal("See the viewpoint.", server.Issues[2].Comment.Single().Comment1);
        }
    }

    /// <summary>what decides that a server's viewpoint is replaced</summary>
    public class ViewpointCheckTests
    {
        [Fact]
        public void AViewpointWithoutVisibilityOnEitherSideIsUnchanged()
        {
            var viewpoint = new ViewPoint { Guid = "v1", VisualizationInfo = new VisualizationInfo() };
            Assert.False(pelriVio.BCF.EntityExtensions.Checks.IsUpdateNeeded(viewpoint, new Api.Viewpoint_GET { Guid = "v1", Index = 0 },
                new Api.Coloring_GET(), new Api.Selection_GET(), new Api.Visibility_GET(), null, null));
        }
    }
}
