/*
 * Reads BCF 2.1 resources with authenticated GET requests: the current user, projects, topics,
 * files, comments, viewpoints with their snapshot, bitmaps and components, related topics,
 * document references, documents and events. Each method builds a path from its identifiers and
 * hands it to the shared connector. The connector returns a ResponseModel of the requested type,
 * so callers check success on that model. The project, topic and comment readers take an optional
 * flag that is forwarded as an includeAuthorization pair; the authorization service sets it to get
 * allowed-action lists. Binary content such as snapshots, snippets and documents comes back as
 * BinaryFile.
 */
using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.Document;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.Events;
using pelriVio.BCF.Entities.Collaboration.File;
using pelriVio.BCF.Entities.Collaboration.RelatedTopic;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using pelriVio.BCF.Entities.Project;
using pelriVio.BCF.Entities.User;
using pelriVio.BCF.EntityExtensions;
using RestSharp;

namespace pelriVio.BCF.BCFAPIServices
{
    internal class BCFAPIGetService
    {
        /// <summary>
        /// The connector is settable, and every call reads this property when it runs, so a
        /// replaced connector takes effect on the next request.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }
        public BCFAPIGetService(BCFAPIConnector connector)
        {
            Connector = connector;
        }


        #region Users
        /// <summary>
        /// The path carries no identifiers; the user returned is whoever the connector
        /// authenticates as.
        /// </summary>
        public async Task<ResponseModel<User_GET>> TryGetCurrentUser()
        => await Connector.TryExecuteAuthenticated<User_GET>(@$"/bcf/2.1/current-user", Method.Get);

        #endregion

        #region Projects

        /// <summary>
        /// The third argument is null because GET sends no body. The fourth passes
        /// includeAuthorization as the lowercase string "true" or "false" rather than as a bool.
        /// </summary>
        public async Task<ResponseModel<List<Project_GET>>> TryGetProjects(bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<List<Project_GET>>(@$"/bcf/2.1/projects", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));

        /// <summary>
        /// The authorization service calls this with the flag set, so the returned project can
        /// carry its allowed actions.
        /// </summary>
        public async Task<ResponseModel<Project_GET>> TryGetProject(string projectId, bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<Project_GET>(@$"/bcf/2.1/projects/{projectId}", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));

        /// <summary>
        /// The authorization service reads these extensions as its fallback source of allowed
        /// actions when an object has none of its own.
        /// </summary>
        public async Task<ResponseModel<Extensions_GET>> TryGetProjectExtensions(string projectId)
        => await Connector.TryExecuteAuthenticated<Extensions_GET>(@$"/bcf/2.1/projects/{projectId}/extensions", Method.Get);

        #endregion

        #region Topics

        public async Task<ResponseModel<List<Topic_GET>>> TryGetTopics(string projectId, bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<List<Topic_GET>>(@$"/bcf/2.1/projects/{projectId}/topics", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));
        /// <summary>
        /// Uses the same flag handling as the project reader; topic-level authorization checks call
        /// this with true.
        /// </summary>
        public async Task<ResponseModel<Topic_GET>> TryGetTopic(string projectId, string topicId, bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<Topic_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));

        /// <summary>
        /// The snippet is fetched as raw content into a BinaryFile rather than parsed as a JSON
        /// entity.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetBimSnippet(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<BinaryFile>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/snippet", Method.Get);

        #endregion

        #region Files

        public async Task<ResponseModel<List<File_GET>>> TryGetFiles(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<List<File_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/files", Method.Get);

        #endregion

        #region Comments
        /// <summary>
        /// Reads every comment of one topic; the flag is forwarded the same way as for topics.
        /// </summary>
        public async Task<ResponseModel<List<Comment_GET>>> TryGetComments(string projectId, string topicId, bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<List<Comment_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));

        /// <summary>
        /// Comment-level authorization checks call this with the flag set to true.
        /// </summary>
        public async Task<ResponseModel<Comment_GET>> TryGetComment(string projectId, string topicId, string commentId, bool includeAuthorization = false)
        => await Connector.TryExecuteAuthenticated<Comment_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}", Method.Get, null,
            new Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false"));

        #endregion

        #region Viewpoints
        public async Task<ResponseModel<List<Viewpoint_GET>>> TryGetViewpoints(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<List<Viewpoint_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints", Method.Get);

        /// <summary>
        /// Returns the viewpoint's own data; its snapshot, bitmaps and components are fetched by
        /// separate requests below.
        /// </summary>
        public async Task<ResponseModel<Viewpoint_GET>> TryGetViewpoint(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<Viewpoint_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}", Method.Get);
        #endregion

        #region Snapshot
        /// <summary>
        /// The snapshot comes back as file content in a BinaryFile.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetSnapshot(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<BinaryFile>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/snapshot", Method.Get);
        #endregion

        #region Bitmap
        /// <summary>
        /// bitmapId selects one bitmap under the viewpoint, and that bitmap is returned as file
        /// content.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetBitmap(string projectId, string topicId, string viewpointId, string bitmapId)
        => await Connector.TryExecuteAuthenticated<BinaryFile>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/bitmaps/{bitmapId}", Method.Get);

        #endregion

        #region Components
        /// <summary>
        /// The three component reads share the viewpoint path and differ only in the last segment
        /// and the result type.
        /// </summary>
        public async Task<ResponseModel<Selection_GET>> TryGetSelection(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<Selection_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/selection", Method.Get);

        public async Task<ResponseModel<Coloring_GET>> TryGetColoring(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<Coloring_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/coloring", Method.Get);

        public async Task<ResponseModel<Visibility_GET>> TryGetVisibility(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<Visibility_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/visibility", Method.Get);
        #endregion

        #region Related Topics
        public async Task<ResponseModel<List<Related_topic_GET>>> TryGetRelatedTopics(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<List<Related_topic_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/related_topics", Method.Get);
        #endregion

        #region Document References
        public async Task<ResponseModel<List<Document_reference_GET>>> TryGetDocumentReferences(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<List<Document_reference_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/document_references", Method.Get);
        #endregion

        #region Documents

        public async Task<ResponseModel<List<Document_GET>>> TryGetDocuments(string projectId)
        => await Connector.TryExecuteAuthenticated<List<Document_GET>>(@$"/bcf/2.1/projects/{projectId}/documents", Method.Get);

        /// <summary>
        /// Unlike the list above, which returns document entries, this returns one document's
        /// content as a BinaryFile.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetDocument(string projectId, string documentId)
        => await Connector.TryExecuteAuthenticated<BinaryFile>(@$"/bcf/2.1/projects/{projectId}/documents/{documentId}", Method.Get);
        #endregion

        #region Events
        /// <summary>
        /// There are two overloads. Without topicId the path covers the events of all topics in the
        /// project; with it, the path covers one topic's events.
        /// </summary>
        public async Task<ResponseModel<List<Topic_event_GET>>> TryGetTopicEvents(string projectId)
        => await Connector.TryExecuteAuthenticated<List<Topic_event_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/events", Method.Get);

        public async Task<ResponseModel<List<Topic_event_GET>>> TryGetTopicEvents(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<List<Topic_event_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/events", Method.Get);

        /// <summary>
        /// This project-wide overload has no topic segment. The overload below needs both topicId
        /// and commentId to reach one comment's events.
        /// </summary>
        public async Task<ResponseModel<List<Comment_event_GET>>> TryGetCommentEvents(string projectId)
        => await Connector.TryExecuteAuthenticated<List<Comment_event_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/comments/events", Method.Get);

        public async Task<ResponseModel<List<Comment_event_GET>>> TryGetCommentEvents(string projectId, string topicId, string commentId)
        => await Connector.TryExecuteAuthenticated<List<Comment_event_GET>>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}/events", Method.Get);
        #endregion

        /// <summary>
        /// The url goes to the connector unchanged in place of a built path, and the result is read
        /// as a BinaryFile with the same authentication.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetBinaryFile(string url)
        => await Connector.TryExecuteAuthenticated<BinaryFile>(url, Method.Get);

    }
}
