using pelriVio.BCF;
using pelriVio.BCF.Entities.Authentication;
using pelriVio.BCF.Entities.Collaboration.Action;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace pelriVioBCFAPI.Tests
{
    /// <summary>servers, sign-in and reading</summary>
    public class ReadTests : BcfServerTest
    {
        [Fact]
        public void SelectedServerHasAConnectionUnlessItIsDown()
        {
            var downUrl = new Uri($"http://127.0.0.1:{FreePort()}");
            var manager = new BCFAPIManager();
            manager.RegisterServer(ServerUrl);
            manager.RegisterServer(downUrl);

            manager.SelectServer(downUrl);
            Assert.False(manager.HasConnection);
            Assert.False(manager.Reconnect());

            manager.SelectServer(ServerUrl);
            Assert.True(manager.HasConnection);
            Assert.True(manager.Reconnect());
        }

        [Fact]
        public async Task SignInKeepsItsTokenAcrossRestarts()
        {
            Token.ClearRegistry();
            var manager = Connect();
            Assert.False(manager.HasAuthentication);
            await Assert.ThrowsAsync<InvalidOperationException>(() => manager.TryLoadProject(DemoProject));
            Assert.True(manager.CanAuthenticate());

            // the user cancels while the sign-in waits for the browser
            PropertyChangedEventHandler cancel = (sender, e) =>
            {
                if (e.PropertyName == nameof(manager.IsAuthenticationCancelable) && manager.IsAuthenticationCancelable)
                    manager.CancelAuthentication();
            };
            manager.PropertyChanged += cancel;
            manager.Authenticate(TimeSpan.FromSeconds(30));
            manager.PropertyChanged -= cancel;
            Assert.False(manager.HasAuthentication);

            manager.Authenticate(TimeSpan.FromSeconds(30));
            Assert.True(manager.HasAuthentication);
            Assert.False(manager.IsAuthenticationCancelable);

            var restarted = Connect();
            Assert.True(restarted.HasAuthentication);
            Assert.Equal("anna.berger@example.com", (await restarted.TryGetCurrentUser()).Data.Id);
        }

        [Fact]
        public async Task ReadsUserProjectsTopicsAndExtensions()
        {
            var manager = SignIn();

            Assert.Equal("Anna Berger", (await manager.TryGetCurrentUser()).Data.Name);
            Assert.Equal(new[] { "Demo Tower", "Archive" }, (await manager.TryGetProjectsInfo()).Data.Select(p => p.Name));
            Assert.Equal("Archive", (await manager.TryGetProjectInfo(ArchiveProject)).Data.Name);

            var topics = (await manager.TryGetTopicInfos(DemoProject)).Data;
            Assert.Equal(new[] { ClashTopic, FireDoorTopic }, topics.Select(t => t.Guid));
            Assert.Contains(Topic_actions.CreateViewpoint, topics[0].Authorization.Topic_actions);

            var topic = (await manager.TryGetTopicInfo(DemoProject, ClashTopic)).Data;
            Assert.Equal("Wall collides with supply duct", topic.Title);
            Assert.Equal(new[] { "MEP", "Structure" }, topic.Labels);
            Assert.Equal("clash-1.ifc", topic.Bim_snippet.Reference);

            var extensions = (await manager.TryGetProjectExtensions(ArchiveProject)).Data;
            Assert.Equal(Topic_actions.CreateComment, extensions.Topic_actions.Single());
            Assert.Empty(extensions.Project_actions);

            var unknown = await manager.TryGetProjectInfo("unknown");
            Assert.False(unknown.IsSuccessful);
            Assert.Equal(HttpStatusCode.NotFound, unknown.Errors.Single().StatusCode);
        }

        [Fact]
        public async Task LoadsAProjectIntoAMarkupContainer()
        {
            var response = await SignIn().TryLoadProject(DemoProject);
            Assert.True(response.IsSuccessful, string.Join("; ", response.Errors.Select(e => e.Message)));
            Assert.Equal("Demo Tower", response.Data.ProjectExtension.Project.Name);
            Assert.Equal(2, response.Data.Issues.Count);

            var markup = response.Data.Issues.Single(m => m.Topic.Guid == ClashTopic);
            var topic = markup.Topic;
            Assert.Equal("Wall collides with supply duct", topic.Title);
            Assert.Equal(new DateTime(2026, 11, 3, 10, 0, 0), topic.ModifiedDate);
            Assert.True(topic.DueDateSpecified);
            Assert.Equal("https://example.com/specs/duct.pdf", topic.DocumentReference.Single().ReferencedDocument);
            Assert.Equal(FireDoorTopic, topic.RelatedTopic.Single().Guid);
            Assert.Equal("ISO-10303-21;", Encoding.ASCII.GetString((byte[])topic.BimSnippet.InternalSerializableSnippet));

            Assert.Equal(new[] { "The duct must move 20 cm up.", "Agreed, MEP will reroute it." }, markup.Comment.Select(c => c.Comment1));
            var viewpoint = markup.Viewpoints.Single();
            Assert.Equal(viewpoint.Guid, markup.Comment[0].Viewpoint.Guid);
            Assert.Equal(60.0, viewpoint.VisualizationInfo.PerspectiveCamera.FieldOfView);
            Assert.Equal(11.0, viewpoint.VisualizationInfo.ClippingPlanes.Single().Location.Z);
            var components = viewpoint.VisualizationInfo.Components;
            Assert.Equal("FF0000", components.Coloring.Single().Color);
            Assert.Equal("2O2Fr$t4X7Zf8NOew3FLOH", components.Selection.Single().IfcGuid);
            Assert.Equal("3cUkl32yn9qRSPvBJVyWYp", components.Visibility.Exceptions.Single().IfcGuid);
            Assert.True(components.ViewSetupHints.OpeningsVisible);
            Assert.Equal(UpdateTests.Png, (byte[])viewpoint.SnapshotImage);
            var bitmap = viewpoint.VisualizationInfo.Bitmap.Single();
            Assert.Equal(BitmapFormat.PNG, bitmap.Bitmap);
            Assert.Equal(2.5, bitmap.Height);
            Assert.Equal("tower.ifc", markup.Header.Single().Filename);
        }

        [Fact]
        public async Task NoticesAndLoadsWhatChangedOnTheServer()
        {
            var manager = SignIn();
            var container = (await manager.TryLoadProject(DemoProject)).Data;
            Assert.True((await manager.TryCheckProjectUpToDate(container)).Data);
            Assert.False((await manager.TryCheckMarkupsModified(container)).Data);

            // another client retitles a topic
            var other = (await manager.TryLoadProject(DemoProject)).Data;
            var fireDoor = other.Issues.Single(m => m.Topic.Guid == FireDoorTopic);
            fireDoor.Topic.Title = "Fire door missing in stair core";
            UpdateTests.Touch(fireDoor.Topic);
            Assert.Empty(await manager.TryUpdateProject(other));

            Assert.False((await manager.TryCheckContainerInfoModified(container)).Data);
            Assert.True((await manager.TryCheckMarkupsModified(container)).Data);
            Assert.False((await manager.TryCheckProjectUpToDate(container)).Data);
            var modified = (await manager.TryLoadModifiedMarkups(container)).Data.Single();
            Assert.Equal("Fire door missing in stair core", modified.Topic.Title);

            // and renames the project
            other.ProjectExtension.Project.Name = "Demo Tower II";
            Assert.Empty(await manager.TryUpdateProject(other));
            Assert.True((await manager.TryCheckContainerInfoModified(container)).Data);
        }
    }

    /// <summary>the server's tokens expire after a second here</summary>
    public class TokenRefreshTests : BcfServerTest
    {
        public TokenRefreshTests() : base(tokenLifetime: 1)
        {
        }

        [Fact]
        public async Task AnExpiredSavedTokenIsRefreshed()
        {
            SignIn();
            Thread.Sleep(1500);

            var restarted = Connect();
            Assert.True(restarted.HasAuthentication);
            Assert.True((await restarted.TryGetCurrentUser()).IsSuccessful);
        }
    }
}
