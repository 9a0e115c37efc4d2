/*
 * Sends DELETE requests for a topic, comment or viewpoint through the shared connector. Each
 * method builds its 2.1 route from the ids it is given and types the reply as the matching GET
 * entity.
 */
using pelriVio.BCF.EntityExtensions;
using pelriVio.BCF.Entities.Collaboration.Topic;
using RestSharp;
using System.Text.Json;
using System.Threading.Tasks;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;

namespace pelriVio.BCF.BCFAPIServices
{
    //----DELETE---
    internal class BCFAPIDeleteService
    {
        /// <summary>
        /// Settable, so the connector can be replaced after construction. Each request uses
        /// whichever connector is set at the time of the call.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        public BCFAPIDeleteService(BCFAPIConnector connector)
        {
            this.Connector = connector;
        }

        public async Task<ResponseModel<Topic_GET>> TryDeleteTopic(string projectId, string topicId)
        {
            return await this.Connector.TryExecuteAuthenticated<Topic_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}", Method.Delete);
        }

        public async Task<ResponseModel<Comment_GET>> TryDeleteComment(string projectId, string topicId, string commentId)
        {
            // Comments and viewpoints are nested under their topic, which sits under its project,
            // so all three ids are needed to build the route.
            return await this.Connector.TryExecuteAuthenticated<Comment_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments/{commentId}", Method.Delete);
        }

        public async Task<ResponseModel<Viewpoint_GET>> TryDeleteViewpoint(string projectId, string topicId, string viewpointId)
        {
            return await this.Connector.TryExecuteAuthenticated<Viewpoint_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints/{viewpointId}", Method.Delete);
        }
    }
}
