/*
 * Answers whether the server allows a given change to a project, topic or comment before that
 * change is sent. Each public check picks one action value and hands it to one of three private
 * helpers. The helper reads the target object through the shared get service with authorization
 * data requested and looks for the action in that object's allowed-action list. When that list is
 * missing, the helper falls back to the project's extensions and checks the same action against
 * their list for that object kind. The answer comes back in Data, and Errors holds only failures
 * from the extensions fallback.
 */
using pelriVio.BCF.Entities.Collaboration.Action;
using pelriVio.BCF.EntityExtensions;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Comment;

namespace pelriVio.BCF.BCFAPIServices
{
    public class BCFAPIAuthorizationService
    {
        /// <summary>
        /// Every server read goes through this get service. The class keeps no other state, so each
        /// check makes fresh requests and nothing is cached between calls.
        /// </summary>
        private BCFAPIGetService GetService { get; }
        /// <summary>
        /// Internal, so only code in this assembly can create the service and supply the get
        /// service it reads through.
        /// </summary>
        internal BCFAPIAuthorizationService(BCFAPIGetService getService)
        {
            GetService = getService;
        }

        /// <summary>
        /// Example: if a project's authorization lists CreateTopic and Update, asking for
        /// CreateDocument gives Data false with no errors, and asking for Update gives Data true.
        /// </summary>
        private async Task<ResponseModel<bool>> TryProjectModificationAllowed(string projectId, Project_actions action)
        {
            ResponseModel<bool> ret = new ResponseModel<bool>();
            // The true argument asks for authorization data. Errors from this response are not
            // copied into ret, because a failed or incomplete read only sends the method to the
            // fallback below.
            ResponseModel<Entities.Project.Project_GET> projectResponse = await GetService.TryGetProject(projectId, true);
            // Null-conditional access turns a null Data or a null Authorization into null here,
            // and null is what triggers the fallback.
            List<Project_actions> allowedActions = projectResponse.Data?.Authorization?.Project_actions;

            if (allowedActions == null) //fallback option: get extensions if project information is not available
            {
                ResponseModel<Entities.Project.Extensions_GET> projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                // If the fallback read also fails, the check reports not allowed and passes on the
                // extensions errors so the caller can see why.
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                else
                {
                    allowedActions = projectExtensionsResponse.Data.Project_actions;
                }
            }
           
            // An empty list is not null, so it skips the fallback and gives false for every
            // action.
            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        private async Task<ResponseModel<bool>> TryTopicModificationAllowed(string projectId, string topicId, Topic_actions action)
        {
            ResponseModel<bool> ret = new ResponseModel<bool>();
            // This follows the project check, but the fallback uses the project-level
            // Topic_actions list, so an answer given by the topic's own authorization is replaced
            // by the project-wide one when the topic read gives no list.
            ResponseModel<Topic_GET> topicResponse = await GetService.TryGetTopic(projectId, topicId, true);
            List<Topic_actions> allowedActions = topicResponse.Data?.Authorization?.Topic_actions;

            if (allowedActions == null) //fallback option: get extensions if topic information is not available
            {
                ResponseModel<Entities.Project.Extensions_GET> projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                else
                {
                    allowedActions = projectExtensionsResponse.Data.Topic_actions;
                }
            }

            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        private async Task<ResponseModel<bool>> TryCommentModificationAllowed(string projectId, string topicId, string commentId, Comment_actions action)
        {
            ResponseModel<bool> ret = new ResponseModel<bool>();
            // The comment is read through its topic's route, so the topic id is needed as well as
            // the comment id.
            ResponseModel<Comment_GET> commentResponse = await GetService.TryGetComment(projectId, topicId, commentId, true);
            List<Comment_actions> allowedActions = commentResponse.Data?.Authorization?.Comment_actions;

            if (allowedActions == null) //fallback option: get extensions if comment information is not available
            {
                ResponseModel<Entities.Project.Extensions_GET> projectExtensionsResponse = await GetService.TryGetProjectExtensions(projectId);
                if (!projectExtensionsResponse.IsSuccessful)
                {
                    ret.Data = false;
                    ret.Errors.AddRange(projectExtensionsResponse.Errors);
                    return ret;
                }
                else
                {
                    // Extensions hold one list per object kind, and using Comment_actions keeps
                    // the fallback matched to the kind being checked.
                    allowedActions = projectExtensionsResponse.Data.Comment_actions;
                }
            }

            ret.Data = allowedActions.Contains(action);
            return ret;
        }

        //Deletion
        public async Task<ResponseModel<bool>> TryDeleteTopicAllowed(string projectId, string topicId)
        {
            // Deleting a topic is judged by the topic's own Delete action, not by any project
            // action.
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.Delete);
        }

        public async Task<ResponseModel<bool>> TryDeleteCommentAllowed(string projectId, string topicId, string commentId)
        {
            return await this.TryCommentModificationAllowed(projectId, topicId, commentId, Entities.Collaboration.Action.Comment_actions.Delete);
        }

        public async Task<ResponseModel<bool>> TryDeleteViewpointAllowed(string projectId, string topicId, string viewpointId)
        {
            return new ResponseModel<bool>() { Data = false };

        }

        //Creation
        public async Task<ResponseModel<bool>> TryPostTopicAllowed(string projectId)
        {
            // Creating a topic is a project-level action, so this goes through the project check
            // rather than the topic check.
            return await this.TryProjectModificationAllowed(projectId, Entities.Collaboration.Action.Project_actions.CreateTopic);
        }

        public async Task<ResponseModel<bool>> TryPostCommentAllowed(string projectId, string topicId)
        {
            // Creating a comment is an action on the parent topic, which is why the topic check is
            // used. The viewpoint check below works the same way.
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.CreateComment);
        }

        public async Task<ResponseModel<bool>> TryPostViewpointAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.CreateViewpoint);
        }

        public async Task<ResponseModel<bool>> TryPostDocumentReferenceAllowed(string projectId, string topicId)
        {
            // Adding a document reference is checked with the same UpdateDocumentReferences action
            // as changing one. This call and TryPutDocumentReferenceAllowed therefore give the
            // same answer for the same server state.
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.UpdateDocumentReferences);
        }
        public async Task<ResponseModel<bool>> TryPostDocumentAllowed(string projectId)
        {
            return await this.TryProjectModificationAllowed(projectId, Entities.Collaboration.Action.Project_actions.CreateDocument);
        }

        //modification
        public async Task<ResponseModel<bool>> TryPutProjectAllowed(string projectId)
        {
            // Updating the project itself is checked through the project's own Update action.
            return await this.TryProjectModificationAllowed(projectId, Entities.Collaboration.Action.Project_actions.Update);
        }

        public async Task<ResponseModel<bool>> TryPutTopicAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.Update);
        }

        public async Task<ResponseModel<bool>> TryPutBimSnippetAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.UpdateBimSnippet);
        }

        public async Task<ResponseModel<bool>> TryPutFilesAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.UpdateFiles);
        }

        public async Task<ResponseModel<bool>> TryPutCommentAllowed(string projectId, string topicId, string commentId)
        {
            return await this.TryCommentModificationAllowed(projectId, topicId, commentId, Entities.Collaboration.Action.Comment_actions.Update);
        }

        public async Task<ResponseModel<bool>> TryPutRelatedTopicsAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.UpdateRelatedTopics);
        }

        public async Task<ResponseModel<bool>> TryPutDocumentReferenceAllowed(string projectId, string topicId)
        {
            return await this.TryTopicModificationAllowed(projectId, topicId, Entities.Collaboration.Action.Topic_actions.UpdateDocumentReferences);
        }
    }
}
