// Stand-in for a BCF API 2.1 server: its in-memory store (see Program.cs). Entities are kept as the API's JSON.

using System.Text.Json.Nodes;

class Store
{
    private readonly object sync = new();
    private readonly JsonArray users;
    private readonly int tokenLifetime;
    private readonly HashSet<string> codes = new();
    private readonly Dictionary<string, DateTime> accessTokens = new();
    private readonly HashSet<string> refreshTokens = new();

    public Store(JsonObject data, int tokenLifetime)
    {
        users = data["users"].AsArray();
        this.tokenLifetime = tokenLifetime;
        foreach (JsonObject project in data["projects"].AsArray())
            Projects.Add(new ProjectState(project));
    }

    public List<ProjectState> Projects { get; } = new();

    #region sign-in: every request is approved, for the first user

    public string IssueCode()
    {
        lock (sync)
        {
            var code = Guid.NewGuid().ToString("N");
            codes.Add(code);
            return code;
        }
    }

    public JsonObject RedeemCode(string code)
    {
        lock (sync)
        {
            if (code == null || !codes.Remove(code)) return null;
            var refreshToken = Guid.NewGuid().ToString("N");
            refreshTokens.Add(refreshToken);
            return NewToken(refreshToken);
        }
    }

    public JsonObject Refresh(string refreshToken)
    {
        lock (sync)
            return refreshToken != null && refreshTokens.Contains(refreshToken) ? NewToken(refreshToken) : null;
    }

    private JsonObject NewToken(string refreshToken)
    {
        var accessToken = Guid.NewGuid().ToString("N");
        accessTokens[accessToken] = DateTime.UtcNow.AddSeconds(tokenLifetime);
        return new JsonObject
        {
            ["access_token"] = accessToken, ["token_type"] = "bearer",
            ["expires_in"] = tokenLifetime, ["refresh_token"] = refreshToken
        };
    }

    public JsonObject UserOfToken(string accessToken)
    {
        lock (sync)
            return accessTokens.TryGetValue(accessToken, out var expiry) && expiry > DateTime.UtcNow ? (JsonObject)users[0] : null;
    }

    #endregion

    #region finding entities (under the store's lock)

    public IResult Locked(Func<IResult> action)
    {
        lock (sync)
            return action();
    }

    public IResult Run(string p, Func<ProjectState, IResult> action) => Locked(() =>
    {
        var project = Projects.FirstOrDefault(x => x.Id == p);
        return project == null ? Error(404, $"project {p} not found") : action(project);
    });

    public IResult Run(string p, string t, Func<ProjectState, TopicState, IResult> action) => Run(p, project =>
    {
        var topic = project.Topics.FirstOrDefault(x => x.Guid == t);
        return topic == null ? Error(404, $"topic {t} not found") : action(project, topic);
    });

    public IResult RunComment(string p, string t, string c, Func<ProjectState, TopicState, CommentState, IResult> action) => Run(p, t, (project, topic) =>
    {
        var comment = topic.Comments.FirstOrDefault(x => x.Guid == c);
        return comment == null ? Error(404, $"comment {c} not found") : action(project, topic, comment);
    });

    public IResult RunViewpoint(string p, string t, string v, Func<ProjectState, TopicState, ViewpointState, IResult> action) => Run(p, t, (project, topic) =>
    {
        var viewpoint = topic.Viewpoints.FirstOrDefault(x => x.Guid == v);
        return viewpoint == null ? Error(404, $"viewpoint {v} not found") : action(project, topic, viewpoint);
    });

    #endregion

    #region helpers

    public static IResult Json(JsonNode node, int status = 200) => Results.Text(node.ToJsonString(), "application/json", null, status);

    public static IResult Error(int status, string message) => Results.Json(new { message }, statusCode: status);

    public static IResult Refused(string action, string entity) => Error(403, $"the {entity}'s authorization does not allow '{action}'");

    public static bool Allows(JsonNode actions, string action) => actions is JsonArray list && list.Any(a => (string)a == action);

    public static string User(HttpContext context) => (string)((JsonObject)context.Items["user"])["id"];

    public static string Now() => DateTime.UtcNow.ToString("o");

    public static byte[] Base64(JsonNode node) => node == null ? null : Convert.FromBase64String((string)node);

    public static async Task<byte[]> ReadBytes(HttpRequest request)
    {
        using var stream = new MemoryStream();
        await request.Body.CopyToAsync(stream);
        return stream.ToArray();
    }

    /// <summary>copies the properties of <paramref name="from" /> into <paramref name="to" />, except the named ones</summary>
    public static JsonObject Copy(JsonObject from, JsonObject to, params string[] except)
    {
        foreach (var property in from.Where(x => !except.Contains(x.Key)))
            to[property.Key] = property.Value?.DeepClone();
        return to;
    }

    public static JsonObject WithAuthorization(JsonObject output, string name, JsonNode actions)
    {
        output["authorization"] = new JsonObject { [name] = actions?.DeepClone() ?? new JsonArray() };
        return output;
    }

    #endregion
}

class ProjectState
{
    private readonly JsonNode authorization;
    private readonly List<JsonObject> events = new();

    public ProjectState(JsonObject seed)
    {
        Info = Store.Copy(seed, new JsonObject(), "authorization", "extensions", "topics");
        authorization = seed["authorization"]?.DeepClone();
        Extensions = (JsonObject)(seed["extensions"]?.DeepClone() ?? new JsonObject());
        foreach (JsonObject topic in seed["topics"]?.AsArray() ?? new JsonArray())
            AddTopic(topic, null);
    }

    public JsonObject Info { get; }
    public JsonObject Extensions { get; }
    public List<TopicState> Topics { get; } = new();
    public List<(JsonObject Info, byte[] Data)> Documents { get; } = new();
    public string Id => (string)Info["project_id"];

    public JsonNode ProjectActions => authorization?["project_actions"] ?? Extensions["project_actions"];

    public JsonObject Output(bool includeAuthorization)
    {
        var output = (JsonObject)Info.DeepClone();
        return includeAuthorization ? Store.WithAuthorization(output, "project_actions", ProjectActions) : output;
    }

    /// <param name="user">null for a topic of the store file, which keeps its guid, dates and children</param>
    public TopicState AddTopic(JsonObject body, string user)
    {
        var topic = new TopicState(body, user);
        Topics.Add(topic);
        if (user != null)
            Event("topic", topic.Guid, null, "created", user);
        return topic;
    }

    public void Event(string kind, string topicGuid, string commentGuid, string type, string user)
    {
        var entry = new JsonObject { ["kind"] = kind, ["topic_guid"] = topicGuid, ["date"] = Store.Now(), ["author"] = user };
        if (commentGuid != null) entry["comment_guid"] = commentGuid;
        entry["actions"] = new JsonArray(new JsonObject { ["type"] = type });
        events.Add(entry);
    }

    public IResult Events(string kind, string topicGuid, string commentGuid) => Store.Json(new JsonArray(events
        .Where(e => (string)e["kind"] == kind && (topicGuid == null || (string)e["topic_guid"] == topicGuid) &&
                    (commentGuid == null || (string)e["comment_guid"] == commentGuid))
        .Select(e => Store.Copy(e, new JsonObject(), "kind")).ToArray()));
}

class TopicState
{
    private static readonly string[] serverOwned = { "guid", "creation_date", "creation_author", "modified_date", "modified_author" };
    private static readonly string[] children =
        { "authorization", "snippet_data", "comments", "viewpoints", "files", "document_references", "related_topics" };
    private readonly JsonNode authorization;

    public TopicState(JsonObject body, string user)
    {
        Info = Store.Copy(body, new JsonObject(), user == null ? children : children.Concat(serverOwned).ToArray());
        Info["guid"] ??= System.Guid.NewGuid().ToString();
        if (user != null)
        {
            Info["creation_date"] = Store.Now();
            Info["creation_author"] = user;
        }

        authorization = body["authorization"]?.DeepClone();
        Snippet = Store.Base64(body["snippet_data"]);
        foreach (JsonObject comment in body["comments"]?.AsArray() ?? new JsonArray())
            AddComment(comment, user);
        foreach (JsonObject viewpoint in body["viewpoints"]?.AsArray() ?? new JsonArray())
            AddViewpoint(viewpoint);
        foreach (JsonObject reference in body["document_references"]?.AsArray() ?? new JsonArray())
            AddDocumentReference(reference);
        Files = (JsonArray)(body["files"]?.DeepClone() ?? new JsonArray());
        RelatedTopics = (JsonArray)(body["related_topics"]?.DeepClone() ?? new JsonArray());
    }

    public JsonObject Info { get; private set; }
    public string Guid => (string)Info["guid"];
    public byte[] Snippet { get; set; }
    public List<CommentState> Comments { get; } = new();
    public List<ViewpointState> Viewpoints { get; } = new();
    public List<JsonObject> DocumentReferences { get; } = new();
    public JsonArray Files { get; set; }
    public JsonArray RelatedTopics { get; set; }

    public JsonNode Actions(ProjectState project) => authorization?["topic_actions"] ?? project.Extensions["topic_actions"];

    public JsonObject Output(ProjectState project, bool includeAuthorization)
    {
        var output = (JsonObject)Info.DeepClone();
        return includeAuthorization ? Store.WithAuthorization(output, "topic_actions", Actions(project)) : output;
    }

    /// <summary>replaces the topic's fields with the body's</summary>
    public void Update(JsonObject body, string user)
    {
        var info = Store.Copy(body, new JsonObject(), children.Concat(serverOwned).ToArray());
        foreach (var name in serverOwned)
            info[name] = Info[name]?.DeepClone();
        info["modified_date"] = Store.Now();
        info["modified_author"] = user;
        Info = info;
    }

    public CommentState AddComment(JsonObject body, string user)
    {
        var comment = new CommentState(body, Guid, user);
        Comments.Add(comment);
        return comment;
    }

    public ViewpointState AddViewpoint(JsonObject body)
    {
        var viewpoint = new ViewpointState(body);
        Viewpoints.Add(viewpoint);
        return viewpoint;
    }

    public JsonObject AddDocumentReference(JsonObject body)
    {
        var reference = Store.Copy(body, new JsonObject { ["guid"] = (string)body["guid"] ?? System.Guid.NewGuid().ToString() }, "guid");
        DocumentReferences.Add(reference);
        return reference;
    }
}

class CommentState
{
    private static readonly string[] serverOwned = { "guid", "date", "author", "topic_guid", "modified_date", "modified_author" };
    private readonly JsonNode authorization;

    public CommentState(JsonObject body, string topicGuid, string user)
    {
        Comment = Store.Copy(body, new JsonObject(), user == null ? new[] { "authorization" } : serverOwned.Append("authorization").ToArray());
        Comment["guid"] ??= System.Guid.NewGuid().ToString();
        Comment["topic_guid"] = topicGuid;
        if (user != null)
        {
            Comment["date"] = Store.Now();
            Comment["author"] = user;
        }
        authorization = body["authorization"]?.DeepClone();
    }

    public JsonObject Comment { get; private set; }
    public string Guid => (string)Comment["guid"];

    public JsonNode Actions(ProjectState project) => authorization?["comment_actions"] ?? project.Extensions["comment_actions"];

    public JsonObject Output(ProjectState project, bool includeAuthorization)
    {
        var output = (JsonObject)Comment.DeepClone();
        return includeAuthorization ? Store.WithAuthorization(output, "comment_actions", Actions(project)) : output;
    }

    public void Update(JsonObject body, string user)
    {
        var comment = Store.Copy(body, new JsonObject(), serverOwned.Append("authorization").ToArray());
        foreach (var name in serverOwned)
            comment[name] = Comment[name]?.DeepClone();
        comment["modified_date"] = Store.Now();
        comment["modified_author"] = user;
        Comment = comment;
    }
}

class ViewpointState
{
    /// <param name="body">a viewpoint as posted, with its components, snapshot data and bitmap data</param>
    public ViewpointState(JsonObject body)
    {
        Info = Store.Copy(body, new JsonObject { ["guid"] = (string)body["guid"] ?? System.Guid.NewGuid().ToString() },
            "guid", "components", "snapshot", "bitmaps");
        Components = (JsonObject)(body["components"]?.DeepClone() ?? new JsonObject());

        if (body["snapshot"] is JsonObject snapshot)
        {
            Snapshot = Store.Base64(snapshot["snapshot_data"]);
            Info["snapshot"] = new JsonObject { ["snapshot_type"] = snapshot["snapshot_type"]?.DeepClone() };
        }

        var bitmaps = new JsonArray();
        foreach (JsonObject bitmap in body["bitmaps"]?.AsArray() ?? new JsonArray())
        {
            var guid = (string)bitmap["guid"] ?? System.Guid.NewGuid().ToString();
            Bitmaps[guid] = Store.Base64(bitmap["bitmap_data"]);
            bitmaps.Add(Store.Copy(bitmap, new JsonObject { ["guid"] = guid }, "guid", "bitmap_data"));
        }
        if (bitmaps.Count > 0)
            Info["bitmaps"] = bitmaps;
    }

    public JsonObject Info { get; }
    public string Guid => (string)Info["guid"];
    public JsonObject Components { get; }
    public byte[] Snapshot { get; }
    public Dictionary<string, byte[]> Bitmaps { get; } = new();
}
