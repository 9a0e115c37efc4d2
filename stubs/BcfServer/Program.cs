// Stand-in for a BCF API 2.1 server (buildingSMART BCF-API, release 2.1): the server side of the endpoints the
// pelriVio BCF client (pelriVioBCFAPI) calls, over an in-memory store. The store starts from
// a JSON file (users, and projects with their extensions and topics), since the API has no call that creates a project.
// Each entity reports its authorization lists when asked and the server refuses (403) what they do not allow.
// The OAuth2 sign-in is a plain stand-in: its authorization page approves every request, for the store's first user.
//
//   dotnet BcfServer.dll --port 5080 [--data store.json] [--token-lifetime 3600]

using System.Text.Json.Nodes;

string Option(string name, string fallback)
{
    int i = Array.IndexOf(args, name);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
}

var port = Option("--port", "5080");
var store = new Store(JsonNode.Parse(File.ReadAllText(Option("--data", Path.Combine(AppContext.BaseDirectory, "store.json")))).AsObject(),
    int.Parse(Option("--token-lifetime", "3600")));

var builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();

// every call of the API itself needs a token
app.Use(async (context, next) =>
{
    var path = context.Request.Path.Value ?? "";
    if (path.StartsWith("/bcf/2.1/") && path != "/bcf/2.1/auth")
    {
        var header = context.Request.Headers.Authorization.ToString();
        var user = header.StartsWith("Bearer ") ? store.UserOfToken(header.Substring(7)) : null;
        if (user == null)
        {
            await Store.Error(401, "not authenticated").ExecuteAsync(context);
            return;
        }
        context.Items["user"] = user;
    }
    await next();
});

#region versions and sign-in

app.MapGet("/bcf/versions", () => Store.Json(JsonNode.Parse(
    """{"versions":[{"version_id":"2.1","detailed_version":"https://github.com/BuildingSMART/BCF-API/tree/release_2_1"}]}""")));

app.MapGet("/bcf/2.1/auth", (HttpRequest request) => Store.Json(new JsonObject
{
    ["oauth2_auth_url"] = $"{request.Scheme}://{request.Host}/oauth2/authorize",
    ["oauth2_token_url"] = $"{request.Scheme}://{request.Host}/oauth2/token",
    ["http_basic_supported"] = false,
    ["supported_oauth2_flows"] = new JsonArray("authorization_code_grant")
}));

app.MapGet("/oauth2/authorize", (string response_type, string redirect_uri, string state) =>
    response_type != "code" ? Store.Error(400, "unsupported_response_type")
        : Results.Redirect($"{redirect_uri}?code={store.IssueCode()}&state={Uri.EscapeDataString(state ?? "")}"));

app.MapPost("/oauth2/token", (HttpRequest request) =>
{
    var form = request.Form;
    var token = form["grant_type"] == "authorization_code" ? store.RedeemCode(form["code"])
        : form["grant_type"] == "refresh_token" ? store.Refresh(form["refresh_token"]) : null;
    return token != null ? Store.Json(token) : Results.Json(new { error = "invalid_grant" }, statusCode: 400);
});

#endregion

var api = app.MapGroup("/bcf/2.1");
api.MapGet("/current-user", (HttpContext context) => Store.Json(((JsonObject)context.Items["user"]).DeepClone()));

#region projects

api.MapGet("/projects", (bool? includeAuthorization) =>
    store.Locked(() => Store.Json(new JsonArray(store.Projects.Select(p => p.Output(includeAuthorization == true)).ToArray()))));
api.MapGet("/projects/{p}", (string p, bool? includeAuthorization) =>
    store.Run(p, project => Store.Json(project.Output(includeAuthorization == true))));
api.MapPut("/projects/{p}", (string p, JsonObject body) => store.Run(p, project =>
{
    if (!Store.Allows(project.ProjectActions, "update")) return Store.Refused("update", "project");
    project.Info["name"] = body["name"]?.DeepClone();
    return Store.Json(project.Output(false));
}));
api.MapGet("/projects/{p}/extensions", (string p) => store.Run(p, project => Store.Json(project.Extensions.DeepClone())));

#endregion

#region topics

api.MapGet("/projects/{p}/topics", (string p, bool? includeAuthorization) => store.Run(p, project =>
    Store.Json(new JsonArray(project.Topics.Select(t => t.Output(project, includeAuthorization == true)).ToArray()))));
api.MapPost("/projects/{p}/topics", (string p, JsonObject body, HttpContext context) => store.Run(p, project =>
{
    if (!Store.Allows(project.ProjectActions, "createTopic")) return Store.Refused("createTopic", "project");
    var topic = project.AddTopic(body, Store.User(context));
    return Store.Json(topic.Output(project, false), 201);
}));
api.MapGet("/projects/{p}/topics/{t}", (string p, string t, bool? includeAuthorization) =>
    store.Run(p, t, (project, topic) => Store.Json(topic.Output(project, includeAuthorization == true))));
api.MapPut("/projects/{p}/topics/{t}", (string p, string t, JsonObject body, HttpContext context) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "update")) return Store.Refused("update", "topic");
    topic.Update(body, Store.User(context));
    project.Event("topic", topic.Guid, null, "updated", Store.User(context));
    return Store.Json(topic.Output(project, false));
}));
api.MapDelete("/projects/{p}/topics/{t}", (string p, string t, HttpContext context) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "delete")) return Store.Refused("delete", "topic");
    project.Topics.Remove(topic);
    project.Event("topic", topic.Guid, null, "deleted", Store.User(context));
    return Results.NoContent();
}));

api.MapGet("/projects/{p}/topics/{t}/snippet", (string p, string t) => store.Run(p, t, (project, topic) =>
    topic.Snippet == null ? Store.Error(404, "the topic has no snippet") : Results.Bytes(topic.Snippet, "application/octet-stream")));
api.MapPut("/projects/{p}/topics/{t}/snippet", async (string p, string t, HttpRequest request) =>
{
    var data = await Store.ReadBytes(request);
    return store.Run(p, t, (project, topic) =>
    {
        if (!Store.Allows(topic.Actions(project), "updateBimSnippet")) return Store.Refused("updateBimSnippet", "topic");
        topic.Snippet = data;
        return Results.Bytes(data, "application/octet-stream");
    });
});

api.MapGet("/projects/{p}/topics/{t}/files", (string p, string t) => store.Run(p, t, (project, topic) => Store.Json(topic.Files.DeepClone())));
api.MapPut("/projects/{p}/topics/{t}/files", (string p, string t, JsonArray body) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "updateFiles")) return Store.Refused("updateFiles", "topic");
    topic.Files = (JsonArray)body.DeepClone();
    return Store.Json(topic.Files.DeepClone());
}));

api.MapGet("/projects/{p}/topics/{t}/related_topics", (string p, string t) =>
    store.Run(p, t, (project, topic) => Store.Json(topic.RelatedTopics.DeepClone())));
api.MapPut("/projects/{p}/topics/{t}/related_topics", (string p, string t, JsonArray body) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "updateRelatedTopics")) return Store.Refused("updateRelatedTopics", "topic");
    topic.RelatedTopics = (JsonArray)body.DeepClone();
    return Store.Json(topic.RelatedTopics.DeepClone());
}));

api.MapGet("/projects/{p}/topics/{t}/document_references", (string p, string t) =>
    store.Run(p, t, (project, topic) => Store.Json(new JsonArray(topic.DocumentReferences.Select(d => d.DeepClone()).ToArray()))));
api.MapPost("/projects/{p}/topics/{t}/document_references", (string p, string t, JsonObject body) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "updateDocumentReferences")) return Store.Refused("updateDocumentReferences", "topic");
    return Store.Json(topic.AddDocumentReference(body).DeepClone(), 201);
}));
api.MapPut("/projects/{p}/topics/{t}/document_references/{d}", (string p, string t, string d, JsonObject body) => store.Run(p, t, (project, topic) =>
{
    var reference = topic.DocumentReferences.FirstOrDefault(r => (string)r["guid"] == d);
    if (reference == null) return Store.Error(404, $"document reference {d} not found");
    if (!Store.Allows(topic.Actions(project), "updateDocumentReferences")) return Store.Refused("updateDocumentReferences", "topic");
    topic.DocumentReferences[topic.DocumentReferences.IndexOf(reference)] = reference = Store.Copy(body, new JsonObject { ["guid"] = d }, "guid");
    return Store.Json(reference.DeepClone());
}));

#endregion

#region comments

api.MapGet("/projects/{p}/topics/{t}/comments", (string p, string t, bool? includeAuthorization) => store.Run(p, t, (project, topic) =>
    Store.Json(new JsonArray(topic.Comments.Select(c => c.Output(project, includeAuthorization == true)).ToArray()))));
api.MapPost("/projects/{p}/topics/{t}/comments", (string p, string t, JsonObject body, HttpContext context) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "createComment")) return Store.Refused("createComment", "topic");
    var comment = topic.AddComment(body, Store.User(context));
    project.Event("comment", topic.Guid, comment.Guid, "created", Store.User(context));
    return Store.Json(comment.Output(project, false), 201);
}));
api.MapGet("/projects/{p}/topics/{t}/comments/{c}", (string p, string t, string c, bool? includeAuthorization) =>
    store.RunComment(p, t, c, (project, topic, comment) => Store.Json(comment.Output(project, includeAuthorization == true))));
api.MapPut("/projects/{p}/topics/{t}/comments/{c}", (string p, string t, string c, JsonObject body, HttpContext context) =>
    store.RunComment(p, t, c, (project, topic, comment) =>
    {
        if (!Store.Allows(comment.Actions(project), "update")) return Store.Refused("update", "comment");
        comment.Update(body, Store.User(context));
        project.Event("comment", topic.Guid, comment.Guid, "updated", Store.User(context));
        return Store.Json(comment.Output(project, false));
    }));
api.MapDelete("/projects/{p}/topics/{t}/comments/{c}", (string p, string t, string c, HttpContext context) =>
    store.RunComment(p, t, c, (project, topic, comment) =>
    {
        if (!Store.Allows(comment.Actions(project), "delete")) return Store.Refused("delete", "comment");
        topic.Comments.Remove(comment);
        project.Event("comment", topic.Guid, comment.Guid, "deleted", Store.User(context));
        return Results.NoContent();
    }));

#endregion

#region viewpoints

api.MapGet("/projects/{p}/topics/{t}/viewpoints", (string p, string t) =>
    store.Run(p, t, (project, topic) => Store.Json(new JsonArray(topic.Viewpoints.Select(v => v.Info.DeepClone()).ToArray()))));
api.MapPost("/projects/{p}/topics/{t}/viewpoints", (string p, string t, JsonObject body) => store.Run(p, t, (project, topic) =>
{
    if (!Store.Allows(topic.Actions(project), "createViewpoint")) return Store.Refused("createViewpoint", "topic");
    return Store.Json(topic.AddViewpoint(body).Info.DeepClone(), 201);
}));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) => Store.Json(viewpoint.Info.DeepClone())));
api.MapDelete("/projects/{p}/topics/{t}/viewpoints/{v}", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) =>
    {
        topic.Viewpoints.Remove(viewpoint);
        return Results.NoContent();
    }));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}/snapshot", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) => viewpoint.Snapshot == null
        ? Store.Error(404, "the viewpoint has no snapshot")
        : Results.Bytes(viewpoint.Snapshot, (string)viewpoint.Info["snapshot"]?["snapshot_type"] == "jpg" ? "image/jpeg" : "image/png")));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}/bitmaps/{b}", (string p, string t, string v, string b) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) => viewpoint.Bitmaps.TryGetValue(b, out var data)
        ? Results.Bytes(data, "application/octet-stream")
        : Store.Error(404, $"bitmap {b} not found")));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}/selection", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) =>
        Store.Json(new JsonObject { ["selection"] = viewpoint.Components["selection"]?.DeepClone() ?? new JsonArray() })));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}/coloring", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) =>
        Store.Json(new JsonObject { ["coloring"] = viewpoint.Components["coloring"]?.DeepClone() ?? new JsonArray() })));
api.MapGet("/projects/{p}/topics/{t}/viewpoints/{v}/visibility", (string p, string t, string v) =>
    store.RunViewpoint(p, t, v, (project, topic, viewpoint) => Store.Json(new JsonObject
    {
        ["visibility"] = viewpoint.Components["visibility"]?.DeepClone() ?? new JsonObject { ["default_visibility"] = true }
    })));

#endregion

#region documents and events

api.MapGet("/projects/{p}/documents", (string p) =>
    store.Run(p, project => Store.Json(new JsonArray(project.Documents.Select(d => d.Info.DeepClone()).ToArray()))));
api.MapPost("/projects/{p}/documents", async (string p, HttpRequest request) =>
{
    var data = await Store.ReadBytes(request);
    return store.Run(p, project =>
    {
        if (!Store.Allows(project.ProjectActions, "createDocument")) return Store.Refused("createDocument", "project");
        var info = new JsonObject { ["guid"] = Guid.NewGuid().ToString(), ["filename"] = $"document{project.Documents.Count + 1}" };
        project.Documents.Add((info, data));
        return Store.Json(info.DeepClone(), 201);
    });
});
api.MapGet("/projects/{p}/documents/{d}", (string p, string d) => store.Run(p, project =>
{
    var document = project.Documents.FirstOrDefault(x => (string)x.Info["guid"] == d);
    return document.Data == null ? Store.Error(404, $"document {d} not found") : Results.Bytes(document.Data, "application/octet-stream");
}));

api.MapGet("/projects/{p}/topics/events", (string p) => store.Run(p, project => project.Events("topic", null, null)));
api.MapGet("/projects/{p}/topics/{t}/events", (string p, string t) => store.Run(p, project => project.Events("topic", t, null)));
api.MapGet("/projects/{p}/topics/comments/events", (string p) => store.Run(p, project => project.Events("comment", null, null)));
api.MapGet("/projects/{p}/topics/{t}/comments/{c}/events", (string p, string t, string c) => store.Run(p, project => project.Events("comment", t, c)));

#endregion

await app.StartAsync();
Console.WriteLine($"BCF API 2.1 stand-in listening on http://127.0.0.1:{port}");
await app.WaitForShutdownAsync();
