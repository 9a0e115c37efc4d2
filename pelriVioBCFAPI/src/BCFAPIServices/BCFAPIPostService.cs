/*
 * Creates BCF resources with authenticated POST requests: topics, comments, viewpoints and
 * document references under a topic, and documents under a project. Each method sends the caller's
 * POST entity as the request body to a path built from the identifiers. It returns the connector's
 * result parsed as the matching GET entity. The authorization service has a matching Try...Allowed
 * check for each of these operations.
 */
using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.Document;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using pelriVio.BCF.EntityExtensions;
using RestSharp;

namespace pelriVio.BCF.BCFAPIServices
{
    internal class BCFAPIPostService
    {
        /// <summary>
        /// The connector is settable, and each call reads it when it runs.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }
        public BCFAPIPostService(BCFAPIConnector connector)
        {
            Connector = connector;
        }

        #region Topics
        /// <summary>
        /// The body object is the third connector argument; no query pair is passed.
        /// </summary>
        public async Task<ResponseModel<Topic_GET>> TryPostTopic(string projectId, Topic_POST topic)
        => await Connector.TryExecuteAuthenticated<Topic_GET>(@$"/bcf/2.1/projects/{projectId}/topics", Method.Post, topic);
        public async Task<ResponseModel<Comment_GET>> TryPostComment(string projectId, string topicId, Comment_POST comment)
        => await Connector.TryExecuteAuthenticated<Comment_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments", Method.Post, comment);
        public async Task<ResponseModel<Viewpoint_GET>> TryPostViewpoint(string projectId, string topicId, Viewpoint_POST viewpoint)
        => await Connector.TryExecuteAuthenticated<Viewpoint_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints", Method.Post, viewpoint);
        /// <summary>
        /// The new reference is posted under the topic's document_references path.
        /// </summary>
        public async Task<ResponseModel<Document_reference_GET>> TryPostDocumentReference(string projectId, string topicId, Document_reference_POST documentReference)
        => await Connector.TryExecuteAuthenticated<Document_reference_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/document_references", Method.Post, documentReference);
        #endregion

        #region Documents
        /// <summary>
        /// The document is sent as a BinaryFile body, while the result is the document's metadata
        /// as Document_GET.
        /// </summary>
        public async Task<ResponseModel<Document_GET>> TryPostDocument(string projectId, BinaryFile document)
        => await Connector.TryExecuteAuthenticated<Document_GET>(@$"/bcf/2.1/projects/{projectId}/documents", Method.Post, document);
        #endregion

    }
}
