/*
 * Reads server resources through the shared connector, building each 2.1 route from the ids it is
 * given. Some reads add an includeAuthorization parameter, and every method returns the
 * connector's typed result unchanged. Binary content such as snippets, snapshots, bitmaps and
 * single documents is typed as BinaryFile, and the rest as list or GET entity types.
 * BCFAPIAuthorizationService relies on the project, topic and comment reads, with authorization
 * requested, and on the extensions read to decide whether a change is allowed.
 */
using pelriVio.BCF.EntityExtensions;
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
using RestSharp;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace pelriVio.BCF.BCFAPIServices
{
    //----GET---
    internal class BCFAPIGetService
    {
        /// <summary>
        /// Settable after construction. Each call reads the current value, so replacing it
        /// redirects all later requests.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }
        /// <summary>
        /// Initializes the service.
        /// </summary>
        public BCFAPIGetService(BCFAPIConnector connector)
        {
            this.Connector = connector;
        }

        public async Task<ResponseModel<User_GET>> TryGetCurrentUser()
        {
            // The route carries no user id, so which user comes back depends only on what the
            // connector sends with the request.
            return await this.Connector.TryExecuteAuthenticated<User_GET>("/bcf/2.1/current-user");
        }

        public async Task<ResponseModel<List<Project_GET>>> TryGetProjects(bool includeAuthorization = false)
        {
            // The flag is sent as the lowercase string "true" or "false" rather than as a bool.
            // With the default false, the parameter is still sent with the value "false" instead
            // of being left out.
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            // This is the only read that passes Method.Get explicitly. The other reads leave the
            // method to the connector's default.
            return await this.Connector.TryExecuteAuthenticated<List<Project_GET>>($"/bcf/2.1/projects", Method.Get, parameters: parameter);
        }

        public async Task<ResponseModel<Project_GET>> TryGetProject(string projectId, bool includeAuthorization = false)
        {
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            // Example: TryGetProject("p1", true) requests /bcf/2.1/projects/p1 with the pair
            // (includeAuthorization, "true"), and the authorization service then reads
            // Authorization.Project_actions from the result.
            return await this.Connector.TryExecuteAuthenticated<Project_GET>($"/bcf/2.1/projects/{projectId}", parameters: parameter);
        }

        public async Task<ResponseModel<Extensions_GET>> TryGetProjectExtensions(string projectId)
        {
            // The result supplies the Project_actions, Topic_actions and Comment_actions lists
            // that the authorization service uses when an object's own authorization list is
            // missing.
            return await this.Connector.TryExecuteAuthenticated<Extensions_GET>($"/bcf/2.1/projects/{projectId}/extensions");
        }

        public async Task<ResponseModel<List<Topic_GET>>> TryGetTopics(string projectId, bool includeAuthorization = false)
        {
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            return await this.Connector.TryExecuteAuthenticated<List<Topic_GET>>($"/bcf/2.1/projects/{projectId}/topics", parameters: parameter);
        }

        public async Task<ResponseModel<Topic_GET>> TryGetTopic(string projectId, string topicId, bool includeAuthorization = false)
        {
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            // The authorization service calls this with true and reads Authorization.Topic_actions
            // from the result. A null Data or Authorization sends it to the extensions fallback.
            return await this.Connector.TryExecuteAuthenticated<Topic_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}", parameters: parameter);
        }

        public async Task<ResponseModel<BinaryFile>> TryGetBimSnippet(string projectId, string topicId)
        {
            // The snippet is typed as BinaryFile, the same as the snapshot, bitmap and
            // single-document reads.
            return await this.Connector.TryExecuteAuthenticated<BinaryFile>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/snippet");
        }

        public async Task<ResponseModel<List<File_GET>>> TryGetFiles(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<File_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/files");
        }

        public async Task<ResponseModel<List<Comment_GET>>> TryGetComments(string projectId, string topicId, bool includeAuthorization = false)
        {
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            return await this.Connector.TryExecuteAuthenticated<List<Comment_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments", parameters: parameter);
        }

        public async Task<ResponseModel<Comment_GET>> TryGetComment(string projectId, string topicId, string commentId, bool includeAuthorization = false)
        {
            System.Tuple<string, object> parameter = new System.Tuple<string, object>("includeAuthorization", includeAuthorization ? "true" : "false");
            // Comments are nested under their topic in the route, so the topic id is needed as
            // well. The authorization service calls this with true to get Comment_actions.
            return await this.Connector.TryExecuteAuthenticated<Comment_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}", parameters: parameter);
        }

        public async Task<ResponseModel<List<Viewpoint_GET>>> TryGetViewpoints(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Viewpoint_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints");
        }

        public async Task<ResponseModel<Viewpoint_GET>> TryGetViewpoint(string projectId, string topicId, string viewpointId)
        {
            return await this.Connector.TryExecuteAuthenticated<Viewpoint_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}");
        }

        public async Task<ResponseModel<BinaryFile>> TryGetSnapshot(string projectId, string topicId, string viewpointId)
        {
            // The snapshot, bitmap, selection, coloring and visibility reads all extend one
            // viewpoint route, so each of them needs the project, topic and viewpoint ids.
            return await this.Connector.TryExecuteAuthenticated<BinaryFile>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/snapshot");
        }

        public async Task<ResponseModel<BinaryFile>> TryGetBitmap(string projectId, string topicId, string viewpointId, string bitmapId)
        {
            return await this.Connector.TryExecuteAuthenticated<BinaryFile>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/bitmaps/{bitmapId}");
        }

        public async Task<ResponseModel<Selection_GET>> TryGetSelection(string projectId, string topicId, string viewpointId)
        {
            return await this.Connector.TryExecuteAuthenticated<Selection_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/selection");
        }

        public async Task<ResponseModel<Coloring_GET>> TryGetColoring(string projectId, string topicId, string viewpointId)
        {
            return await this.Connector.TryExecuteAuthenticated<Coloring_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/coloring");
        }

        public async Task<ResponseModel<Visibility_GET>> TryGetVisibility(string projectId, string topicId, string viewpointId)
        {
            return await this.Connector.TryExecuteAuthenticated<Visibility_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}/visibility");
        }

        public async Task<ResponseModel<List<Related_topic_GET>>> TryGetRelatedTopics(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Related_topic_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/related_topics");
        }

        public async Task<ResponseModel<List<Document_reference_GET>>> TryGetDocumentReferences(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Document_reference_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/document_references");
        }

        public async Task<ResponseModel<List<Document_GET>>> TryGetDocuments(string projectId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Document_GET>>($"/bcf/2.1/projects/{projectId}/documents");
        }

        public async Task<ResponseModel<BinaryFile>> TryGetDocument(string projectId, string documentId)
        {
            // A single document comes back as a BinaryFile, while the list read above returns
            // Document_GET entries.
            return await this.Connector.TryExecuteAuthenticated<BinaryFile>($"/bcf/2.1/projects/{projectId}/documents/{documentId}");
        }

        public async Task<ResponseModel<List<Topic_event_GET>>> TryGetTopicEvents(string projectId)
        {
            // Without a topic id, the route topics/events reads events across the project. The
            // overload below narrows the read to one topic.
            return await this.Connector.TryExecuteAuthenticated<List<Topic_event_GET>>($"/bcf/2.1/projects/{projectId}/topics/events");
        }

        public async Task<ResponseModel<List<Topic_event_GET>>> TryGetTopicEvents(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Topic_event_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/events");
        }

        public async Task<ResponseModel<List<Comment_event_GET>>> TryGetCommentEvents(string projectId)
        {
            // Project-wide comment events use the route topics/comments/events. The overload below
            // narrows the read to one comment, so it needs that comment's topic id too.
            return await this.Connector.TryExecuteAuthenticated<List<Comment_event_GET>>($"/bcf/2.1/projects/{projectId}/topics/comments/events");
        }

        public async Task<ResponseModel<List<Comment_event_GET>>> TryGetCommentEvents(string projectId, string topicId, string commentId)
        {
            return await this.Connector.TryExecuteAuthenticated<List<Comment_event_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}/events");
        }

        /// <summary>
        /// The url is passed to the connector unchanged instead of being built from ids. Whether it
        /// must be relative or absolute is up to the connector.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryGetBinaryFile(string url)
        {
            return await this.Connector.TryExecuteAuthenticated<BinaryFile>(url);
        }
    }
}
