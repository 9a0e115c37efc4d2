// BcfSync: the BCF API client's short example. Against a BCF API 2.1 server (stubs/BcfServer) it signs in,
// loads a project, adds a topic with a comment and a viewpoint, uploads it, reloads the project and prints
// what the server holds.
//
//   mono examples/BcfSync/bin/Debug/net48/BcfSync.exe [server URL, default http://127.0.0.1:5080] [project id]

using pelriVio.BCF;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BcfSync
{
    internal static class Program
    {
        private static readonly byte[] Snapshot = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        private static async Task<int> Main(string[] args)
        {
            var server = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
            var manager = new BCFAPIManager();
            manager.RegisterServer(server);
            manager.SelectServer(server);
            if (!manager.HasConnection)
                return Fail($"no BCF API 2.1 server answers at {server}");

            // a saved token the server no longer accepts is dropped on its first use
            var user = manager.HasAuthentication ? await manager.TryGetCurrentUser() : null;
            if (!manager.HasAuthentication)
            {
                Console.WriteLine("Signing in: approve the request in your browser ...");
                manager.Authenticate(TimeSpan.FromMinutes(2));
                if (!manager.HasAuthentication)
                    return Fail("the sign-in did not complete");
                user = await manager.TryGetCurrentUser();
            }
            Console.WriteLine($"Signed in at {server} as {user.Data.Name} ({user.Data.Id})");

            var projectId = args.Length > 1 ? args[1] : (await manager.TryGetProjectsInfo()).Data.First().Project_id;
            var loaded = await manager.TryLoadProject(projectId);
            if (!loaded.IsSuccessful)
                return Fail(string.Join("; ", loaded.Errors.Select(e => $"{e.StatusCode} {e.Message}")));
            var container = loaded.Data;
            Console.WriteLine($"Loaded project '{container.ProjectExtension.Project.Name}' with {container.Issues.Count} topic(s)");

            var viewpointGuid = Guid.NewGuid().ToString();
            container.Add(new Markup
            {
                Topic = new Topic
                {
                    Guid = Guid.NewGuid().ToString(), Title = $"Door swing blocked ({DateTime.Now:HH:mm:ss})",
                    TopicType = "Issue", TopicStatus = "Open", Priority = "Normal",
                    Description = "The door on level 2 hits the installation shaft."
                },
                Viewpoints = new[]
                {
                    new ViewPoint
                    {
                        Guid = viewpointGuid, Index = 1, IndexSpecified = true, SnapshotImage = Snapshot,
                        VisualizationInfo = new VisualizationInfo
                        {
                            PerspectiveCamera = new PerspectiveCamera
                            {
                                CameraViewPoint = new Point { X = 4, Y = -2, Z = 7.5 }, CameraDirection = new Direction { Y = 1 },
                                CameraUpVector = new Direction { Z = 1 }, FieldOfView = 60
                            },
                            Components = new Components
                            {
                                Selection = new[] { new Component { IfcGuid = "1hOSvn6df7F8_7GcBWlRGQ", OriginatingSystem = "Revit" } },
                                Visibility = new ComponentVisibility { DefaultVisibility = true, DefaultVisibilitySpecified = true }
                            }
                        }
                    }
                },
                Comment = new[]
                {
                    new Comment { Guid = Guid.NewGuid().ToString(), Date = DateTime.Now, Comment1 = "Please move the shaft or the door.", Viewpoint = new CommentViewpoint { Guid = viewpointGuid } }
                }
            });

            var errors = (await manager.TryUpdateProject(container)).ToList();
            if (errors.Any())
                return Fail(string.Join("; ", errors.Select(e => $"{e.StatusCode} {e.Message}")));
            Console.WriteLine("Uploaded a new topic with a comment and a viewpoint");

            var reloadedResponse = await manager.TryLoadProject(projectId);
            if (!reloadedResponse.IsSuccessful)
                return Fail(string.Join("; ", reloadedResponse.Errors.Select(e => $"{e.StatusCode} {e.Message}")));
            var reloaded = reloadedResponse.Data;
            Console.WriteLine($"The server holds project '{reloaded.ProjectExtension.Project.Name}':");
            foreach (var markup in reloaded.Issues)
            {
                var topic = markup.Topic;
                Console.WriteLine($"- [{topic.TopicStatus}] {topic.Title} ({topic.Guid}), created {topic.CreationDate:u} by {topic.CreationAuthor}");
                foreach (var comment in markup.Comment ?? new Comment[0])
                    Console.WriteLine($"    comment by {comment.Author}: {comment.Comment1}");
                foreach (var viewpoint in markup.Viewpoints ?? new ViewPoint[0])
                    Console.WriteLine($"    viewpoint {viewpoint.Guid}: {viewpoint.VisualizationInfo.Components?.Selection?.Length ?? 0} selected component(s), " +
                                      $"snapshot {viewpoint.SnapshotImageCompressedSizeBytes} bytes");
            }
            return 0;
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
