/*
 * Sends authenticated DELETE requests for topics, comments and viewpoints through the connector.
 * Each method builds its BCF 2.1 path from the caller's identifiers and returns the connector's
 * result typed as the matching GET entity.
 */
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using pelriVio.BCF.EntityExtensions;
using RestSharp;

namespace pelriVio.BCF.BCFAPIServices
{
    internal class BCFAPIDeleteService
    {
        public BCFAPIConnector Connector { get; set; }
        public BCFAPIDeleteService(BCFAPIConnector connector)
        {
            Connector = connector;
        }

        #region Topics
        /// <summary>
        /// Identifiers are interpolated into the path unchanged.
        /// </summary>
        public async Task<ResponseModel<Topic_GET>> TryDeleteTopic(string projectId, string topicId)
        => await Connector.TryExecuteAuthenticated<Topic_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}", Method.Delete);

        public async Task<ResponseModel<Comment_GET>> TryDeleteComment(string projectId, string topicId, string commentId)
        => await Connector.TryExecuteAuthenticated<Comment_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}", Method.Delete);

        /// <summary>
        /// No request body or query pair is passed; only the path and the method reach the
        /// connector.
        /// </summary>
        public async Task<ResponseModel<Viewpoint_GET>> TryDeleteViewpoint(string projectId, string topicId, string viewpointId)
        => await Connector.TryExecuteAuthenticated<Viewpoint_GET>(@$"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}", Method.Delete);

        #endregion
    }
}
