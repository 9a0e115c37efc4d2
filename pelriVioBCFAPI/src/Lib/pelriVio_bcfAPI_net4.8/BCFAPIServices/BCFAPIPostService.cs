/*
 * Creates topics, comments, viewpoints, document references and documents on the server through
 * the shared connector. Each method POSTs the given entity as the request body to the matching 2.1
 * route and types the reply as the GET form of the created object. BCFAPIAuthorizationService has
 * a matching allowed-check for each of these posts.
 */
using pelriVio.BCF.EntityExtensions;
using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.Document;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using RestSharp;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace pelriVio.BCF.BCFAPIServices
{
    //---POST---
    internal class BCFAPIPostService
    {
        /// <summary>
        /// Settable, so each request uses whichever connector is set at the time of the call.
        /// </summary>
        public BCFAPIConnector Connector { get; set; }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        public BCFAPIPostService(BCFAPIConnector connector)
        {
            this.Connector = connector;
        }

        public async Task<ResponseModel<Topic_GET>> TryPostTopic(string projectId, Topic_POST topic)
        {
            // The POST entity goes in the body while the reply is typed as Topic_GET, so the
            // request and reply shapes differ.
            return await this.Connector.TryExecuteAuthenticated<Topic_GET>($"/bcf/2.1/projects/{projectId}/topics", Method.Post, body: topic);
        }

        public async Task<ResponseModel<Comment_GET>> TryPostComment(string projectId, string topicId, Comment_POST comment)
        {
            return await this.Connector.TryExecuteAuthenticated<Comment_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/comments", Method.Post, body: comment);
        }

        public async Task<ResponseModel<Viewpoint_GET>> TryPostViewpoint(string projectId, string topicId, Viewpoint_POST viewpoint)
        {
            return await this.Connector.TryExecuteAuthenticated<Viewpoint_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/viewpoints", Method.Post, body: viewpoint);
        }

        public async Task<ResponseModel<Document_reference_GET>> TryPostDocumentReference(string projectId, string topicId, Document_reference_POST documentReference)
        {
            return await this.Connector.TryExecuteAuthenticated<Document_reference_GET>($"/bcf/2.1/projects/{projectId}/topics/{topicId}/document_references", Method.Post, body: documentReference);
        }

        public async Task<ResponseModel<Document_GET>> TryPostDocument(string projectId, BinaryFile document)
        {
            // Unlike the other posts, the body here is a BinaryFile, and how it is encoded into
            // the request is left to the connector.
            return await this.Connector.TryExecuteAuthenticated<Document_GET>($"/bcf/2.1/projects/{projectId}/documents", Method.Post, body: document);
        }

    }
}
