using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.File;
using pelriVio.BCF.Entities.Collaboration.RelatedTopic;
using pelriVio.BCF.EntityExtensions;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Project;
using RestSharp;

namespace pelriVio.BCF.BCFAPIServices
{
    /// <summary>
    /// Issues PUT requests against the BCF 2.1 REST paths. Every call goes through Connector with
    /// authentication, and the type argument is the type the reply is read as.
    /// </summary>
    internal class BCFAPIPutService
    {
        /// <summary>
        /// Read on each call, so replacing it redirects every later request made by this instance.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }


        public BCFAPIPutService(BCFAPIConnector connector)
        {
            Connector = connector;
        }


        /// <summary>
        /// Overwrites an existing project.
        /// </summary>
        public async Task<ResponseModel<Project_GET>> TryPutProject(string projectId, Project_PUT project)
        {
            return await Connector.TryExecuteAuthenticated<Project_GET>($"/bcf/2.1/projects/{projectId}", Method.Put, project);
        }


        /// <summary>
        /// Overwrites a topic that was created. This endpoint replaces the current topic with the data included in the request.
        /// </summary>
        public async Task<ResponseModel<Topic_GET>> TryPutTopic(string projectId, string topicId, Topic_PUT topic)
        {
            return await Connector.TryExecuteAuthenticated<Topic_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}", Method.Put, topic);
        }


        /// <summary>
        /// Overwrites a given snippet for a defined topic.
        /// </summary>
        public async Task<ResponseModel<BinaryFile>> TryPutBimSnippet(string projectId, string topicId, object snippet)
        {
            // The body is typed as object, so whatever the connector serializes is sent as is. The
            // reply is read as a BinaryFile.
            return await Connector.TryExecuteAuthenticated<BinaryFile>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/snippet", Method.Put, snippet);
        }


        /// <summary>
        /// Overwrites the file names including the path within the zip archive. It does not overwrite the actual files!
        /// </summary>
        public async Task<ResponseModel<List<File_GET>>> TryPutFiles(string projectId, string topicId, List<File_PUT> files)
        {
            // Only names and archive paths change, not file contents. The whole list goes in one
            // request.
            return await Connector.TryExecuteAuthenticated<List<File_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/files", Method.Put, files);
        }


        /// <summary>
        /// Overwrites a comment.
        /// </summary>
        public async Task<ResponseModel<Comment_GET>> TryPutComment(string projectId, string topicId, string commentId, Comment_PUT comment)
        {
            return await Connector.TryExecuteAuthenticated<Comment_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}", Method.Put, comment);
        }


        /// <summary>
        /// Overwrites the related topics. It updates the list with related topics, which are also considered as topics with a very close relation, such as using a part as a replacement of another part because of a clash.
        /// </summary>
        public async Task<ResponseModel<List<Related_topic_GET>>> TryPutRelatedTopics(string projectId, string topicId, List<Related_topic_PUT> relatedTopics)
        {
            // The list sent stands for the whole set of relations, so include every relation that
            // should remain.
            return await Connector.TryExecuteAuthenticated<List<Related_topic_GET>>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/related_topics", Method.Put, relatedTopics);
        }


        /// <summary>
        /// Updates the document references. The body allows to set one of the attributes: url or document
        /// </summary>
        public async Task<ResponseModel<Document_reference_GET>> TryPutDocumentReference(string projectId, string topicId, string documentReferenceId, Document_reference_PUT documentReference)
        {
            // Set either url or document in the body, as the summary says.
            return await Connector.TryExecuteAuthenticated<Document_reference_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/document_references/{documentReferenceId}", Method.Put, documentReference);
        }
    }
}
