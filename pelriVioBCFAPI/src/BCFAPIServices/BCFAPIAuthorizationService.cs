/*
 * Answers whether the current user may perform a given write on a BCF project, topic or comment.
 * The answer is returned as a bool inside a ResponseModel rather than thrown. Most public checks
 * map one operation to an action enum value and delegate to one of three private helpers. Each
 * helper fetches its target with authorization included and reads the target's allowed-action
 * list. When that list is absent, the helper falls back to the project's extensions and uses their
 * action list instead. All requests go through the BCFAPIGetService passed in at construction.
 */
using pelriVio.BCF.Entities.Collaboration.Action;
using pelriVio.BCF.EntityExtensions;
using RestSharp;

namespace pelriVio.BCF.BCFAPIServices
{
    public class BCFAPIAuthorizationService
    {
        /// <summary>
        /// Source of every server request this class makes; it is set once by the constructor and
        /// never replaced.
        /// </summary>
        private BCFAPIGetService GetService { get; }
        /// <summary>
        /// The constructor is internal, so instances are created inside this assembly with a get
        /// service already bound to a connector.
        /// </summary>
        internal BCFAPIAuthorizationService(BCFAPIGetService getService) 
        {
            GetService = getService;
        }
        /// <summary>
        /// Example: for CreateTopic, if the project returns Authorization.Project_actions
        /// containing CreateTopic, Data is true after one request. If that list is null, a second
        /// request reads the project extensions instead.
        /// </summary>
        private async Task<ResponseModel<bool>> TryProjectModificationAllowed(string projectId, Project_actions action)
        {
            ResponseModel<bool> ret = new();

            // Passing true asks the server to include the authorization block. A failed or empty
            // response is not reported here; it only leads to the fallback below.
            var projectResponse = await GetService.TryGetProject(projectId, true);
            var allowedActions = projectResponse.Data?.Authorization?.Project_actions;
            // The null-conditional chain yields null for a missing Data, a missing Authorization
            // block or a missing action list, so all three take the fallback path.
            if (allowedActions == null)
            {
                var projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                // Data is set to false and the extension errors are copied into the result only
                // when the fallback request fails. Errors from the first request are not copied.
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                // The project-wide list from the extensions takes the place of the per-object
                // list, and Contains below decides the answer from it.
                allowedActions = projectExtensionsResponse.Data.Project_actions;
            }
            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        /// <summary>
        /// Follows the same two-step lookup as the project helper, but the first request fetches
        /// the topic and the fallback reads Topic_actions from the project extensions.
        /// </summary>
        private async Task<ResponseModel<bool>> TryTopicModificationAllowed(string projectId, string topicId, Topic_actions action)
        {
            ResponseModel<bool> ret = new();

            var topicResponse = await GetService.TryGetTopic(projectId, topicId, true);
            var allowedActions = topicResponse.Data?.Authorization?.Topic_actions;
            if (allowedActions == null)
            {
                var projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                allowedActions = projectExtensionsResponse.Data.Topic_actions;
            }
            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        /// <summary>
        /// Follows the same pattern at comment level: the comment is fetched with authorization,
        /// and if it carries no Comment_actions, the Comment_actions from the project extensions
        /// decide.
        /// </summary>
        private async Task<ResponseModel<bool>> TryCommentModificationAllowed(string projectId, string topicId, string commentId, Comment_actions action)
        {
            ResponseModel<bool> ret = new();

            var commentResponse = await GetService.TryGetComment(projectId, topicId, commentId, true);
            var allowedActions = commentResponse.Data?.Authorization?.Comment_actions;
            if (allowedActions == null)
            {
                var projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                allowedActions = projectExtensionsResponse.Data.Comment_actions;
            }
            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        /// <summary>
        /// Each one-line check below maps an operation to an action value. Some operations share a
        /// value.
        /// </summary>
        public async Task<ResponseModel<bool>> TryDeleteTopicAllowed(string projectId, string topicId)
        => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.Delete);

        public async Task<ResponseModel<bool>> TryDeleteCommentAllowed(string projectId, string topicId, string commentId)
            => await TryCommentModificationAllowed(projectId, topicId, commentId, Comment_actions.Delete);

        public async Task<ResponseModel<bool>> TryDeleteViewpointAllowed(string projectId, string topicId, string viewpointId)
        {
            return new() { Data = false};
        }

        /// <summary>
        /// Creating topics and documents and updating the project are gated by project-level
        /// actions; the other checks use topic or comment actions.
        /// </summary>
        public async Task<ResponseModel<bool>> TryPostTopicAllowed(string projectId)
            => await TryProjectModificationAllowed(projectId, Project_actions.CreateTopic);

        public async Task<ResponseModel<bool>> TryPostCommentAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.CreateComment);

        public async Task<ResponseModel<bool>> TryPostViewpointAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.CreateViewpoint);

        /// <summary>
        /// Posting a document reference is gated by the same UpdateDocumentReferences topic action
        /// as replacing them further down.
        /// </summary>
        public async Task<ResponseModel<bool>> TryPostDocumentReferenceAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.UpdateDocumentReferences);

        public async Task<ResponseModel<bool>> TryPostDocumentAllowed(string projectId)
            => await TryProjectModificationAllowed(projectId, Project_actions.CreateDocument);

        public async Task<ResponseModel<bool>> TryPutProjectAllowed(string projectId)
            => await TryProjectModificationAllowed(projectId, Project_actions.Update);

        public async Task<ResponseModel<bool>> TryPutTopicAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.Update);

        public async Task<ResponseModel<bool>> TryPutBimSnippetAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.UpdateBimSnippet);

        public async Task<ResponseModel<bool>> TryPutFilesAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.UpdateFiles);

        public async Task<ResponseModel<bool>> TryPutCommentAllowed(string projectId, string topicId, string commentId)
            => await TryCommentModificationAllowed(projectId, topicId, commentId, Comment_actions.Update);

        public async Task<ResponseModel<bool>> TryPutRelatedTopicsAllowed(string projectId, string topicId)
           => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.UpdateRelatedTopics);

        public async Task<ResponseModel<bool>> TryPutDocumentReferenceAllowed(string projectId, string topicId)
            => await TryTopicModificationAllowed(projectId, topicId, Topic_actions.UpdateDocumentReferences);

    }
}
