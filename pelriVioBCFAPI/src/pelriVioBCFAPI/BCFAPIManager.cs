/*
 * Loads BCF projects and their markups from a selected server into a MarkupContainer, and writes
 * local changes back to that server. Selecting a server points the four per-verb services (get,
 * post, put, delete) at that connector and forwards its connection flags as PropertyChanged
 * events. Public load, check and update methods first require a connection and authentication.
 * They then send per-topic and per-part requests concurrently and collect every failure into the
 * returned errors instead of throwing. When a write fails with an error flagged by
 * ErrorStatusDemandsReset, the local entity is reset from the server's copy, removed, or restored.
 */
using pelriVio.BCF.BCFAPIServices;
using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.File;
using pelriVio.BCF.Entities.Collaboration.RelatedTopic;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using pelriVio.BCF.Entities.Project;
using pelriVio.BCF.Entities.User;
using pelriVio.BCF.EntityExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ComponentModel = System.ComponentModel;

namespace pelriVio.BCF
{
    /// <summary>
    /// Raises PropertyChanged for SelectedConnector and for the three connection flags. A server
    /// has to be registered and selected before the load, check and update methods are called,
    /// because they throw InvalidOperationException while HasConnection or HasAuthentication is
    /// false.
    /// </summary>
    public class BCFAPIManager : ComponentModel.INotifyPropertyChanged
    {
        #region properties

        /// <summary>
        /// The setter always detaches the handler from the old connector before comparing, and then
        /// attaches it to whatever connector is current. Assigning the same connector again
        /// therefore still leaves exactly one subscription. Only a real change raises the
        /// SelectedConnector event and rebinds the services.
        /// </summary>
        private BCFAPIConnector SelectedConnector
        {
            get => selectedConnector_;
            set
            {
                if (selectedConnector_ != null)
                    selectedConnector_.PropertyChanged -= OnSelectedConnectorChanged;
                if (selectedConnector_ != value)
                {
                    selectedConnector_ = value;

                    RaisePropertyChanged("SelectedConnector");

                    // update services in use
                    DeleteService.Connector = selectedConnector_;
                    // All four services are rebound together. AuthorizationService is not
                    // reassigned here; it keeps the GetService instance it was given in the
                    // constructor.
                    GetService.Connector = selectedConnector_;
                    PostService.Connector = selectedConnector_;
                    PutService.Connector = selectedConnector_;
                }
                if (selectedConnector_ != null)
                    selectedConnector_.PropertyChanged += OnSelectedConnectorChanged;
            }
        }
        /// <summary>
        /// The services are created once in the constructor and never replaced. Only their
        /// Connector property changes when a different server is selected.
        /// </summary>
        private BCFAPIDeleteService DeleteService { get; }
        private BCFAPIGetService GetService { get; }
        private BCFAPIPostService PostService { get; }
        private BCFAPIPutService PutService { get; }

        public BCFAPIAuthorizationService AuthorizationService { get; }

        /// <summary>
        /// Both flags read false while no server is selected, including after SelectServer was
        /// given a URL that was never registered, because it then stores null.
        /// </summary>
        public bool HasConnection => SelectedConnector?.HasConnection ?? false;
        public bool HasAuthentication => SelectedConnector?.HasAuthentication ?? false;
        /// <summary>
        /// Unlike the two flags above, this reads the connector without a null check, so a server
        /// must be selected before it is read.
        /// </summary>
        public bool IsAuthenticationCancelable => SelectedConnector.IsAuthenticationCancelable;
        #endregion

        #region member variables
        /// <summary>
        /// Connectors are kept in registration order, and the same URL may appear more than once.
        /// SelectServer takes the first match.
        /// </summary>
        private List<BCFAPIConnector> Connectors { get; } = new List<BCFAPIConnector>();

        /// <summary>
        /// Keyed by project id. TryLoadModifiedMarkups, TryLoadProject and both public update
        /// methods run their work through it with the container's project id. The check methods use
        /// Task.Run instead.
        /// </summary>
        private readonly TaskQueueManager<string> TaskManager = new TaskQueueManager<string>();
        #endregion

        #region constructors
        /// <summary>
        /// SelectedConnector is still null at this point, so the services start without a connector
        /// until SelectServer runs. Both optional arguments may be null. bitmapSerializer reaches
        /// new containers and the viewpoint conversions, and snippetTypeMap reaches topic and BIM
        /// snippet parsing.
        /// </summary>
        public BCFAPIManager(IBitmapSerializer bitmapSerializer = null, Dictionary<string, Type> snippetTypeMap = null)
        {
            DeleteService = new BCFAPIDeleteService(SelectedConnector);
            GetService = new BCFAPIGetService(SelectedConnector);
            PostService = new BCFAPIPostService(SelectedConnector);
            PutService = new BCFAPIPutService(SelectedConnector);

            // The authorization service is built on the same get service the manager uses for
            // reads.
            AuthorizationService = new BCFAPIAuthorizationService(GetService);

            this.bitmapSerializer = bitmapSerializer;

            this.snippetTypeMap = snippetTypeMap;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Does not select the new server, and adds a second connector even if one with the same
        /// URL already exists.
        /// </summary>
        public void RegisterServer(Uri url)
        {
            Connectors.Add(new BCFAPIConnector(url));
        }

        public void UnregisterServer(Uri url)
        {
            // Removes every connector with an equal URL. If the selected connector is among them,
            // SelectedConnector still holds it and the services stay bound to it.
            Connectors.RemoveAll(connector => connector.ServerBaseURL == url);
        }

        public void SelectServer(Uri url)
        {
            // Uri equality decides the match. An unknown URL yields null, which unbinds all four
            // services and makes HasConnection and HasAuthentication false.
            SelectedConnector = Connectors.FirstOrDefault(connector => connector.ServerBaseURL == url);
        }

        /// <summary>
        /// These three calls go straight to the selected connector, so a server must be selected
        /// before any of them is used.
        /// </summary>
        public bool CanAuthenticate() => SelectedConnector.CanAuthenticateCodeGrant();
        public void Authenticate(TimeSpan? timeout = null) => SelectedConnector.AuthenticateCodeGrant(timeout);
        public void CancelAuthentication() => SelectedConnector.CancelAuthentication();

        public bool Reconnect()
        {
            return SelectedConnector.Reconnect();
        }

        #region specific get methods

        /// <summary>
        /// The simple getters below skip CheckConnectionAndAuthentication and are not queued in
        /// TaskManager. They return the service's response as is.
        /// </summary>
        public async Task<ResponseModel<User_GET>> TryGetCurrentUser()
        {
            return await GetService.TryGetCurrentUser();
        }

        /// <summary>
        /// Tries to get all available project informations
        /// </summary>
        /// <returns></returns>
        public async Task<ResponseModel<List<Project_GET>>> TryGetProjectsInfo()
        {
            return await GetService.TryGetProjects();
        }

        /// <summary>
        /// Trys to get information of a specific project
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public async Task<ResponseModel<Project_GET>> TryGetProjectInfo(string projectId)
        {
            return await GetService.TryGetProject(projectId);
        }

        /// <summary>
        /// Trys to get all informations available for the topics of the given project.
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public async Task<ResponseModel<List<Topic_GET>>> TryGetTopicInfos(string projectId)
        {
            // Passes true as the second argument. The check, load and update paths call
            // TryGetTopics with the project id only.
            return await GetService.TryGetTopics(projectId, true);
        }

        /// <summary>
        /// Trys to get infromation of a specific topic
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="topicId"></param>
        /// <returns></returns>
        public async Task<ResponseModel<Topic_GET>> TryGetTopicInfo(string projectId, string topicId)
        {
            return await GetService.TryGetTopic(projectId, topicId, true);
        }

        /// <summary>
        /// Trys to get all project extensions
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public async Task<ResponseModel<Extensions_GET>> TryGetProjectExtensions(string projectId)
        {
            return await GetService.TryGetProjectExtensions(projectId);
        }


        #endregion

        #region checking methods

        /// <summary>
        /// Up to date means that neither the project info nor the markups differ. For example, an
        /// unchanged project plus unchanged markups gives Data true. A changed project returns Data
        /// false at once, without fetching topics. If either step fails, its own response, with its
        /// errors, is returned unchanged.
        /// </summary>
        public async Task<ResponseModel<bool>> TryCheckProjectUpToDate(MarkupContainer container)
        {
            // check if container info is modified
            var containerInfoModified = await TryCheckContainerInfoModified(container);
            if (containerInfoModified.Errors.Any())
                return containerInfoModified;
            else if (containerInfoModified.Data)
                return new ResponseModel<bool>() { Data = false };

            // check if the information about markups is outdated
            var markupsModified = await TryCheckMarkupsModified(container);
            if (markupsModified.Errors.Any())
                return markupsModified;

            // TryCheckMarkupsModified reports "modified", so its result is inverted to mean "up to
            // date".
            return new ResponseModel<bool>() { Data = !markupsModified.Data };
        }
        public async Task<ResponseModel<bool>> TryCheckContainerInfoModified(MarkupContainer container)
        {
            // The connection and authentication check fails the returned task before any request
            // is made or any work reaches Task.Run.
            CheckConnectionAndAuthentication();

            return await Task.Run(async () =>
                {
                    ResponseModel<bool> ret = new ResponseModel<bool>();
                    string projectId = container.ProjectExtension.Project.ProjectId;

                    var projectResponse = await GetService.TryGetProject(projectId);
                    if (projectResponse.IsSuccessful)
                    {
                        // True here means the server's project differs from the container's
                        // project info, as judged by Checks.IsUpdateNeeded.
                        ret.Data = Checks.IsUpdateNeeded(container.ProjectExtension.Project, projectResponse.Data);
                    }
                    else
                    {
                        ret.Errors.AddRange(projectResponse.Errors);
                    }

                    return ret;
                });

        }
        public async Task<ResponseModel<bool>> TryCheckMarkupsModified(MarkupContainer container)
        {
            CheckConnectionAndAuthentication();

            return await Task.Run(async () =>
            {
                var ret = new ResponseModel<bool>();

                string projectId = container.ProjectExtension.Project.ProjectId;

                // Fetches the topic list without the extra flag. Only the modified dates are read
                // from it.
                var topicsResponse = await GetService.TryGetTopics(projectId);
                if (topicsResponse.IsSuccessful)
                {
                    // When either side is empty, the result is "modified" only if exactly one side
                    // has items. For example, 0 local and 0 remote gives false, while 2 local and
                    // 0 remote gives true. Otherwise only the newest modified date on each side is
                    // compared, and topics with no date count as DateTime.MinValue.
                    if (!container.Issues.Any() || !topicsResponse.Data.Any())
                        ret.Data = (container.Issues.Any()) ^ (topicsResponse.Data.Any());
                    else
                        ret.Data = container.Issues.Max(issue => issue.Topic.ModifiedDateSpecified ?
                                                                 issue.Topic.ModifiedDate :
                                                                 DateTime.MinValue)
                               != topicsResponse.Data.Max(topic => topic.Modified_date != null ?
                                                                    Conversions.ParseISO8601DateTime(topic.Modified_date) :
                                                                    DateTime.MinValue);

                }
                else
                {
                    ret.Errors.AddRange(topicsResponse.Errors);
                }

                return ret;
            });
        }

        #endregion

        /// <summary>
        /// Tries to update local version of project markups to newest remote version.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        public async Task<ResponseModel<IEnumerable<Markup>>> TryLoadModifiedMarkups(MarkupContainer container)
        {
            CheckConnectionAndAuthentication();

            // Returns freshly loaded markups only for remote topics that share a guid with a local
            // issue and for which IsUpdateNeeded holds. Remote topics with no local match are not
            // returned, and the container itself is not changed here.
            return await TaskManager.RunEnqued<ResponseModel<IEnumerable<Markup>>>(container.ProjectExtension.Project.ProjectId, async () =>
            {
                var ret = new ResponseModel<IEnumerable<Markup>>();

                var projectId = container.ProjectExtension.Project.ProjectId;

                var topicsResponse = await GetService.TryGetTopics(projectId);
                if (!topicsResponse.IsSuccessful)
                {
                    ret.Errors.AddRange(topicsResponse.Errors);
                    return ret;
                }

                var markupTasks = new List<Task<ResponseModel<Markup>>>();
                var externalTopics = topicsResponse.Data;

                // Deferred query, enumerated once by the foreach below, so each matching topic
                // starts exactly one load.
                var updatedMarkups = externalTopics
                                        .Where(t => container.Issues.Any(m => m.Topic.Guid == t.Guid &&
                                                                              Checks.IsUpdateNeeded(m, t)));
                foreach (var updatedMarkup in updatedMarkups)
                {
                    markupTasks.Add(TryLoadMarkup(projectId, updatedMarkup));
                }

                var newMarkups = new List<Markup>();

                // All markup loads run concurrently. WhenAll returns the results in the order the
                // tasks were added.
                var results = await Task.WhenAll(markupTasks);
                foreach (var result in results)
                {
                    // A markup is added even when some of its parts failed, so the list can hold
                    // partly filled markups next to their errors.
                    newMarkups.Add(result.Data);
                    ret.Errors.AddRange(result.Errors);
                }

                ret.Data = newMarkups;

                return ret;
            });
        }

        public async Task<ResponseModel<MarkupContainer>> TryLoadProject(string projectId)
        {
            CheckConnectionAndAuthentication();

            // Builds a new container rather than filling an existing one. If the project info
            // request fails, the returned container holds only the project id, and the errors are
            // returned with it.
            return await TaskManager.RunEnqued<ResponseModel<MarkupContainer>>(projectId, async () =>
            {
                var ret = new ResponseModel<MarkupContainer>();
                // The container receives the manager's bitmapSerializer, which may be null.
                ret.Data = new MarkupContainer(bitmapSerializer);

                ret.Data.ProjectExtension.Project.ProjectId = projectId;

                // everything async
                var projectResponse = await TryGetProjectInfo(projectId);
                if (projectResponse.IsSuccessful)
                {
                    ret.Data.ProjectExtension.Project.Name = projectResponse.Data.Name;
                }
                else
                {
                    ret.Errors.AddRange(projectResponse.Errors);
                    return ret;
                }

                var topicsResponse = await GetService.TryGetTopics(projectId);
                if (!topicsResponse.IsSuccessful)
                {
                    ret.Errors.AddRange(topicsResponse.Errors);
                    return ret;
                }

                var markupTasks = new List<Task<ResponseModel<Markup>>>();
                // Every remote topic is loaded as a full markup concurrently. The topic list is
                // requested without the extra flag that TryGetTopicInfos passes.
                foreach (var topic in topicsResponse.Data)
                    markupTasks.Add(TryLoadMarkup(projectId, topic));

                var markupResponses = await Task.WhenAll(markupTasks);
                foreach (var markupResponse in markupResponses)
                {
                    // Partly loaded markups are still added to the container, and their errors are
                    // collected next to them.
                    ret.Data.Add(markupResponse.Data);
                    ret.Errors.AddRange(markupResponse.Errors);
                }

                return ret;
            });
        }

        /// <summary>
        /// Starts the topic, comments, viewpoints and headers loads before awaiting any of them, so
        /// the four run concurrently. The fixed await order only decides when each result is copied
        /// in. A failed part leaves its field as that loader returned it, and the markup is still
        /// returned with the errors.
        /// </summary>
        private async Task<ResponseModel<Markup>> TryLoadMarkup(string projectId, Topic_GET topic)
        {
            // local variables
            ResponseModel<Markup> ret = new ResponseModel<Markup>();
            string topicId = topic.Guid;

            ret.Data = new Markup();

            // perform async gets for markup parts (only if those are present)
            var topicTask = TryLoadTopic(projectId, topic);
            var commentsTask = TryLoadComments(projectId, topicId);
            var viewpointsTask = TryLoadViewpoints(projectId, topicId);
            var headersTask = TryLoadHeaders(projectId, topicId);

            // after topic
            var topicResponse = await topicTask;
            ret.Data.Topic = topicResponse.Data;
            ret.Errors.AddRange(topicResponse.Errors);

            // after comments
            var commentsResponse = await commentsTask;
            ret.Data.Comment = commentsResponse.Data;
            ret.Errors.AddRange(commentsResponse.Errors);

            // after viewpoints
            var viewpointsResponse = await viewpointsTask;
            ret.Data.Viewpoints = viewpointsResponse.Data;
            ret.Errors.AddRange(viewpointsResponse.Errors);

            // after headers
            var headersResponse = await headersTask;
            ret.Data.Header = headersResponse.Data;
            ret.Errors.AddRange(headersResponse.Errors);

            return ret;
        }

        /// <summary>
        /// Document references and related topics are always requested. The BIM snippet is
        /// requested only when Bim_snippet exists and Is_external is false; a missing Bim_snippet
        /// compares null to false, which is false, so no request is made.
        /// </summary>
        private async Task<ResponseModel<Topic>> TryLoadTopic(string projectId, Topic_GET topic)
        {
            var ret = new ResponseModel<Topic>();
            string topicId = topic.Guid;

            // perform async gets for Topic parts (only if certian parts are present)
            var documentReferencesTask = GetService.TryGetDocumentReferences(projectId, topicId);
            var relatedTopicsTask = GetService.TryGetRelatedTopics(projectId, topicId);

            Task<ResponseModel<BinaryFile>> bimSnippetTask = null;
            if (topic.Bim_snippet?.Is_external == false)
                bimSnippetTask = GetService.TryGetBimSnippet(projectId, topicId);

            // wait for async
            var documentReferencesResponse = await documentReferencesTask;
            var relatedTopicsResponse = await relatedTopicsTask;

            ResponseModel<BinaryFile> bimSnippetResponse = null;
            if (bimSnippetTask != null)
            {
                bimSnippetResponse = await bimSnippetTask;
                ret.Errors.AddRange(bimSnippetResponse.Errors);
            }

            // after results
            ret.Errors.AddRange(documentReferencesResponse.Errors);
            ret.Errors.AddRange(relatedTopicsResponse.Errors);

            // Conversion runs even if some requests failed, using whatever Data they carry. The
            // snippet bytes are null when the snippet was skipped or returned no data.
            ret.Data = Conversions.LoadTopic(topic, documentReferencesResponse.Data, relatedTopicsResponse.Data, bimSnippetResponse?.Data?.Data, snippetTypeMap);

            return ret;
        }

        private async Task<ResponseModel<Comment[]>> TryLoadComments(string projectId, string topicId)
        {
            var ret = new ResponseModel<Comment[]>();

            var commentsResponse = await GetService.TryGetComments(projectId, topicId);
            if (commentsResponse.IsSuccessful)
                // convert Comment_GET to Comment (including connections)
                ret.Data = commentsResponse.Data.ConvertAll(c => Conversions.LoadComment(c)).ToArray();
            else
                ret.Errors.AddRange(commentsResponse.Errors);

            return ret;
        }

        /// <summary>
        /// Fetches the viewpoint list first, then loads each viewpoint's parts concurrently. A
        /// failed list request returns only its errors, and Data stays unset.
        /// </summary>
        private async Task<ResponseModel<ViewPoint[]>> TryLoadViewpoints(string projectId, string topicId)
        {
            var ret = new ResponseModel<ViewPoint[]>();

            var viewpointsResponse = await GetService.TryGetViewpoints(projectId, topicId);
            if (!viewpointsResponse.IsSuccessful)
            {
                ret.Errors.AddRange(viewpointsResponse.Errors);
                return ret;
            }

            List<Task<ResponseModel<ViewPoint>>> viewpointTasks = new List<Task<ResponseModel<ViewPoint>>>();
            foreach (var viewpoint in viewpointsResponse.Data)
            {
                viewpointTasks.Add(TryLoadViewpoint(projectId, topicId, viewpoint));
            }

            var viewpointResponses = await Task.WhenAll(viewpointTasks);

            // An empty remote list yields null instead of an empty array. Otherwise the viewpoints
            // keep the order of the remote list.
            ret.Data = viewpointResponses.Any() ? viewpointResponses.Select(r => r.Data).ToArray() : null;
            ret.Errors.AddRange(viewpointResponses.SelectMany(r => r.Errors));

            return ret;
        }
        /// <summary>
        /// Coloring, selection, visibility and snapshot are requested together. The conversion runs
        /// whatever their outcome, and the snapshot bytes are null when no snapshot data came back.
        /// Errors are appended after the conversion.
        /// </summary>
        private async Task<ResponseModel<ViewPoint>> TryLoadViewpoint(string projectId, string topicId, Viewpoint_GET viewpoint)
        {
            var ret = new ResponseModel<ViewPoint>();

            string viewpointId = viewpoint.Guid;

            // perform async gets for viewpoint parts
            var coloringTask = GetService.TryGetColoring(projectId, topicId, viewpointId);
            var selectionTask = GetService.TryGetSelection(projectId, topicId, viewpointId);
            var visibilityTask = GetService.TryGetVisibility(projectId, topicId, viewpointId);
            var snapshotTask = GetService.TryGetSnapshot(projectId, topicId, viewpointId);

            // after coloring
            var coloringResponse = await coloringTask;

            // after selection
            var selectionResponse = await selectionTask;

            // after visibility
            var visibilityRepsonse = await visibilityTask;

            // after snapshot
            var snapshotResponse = await snapshotTask;

            // after results
            ret.Data = Conversions.LoadViewpoint(viewpoint, coloringResponse.Data, selectionResponse.Data, visibilityRepsonse.Data, snapshotResponse.Data?.Data, bitmapSerializer);

            ret.Errors.AddRange(coloringResponse.Errors);
            ret.Errors.AddRange(selectionResponse.Errors);
            ret.Errors.AddRange(visibilityRepsonse.Errors);
            ret.Errors.AddRange(snapshotResponse.Errors);

            return ret;
        }

        /// <summary>
        /// Header files come from the files endpoint. An empty successful result is stored as null,
        /// the same convention used for viewpoints.
        /// </summary>
        private async Task<ResponseModel<HeaderFile[]>> TryLoadHeaders(string projectId, string topicId)
        {
            var ret = new ResponseModel<HeaderFile[]>();

            var headersResponse = await GetService.TryGetFiles(projectId, topicId);
            if (headersResponse.IsSuccessful)
                // transform header_get in headerfile
                ret.Data = headersResponse.Data.Any() ? headersResponse.Data.ConvertAll(h => Conversions.LoadHeader(h)).ToArray() : null;
            else
                ret.Errors.AddRange(headersResponse.Errors);

            return ret;

        }
        #endregion

        #region update methods


        /// <summary>
        /// Tries to update remote version of markup. 
        /// Adds markup if it does not exist.
        /// Removes markup at real remote if exists based on local decission.
        /// Updates markup at remote if needed.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="markup"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Entities.Error>> TryUpdateMarkup(MarkupContainer container, Markup markup)
        {
            // Decides by the server's copy of the topic. A 404 adds the markup if the container
            // still holds it, and otherwise does nothing. Any other failure returns its errors. A
            // remote topic whose markup has left the container is deleted. Otherwise the markup is
            // pushed only when IsUpdateNeeded holds. After an add or update, related topics and
            // the modified date are synced.
            CheckConnectionAndAuthentication();

            return await TaskManager.RunEnqued<List<Entities.Error>>(container.ProjectExtension.Project.ProjectId, async () =>
            {
                var errors = new List<Entities.Error>();

                string projectId = container.ProjectExtension.Project.ProjectId;
                string topicId = markup.Topic.Guid;

                var topicResponse = await GetService.TryGetTopic(projectId, topicId);
                if (!topicResponse.IsSuccessful)
                {
                    // Only the status code of the first error decides whether the topic counts as
                    // missing on the server.
                    if (topicResponse.Errors.First().StatusCode == HttpStatusCode.NotFound)
                    {
                        // Contains uses the container's own equality for markups, so the markup
                        // object passed in has to be the one held by the container.
                        if (container.Issues.Contains(markup)) // add if not existing
                            errors.AddRange(await TryAddMarkup(container, markup));
                        else // ignore if not existing
                            return errors;
                    }
                    else
                    {
                        errors.AddRange(topicResponse.Errors);
                        return errors;
                    }
                }
                else
                {
                    if (!container.Issues.Contains(markup))
                    {
                        // A deleted topic returns at once, so no related-topic or date sync
                        // follows.
                        errors.AddRange(await TryDeleteTopic(container, topicResponse.Data));
                        return errors;
                    }
                    else if (Checks.IsUpdateNeeded(markup, topicResponse.Data))
                    {
                        errors.AddRange(await TryUpdateMarkup(container, markup, topicResponse.Data));
                    }
                    else
                        return errors;
                }


                topicId = markup.Topic.Guid; // an added topic carries the guid the server gave it

                // perform updates based on topic and container decissions
                var relatedTopicResponse = await GetService.TryGetRelatedTopics(projectId, topicId);
                if (relatedTopicResponse.IsSuccessful)
                {
                    if (Checks.IsUpdateNeeded(markup.Topic.RelatedTopic, relatedTopicResponse.Data))
                    {
                        errors.AddRange(await TryUpdateRelatedTopics(projectId, markup.Topic, relatedTopicResponse.Data));
                    }
                }
                else
                {
                    errors.AddRange(relatedTopicResponse.Errors);
                }

                // update markup values
                var updatedTopicResponse = await GetService.TryGetTopic(projectId, topicId);
                if (updatedTopicResponse.IsSuccessful)
                {
                    // A missing remote date becomes the DateTime default with
                    // ModifiedDateSpecified false. Otherwise the ISO 8601 string is parsed.
                    DateTime newModifiedDate = updatedTopicResponse.Data.Modified_date == default ? default : Conversions.ParseISO8601DateTime(updatedTopicResponse.Data.Modified_date);
                    if (markup.Topic.ModifiedDate != newModifiedDate)
                        markup.Topic.ModifiedDate = newModifiedDate;

                    if (markup.Topic.ModifiedDateSpecified != (updatedTopicResponse.Data.Modified_date != default))
                        markup.Topic.ModifiedDateSpecified = updatedTopicResponse.Data.Modified_date != default;

                }
                else
                {
                    errors.AddRange(updatedTopicResponse.Errors);
                }


                return errors;
            });
        }

        /// <summary>
        /// Copies the values the server assigned after a post or put onto the local topic, writing
        /// each field only when it differs. If the server changed the guid, every related-topic
        /// entry in the container that pointed to the old guid is redirected first. For example,
        /// local "a" and server "b" turn all entries for "a" into "b".
        /// </summary>
        private void UpdateTopicInformation(MarkupContainer container, Topic topic, Topic_GET topicInfo)
        {
            // inform related topics if topic guid changed
            if (topic.Guid != topicInfo.Guid)
            {
                foreach (var markup in container.Issues)
                {
                    // Markups without related topics are skipped, and entries with a default guid
                    // are never redirected.
                    foreach (var relTopic in markup.Topic.RelatedTopic?.Where(rel => rel.Guid == topic.Guid && rel.Guid != default) ?? new TopicRelatedTopic[0])
                    {
                        relTopic.Guid = topicInfo.Guid;
                    }
                }
            }

            if (topic.CreationAuthor != topicInfo.Creation_author)
                topic.CreationAuthor = topicInfo.Creation_author;

            // The creation date is always parsed, so the server response must carry one.
            DateTime newCreationDate = Conversions.ParseISO8601DateTime(topicInfo.Creation_date);
            if (topic.CreationDate != newCreationDate)
                topic.CreationDate = newCreationDate;

            if (topic.ModifiedAuthor != topicInfo.Modified_author)
                topic.ModifiedAuthor = topicInfo.Modified_author;

            // A null modified date maps to the DateTime default and clears ModifiedDateSpecified
            // on the next line.
            DateTime newModifiedDate = topicInfo.Modified_date == null ? default : Conversions.ParseISO8601DateTime(topicInfo.Modified_date);
            if (topic.ModifiedDate != newModifiedDate)
                topic.ModifiedDate = newModifiedDate;

            if (topic.ModifiedDateSpecified != (topicInfo.Modified_date != null))
                topic.ModifiedDateSpecified = topicInfo.Modified_date != null;

            // The guid is replaced last, because the redirect loop above matches on the old
            // topic.Guid.
            if (topic.Guid != topicInfo.Guid)
                topic.Guid = topicInfo.Guid;

        }

        /// <summary>
        /// Copies the server's comment values onto the local comment, writing each field only when
        /// it differs. The modified date follows the same null-to-default rule as topics.
        /// </summary>
        private void UpdateCommentInformation(Comment comment, Comment_GET commentInfo)
        {
            if (comment.Author != commentInfo.Author)
                comment.Author = commentInfo.Author;

            DateTime newDate = Conversions.ParseISO8601DateTime(commentInfo.Date);
            if (comment.Date != newDate)
                comment.Date = newDate;

            if (comment.Guid != commentInfo.Guid)
                comment.Guid = commentInfo.Guid;

            if (comment.ModifiedAuthor != commentInfo.Modified_author)
                comment.ModifiedAuthor = commentInfo.Modified_author;

            bool modifiedDateSpecified = commentInfo.Modified_date != null;
            DateTime newModifiedDate = !modifiedDateSpecified ? default : Conversions.ParseISO8601DateTime(commentInfo.Modified_date);
            if (comment.ModifiedDate != newModifiedDate)
                comment.ModifiedDate = newModifiedDate;

            if (comment.ModifiedDateSpecified != modifiedDateSpecified)
                comment.ModifiedDateSpecified = modifiedDateSpecified;

            // Three cases: no local link with a remote guid creates the link; both present changes
            // the guid; a local link with no remote guid drops the link. If both are missing, the
            // values are already equal and nothing is done.
            if (comment.Viewpoint?.Guid != commentInfo.Viewpoint_guid)
            {
                if (comment.Viewpoint == null && commentInfo.Viewpoint_guid != default)
                    comment.Viewpoint = new CommentViewpoint() { Guid = commentInfo.Viewpoint_guid };
                else if (comment.Viewpoint != null && commentInfo.Viewpoint_guid != default)
                    comment.Viewpoint.Guid = commentInfo.Viewpoint_guid;
                else if (comment.Viewpoint != null && commentInfo.Viewpoint_guid == default)
                    comment.Viewpoint = null;
            }
        }

        /// <summary>
        /// After a viewpoint post, redirects every comment in the markup that linked to the old
        /// viewpoint guid, then takes the server's guid. Local bitmap references are then replaced
        /// by the server's bitmap guids by position, so local bitmap i pairs with remote
        /// Bitmaps[i].
        /// </summary>
        private void UpdateViewpointInformation(Markup markup, ViewPoint viewPoint, Viewpoint_GET viewpointInfo)
        {
            if (viewPoint.Guid != viewpointInfo.Guid)
            {
                foreach (var comment in markup.Comment ?? new Comment[0])
                {
                    if (comment.Viewpoint?.Guid == viewPoint.Guid && viewPoint.Guid != default)
                    {
                        comment.Viewpoint.Guid = viewpointInfo.Guid;
                    }
                }
            }

            if (viewPoint.Guid != viewpointInfo.Guid)
                viewPoint.Guid = viewpointInfo.Guid;

            // When VisualizationInfo or Bitmap is null the lifted comparison is false and the loop
            // does not run. Once replaced, references are no longer absolute URIs, so
            // GetBitmapData later fetches them by id from the server.
            for (int i = 0; i < viewPoint.VisualizationInfo?.Bitmap?.Length; i++)
            {
                var bitmapGet = viewpointInfo.Bitmaps[i];
                var bitmap = viewPoint.VisualizationInfo.Bitmap[i];

                if (bitmap.Reference != bitmapGet.Guid)
                    bitmap.Reference = bitmapGet.Guid;
            }
        }

        #endregion

        #region generic add/update methods

        /// <summary>
        /// Tries to update the remote version of the project and its markups.
        /// Adds, updates and removes markups at remote based on local decissions.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Entities.Error>> TryUpdateProject(MarkupContainer container)
        {
            // Syncs the whole container with the server in stages. It puts the project name if
            // needed, then diffs the topics into adds, updates and deletes and runs all of them
            // concurrently. After that it puts changed related topics for the added and updated
            // markups, and finally copies the server's modified dates onto the updated markups.
            CheckConnectionAndAuthentication();

            return await TaskManager.RunEnqued<List<Entities.Error>>(container.ProjectExtension.Project.ProjectId, async () =>
            {
                var errors = new List<Entities.Error>();

                string projectId = container.ProjectExtension.Project.ProjectId;

                var projectResponse = await GetService.TryGetProject(projectId);
                if (!projectResponse.IsSuccessful)
                {
                    errors.AddRange(projectResponse.Errors);
                    return errors;
                }

                var project = container.ProjectExtension.Project;
                var projectGet = projectResponse.Data;

                if (Checks.IsUpdateNeeded(project, projectGet))
                    errors.AddRange(await TryUpdateProject(project, projectGet));

                var topicsResponse = await GetService.TryGetTopics(projectId);
                if (!topicsResponse.IsSuccessful)
                {
                    errors.AddRange(topicsResponse.Errors);
                    return errors;
                }

                var externalTopics = topicsResponse.Data;

                // determine markups to add, update and delete
                var markupsToAdd = container.Issues.Where(m => !externalTopics.Any(t => m.Topic.Guid == t.Guid));
                var markupsToUpdate = container.Issues.Where(m => externalTopics.Any(t => m.Topic.Guid == t.Guid && Checks.IsUpdateNeeded(m, t)));
                // Remote topics with no local markup of the same guid are deleted on the server.
                var topicsToDelete = externalTopics.Where(t => !container.Issues.Any(m => m.Topic.Guid == t.Guid));

                var markupTasks = new List<Task<IEnumerable<Error>>>();

                foreach (var markup in markupsToAdd)
                {
                    markupTasks.Add(TryAddMarkup(container, markup));
                }

                foreach (var markup in markupsToUpdate)
                {
                    // First always finds a match, because markupsToUpdate only selects markups
                    // whose guid appears in externalTopics.
                    markupTasks.Add(TryUpdateMarkup(container, markup, externalTopics.First(t => markup.Topic.Guid == t.Guid)));
                }

                foreach (var topic in topicsToDelete)
                {
                    markupTasks.Add(TryDeleteTopic(container, topic));
                }

                // wait for completion
                errors.AddRange((await Task.WhenAll(markupTasks)).SelectMany(e => e));

                // update related topics of added and updated markups
                var markups = markupsToAdd.Concat(markupsToUpdate).ToArray();

                var relatedTopicTasks = new List<Task<ResponseModel<List<Related_topic_GET>>>>();
                foreach (var markup in markups)
                {
                    // For added markups, Topic.Guid holds the id from the post response by this
                    // point.
                    relatedTopicTasks.Add(GetService.TryGetRelatedTopics(projectId, markup.Topic.Guid));
                }

                var relatedTopicResponses = await Task.WhenAll(relatedTopicTasks);
                // WhenAll keeps the task order, so response i belongs to markups[i].
                for (int i = 0; i < markups.Length; i++)
                {
                    var relatedTopicResponse = relatedTopicResponses[i];
                    var markup = markups[i];

                    if (relatedTopicResponse.IsSuccessful)
                    {
                        if (Checks.IsUpdateNeeded(markup.Topic.RelatedTopic, relatedTopicResponse.Data))
                            errors.AddRange(await TryUpdateRelatedTopics(projectId, markup.Topic, relatedTopicResponse.Data));
                    }
                    else
                    {
                        errors.AddRange(relatedTopicResponse.Errors);
                    }
                }

                // update markup values
                var updatedTopicsResponse = await GetService.TryGetTopics(projectId);
                if (updatedTopicsResponse.IsSuccessful)
                {
                    // Only updated markups get their dates refreshed here. Added markups already
                    // took the server's dates from the post response in UpdateTopicInformation.
                    foreach (var markup in markupsToUpdate)
                    {
                        var updatedTopic = updatedTopicsResponse.Data.FirstOrDefault(t => t.Guid == markup.Topic.Guid);

                        DateTime newModifiedDate = updatedTopic.Modified_date == null ? default : Conversions.ParseISO8601DateTime(updatedTopic.Modified_date);
                        if (markup.Topic.ModifiedDate != newModifiedDate)
                            markup.Topic.ModifiedDate = newModifiedDate;

                        if (markup.Topic.ModifiedDateSpecified != (updatedTopic.Modified_date != null))
                            markup.Topic.ModifiedDateSpecified = updatedTopic.Modified_date != null;
                    }
                }
                else
                {
                    errors.AddRange(updatedTopicsResponse.Errors);
                }

                return errors;
            });
        }

        /// <summary>
        /// Only the project name is sent. If the put fails with an error that demands a reset, the
        /// local name reverts to the server's name. The put errors are returned either way.
        /// </summary>
        private async Task<IEnumerable<Entities.Error>> TryUpdateProject(Project project, Project_GET projectGet)
        {
            string projectId = project.ProjectId;
            var projectPut = new Project_PUT() { Name = project.Name };

            var putResponse = await PutService.TryPutProject(projectId, projectPut);

            // reset in with remote data on project defining decline of update operation
            if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                project.Name = projectGet.Name;
            }

            return putResponse.Errors;
        }

        /// <summary>
        /// Posts the topic first and returns at once if that fails. The remaining parts are posted
        /// under markup.Topic.Guid, which UpdateTopicInformation sets from the post response. The
        /// document references, the viewpoints and the comments are each sent as a concurrent
        /// batch, and each batch finishes before the next starts.
        /// </summary>
        private async Task<IEnumerable<Entities.Error>> TryAddMarkup(MarkupContainer container, Markup markup)
        {
            var errors = new List<Error>();
            var projectId = container.ProjectExtension.Project.ProjectId;

            // add topic and if added successfully remaining components
            errors.AddRange(await TryAddTopic(container, markup));
            if (errors.Any())
                return errors;

            // add bim snippet
            if (markup.Topic.BimSnippet?.InternalSerializableSnippet != null && !markup.Topic.BimSnippet.isExternal)
            {
                // Passes null as the external data, since there is no server snippet to reset to.
                errors.AddRange(await TryUpdateBimSnippetData(projectId, markup.Topic, null));
            }

            // add document references
            var documentReferenceTasks = new List<Task<IEnumerable<Error>>>();
            foreach (var documentReference in markup.Topic.DocumentReference ?? new TopicDocumentReference[0])
            {
                documentReferenceTasks.Add(TryAddDocumentReference(projectId, markup.Topic, documentReference));
            }
            errors.AddRange((await Task.WhenAll(documentReferenceTasks)).SelectMany(e => e));

            // add viewpoints
            var viewpointTasks = new List<Task<IEnumerable<Error>>>();
            foreach (var viewpoint in markup.Viewpoints ?? new ViewPoint[0])
            {
                viewpointTasks.Add(TryAddViewpoint(projectId, markup, viewpoint));
            }
            // Viewpoints finish before comments start. Each successful viewpoint post redirects
            // the matching comment links to the server's viewpoint guid, so the comments posted
            // next already carry it.
            errors.AddRange((await Task.WhenAll(viewpointTasks)).SelectMany(e => e));

            // add comments
            var commentTasks = new List<Task<IEnumerable<Error>>>();
            foreach (var comment in markup.Comment ?? new Comment[0])
            {
                commentTasks.Add(TryAddComment(projectId, markup, comment));
            }
            errors.AddRange((await Task.WhenAll(commentTasks)).SelectMany(e => e));

            // add headers
            if (markup.Header?.Length > 0)
                errors.AddRange(await TryUpdateHeaders(projectId, markup, markup.Header, null));

            // Headers are put as a whole list with no previous server list, so a reset clears
            // them.
            return errors;
        }

        /// <summary>
        /// Puts the topic first when it differs, then requests the snippet, document references,
        /// comments, viewpoints and files concurrently. Each part is then diffed and written in
        /// turn. A failed get adds its errors and skips only that part.
        /// </summary>
        private async Task<IEnumerable<Entities.Error>> TryUpdateMarkup(MarkupContainer container, Markup markup, Topic_GET externalTopic)
        {
            var errors = new List<Error>();
            var projectId = container.ProjectExtension.Project.ProjectId;
            var topicId = markup.Topic.Guid;

            // determine outdated components
            if (Checks.IsUpdateNeeded(markup.Topic, externalTopic))
                errors.AddRange(await TryUpdateTopic(container, markup.Topic, externalTopic));

            Task<ResponseModel<BinaryFile>> bimsnippetTask = null;
            // The snippet is fetched only for an internal snippet with data, because only that
            // case is compared and put.
            if (markup.Topic.BimSnippet?.InternalSerializableSnippet != null && !markup.Topic.BimSnippet.isExternal)
            {
                bimsnippetTask = GetService.TryGetBimSnippet(projectId, topicId);
            }

            var documentReferencesTask = GetService.TryGetDocumentReferences(projectId, topicId);
            var commentsTask = GetService.TryGetComments(projectId, topicId);
            var viewpointsTask = GetService.TryGetViewpoints(projectId, topicId);
            var headersTask = GetService.TryGetFiles(projectId, topicId);

            // async gets
            if (bimsnippetTask != null)
            {
                var bimSnippetResponse = await bimsnippetTask;
                if (bimSnippetResponse.IsSuccessful)
                {
                    // check for updates on external bimSnippet
                    if (Checks.IsUpdateNeeded(markup.Topic.BimSnippet.InternalSerializableSnippet, bimSnippetResponse.Data.Data))
                        errors.AddRange(await TryUpdateBimSnippetData(projectId, markup.Topic, bimSnippetResponse.Data.Data));
                }
                else
                {
                    errors.AddRange(bimSnippetResponse.Errors);
                }
            }

            var documentReferencesResponse = await documentReferencesTask;
            if (documentReferencesResponse.IsSuccessful)
            {
                // Document references are only updated or added. Remote references without a local
                // match are left on the server.
                TopicDocumentReference[] documentReferences = markup.Topic.DocumentReference ?? new TopicDocumentReference[0];

                // determine document references that need to updated and added
                var documentReferencesToUpdate = documentReferences.Where(docref => documentReferencesResponse.Data.Any(exDocref => docref.Guid == exDocref.Guid && Checks.IsUpdateNeeded(docref, exDocref)));
                var documentReferencesToAdd = documentReferences.Where(docref => !documentReferencesResponse.Data.Any(exDocref => docref.Guid == exDocref.Guid));

                // update and add document references
                var documentReferenceTasks = new List<Task<IEnumerable<Error>>>();
                foreach (var documentReference in documentReferencesToUpdate)
                {
                    documentReferenceTasks.Add(TryUpdateDocumentReference(projectId, topicId, documentReference,
                                                documentReferencesResponse.Data.First(docRef => docRef.Guid == documentReference.Guid)));
                }
                foreach (var documentReference in documentReferencesToAdd)
                {
                    documentReferenceTasks.Add(TryAddDocumentReference(projectId, markup.Topic, documentReference));
                }

                // wait for completion
                errors.AddRange((await Task.WhenAll(documentReferenceTasks)).SelectMany(e => e));
            }
            else
            {
                errors.AddRange(documentReferencesResponse.Errors);
            }

            var viewpointsResponse = await viewpointsTask;
            if (viewpointsResponse.IsSuccessful)
            {
                // Local viewpoints missing on the server are added, and matching ones are checked
                // for change. Remote viewpoints missing locally are deleted.
                List<Viewpoint_GET> externalViewpoints = viewpointsResponse.Data;

                // determine viewpoints to add update and delete
                var viewpointsToAdd = markup.Viewpoints?.Where(v => !externalViewpoints.Any(v2 => v.Guid == v2.Guid)) ?? new ViewPoint[0];
                var viewpointsToUpdate = markup.Viewpoints?.Where(v => externalViewpoints.Any(v2 => v.Guid == v2.Guid)) ?? new ViewPoint[0];
                var viewpointsToDelete = externalViewpoints.Where(v => !(markup.Viewpoints?.Any(v2 => v.Guid == v2.Guid) ?? false)) ?? new Viewpoint_GET[0];

                // perform update tasks
                var viewpointTasks = new List<Task<IEnumerable<Error>>>();

                foreach (var viewpoint in viewpointsToAdd)
                {
                    viewpointTasks.Add(TryAddViewpoint(projectId, markup, viewpoint));
                }

                foreach (var viewpoint in viewpointsToUpdate)
                {
                    // Each update candidate fetches its four parts concurrently, but the
                    // candidates are handled one after another.
                    var viewpointId = viewpoint.Guid;

                    var coloringTask = GetService.TryGetColoring(projectId, topicId, viewpointId);
                    var selectionTask = GetService.TryGetSelection(projectId, topicId, viewpointId);
                    var visibilityTask = GetService.TryGetVisibility(projectId, topicId, viewpointId);
                    var snapshotTask = TryGetSnapshotData(projectId, topicId, viewpointId);

                    var coloringResponse = await coloringTask;
                    var selectionResponse = await selectionTask;
                    var visibilityResponse = await visibilityTask;
                    var snapshotResponse = await snapshotTask;

                    errors.AddRange(coloringResponse.Errors);
                    errors.AddRange(selectionResponse.Errors);
                    errors.AddRange(visibilityResponse.Errors);
                    errors.AddRange(snapshotResponse.Errors);

                    // An update is queued only when all four fetches succeeded and IsUpdateNeeded
                    // reports a difference. Failed fetches add their errors and skip this
                    // viewpoint.
                    if (coloringResponse.IsSuccessful && selectionResponse.IsSuccessful && visibilityResponse.IsSuccessful && snapshotResponse.IsSuccessful && Checks.IsUpdateNeeded(viewpoint, externalViewpoints.First(v => v.Guid == viewpointId), coloringResponse.Data, selectionResponse.Data, visibilityResponse.Data, snapshotResponse.Data, bitmapSerializer))
                        viewpointTasks.Add(TryUpdateViewpoint(projectId, markup, viewpoint, viewpointsResponse.Data.First(v => v.Guid == viewpoint.Guid)));
                }

                foreach (var viewpoint in viewpointsToDelete)
                {
                    viewpointTasks.Add(TryDeleteViewpoint(projectId, markup, viewpoint));
                }

                // wait for completion
                errors.AddRange((await Task.WhenAll(viewpointTasks)).SelectMany(e => e));
            }
            else
            {
                errors.AddRange(viewpointsResponse.Errors);
            }

            var commentsResponse = await commentsTask;
            if (commentsResponse.IsSuccessful)
            {
                Comment[] comments = markup.Comment ?? new Comment[0];

                // If the server returns null data, every local comment counts as new and nothing
                // is deleted. For example, 3 local comments with null remote data means 3 posts.
                var commentsToAdd = comments.Where(c => !commentsResponse.Data?.Any(c2 => c.Guid == c2.Guid) ?? true);
                var commentsToUpdate = comments.Where(c => commentsResponse.Data?.Any(c2 => c.Guid == c2.Guid && Checks.IsUpdateNeeded(c, c2)) ?? false);
                var commentsToDelete = commentsResponse.Data?.Where(c => !comments.Any(c2 => c.Guid == c2.Guid)) ?? new Comment_GET[0];

                var commentTasks = new List<Task<IEnumerable<Error>>>();

                foreach (var comment in commentsToAdd)
                {
                    commentTasks.Add(TryAddComment(projectId, markup, comment));
                }

                foreach (var comment in commentsToUpdate)
                {
                    // First always finds a match, because commentsToUpdate requires a remote
                    // comment with the same guid.
                    commentTasks.Add(TryUpdateComment(projectId, topicId, comment, commentsResponse.Data.First(c => c.Guid == comment.Guid)));
                }

                foreach (var comment in commentsToDelete)
                {
                    commentTasks.Add(TryDeleteComment(projectId, markup, comment));
                }

                // wait for all tasks to complete
                errors.AddRange((await Task.WhenAll(commentTasks)).SelectMany(e => e));
            }
            else
            {
                errors.AddRange(commentsResponse.Errors);
            }

            var headersResponse = await headersTask;
            if (headersResponse.IsSuccessful)
            {
                // Headers are compared and put as one list, not file by file.
                if (Checks.IsUpdateNeeded(markup.Header, headersResponse.Data))
                    errors.AddRange(await TryUpdateHeaders(projectId, markup, markup.Header, headersResponse.Data));
            }
            else
            {
                errors.AddRange(headersResponse.Errors);

            }

            return errors;
        }
        #endregion

        #region entity specific add/update methods

        /// <summary>
        /// On success, the server's values and guid are copied onto the local topic. On an error
        /// that demands a reset, the whole markup is removed from the container, and the errors are
        /// still returned.
        /// </summary>
        private async Task<IEnumerable<Error>> TryAddTopic(MarkupContainer container, Markup markup)
        {
            var errors = new List<Error>();
            var projectId = container.ProjectExtension.Project.ProjectId;

            var topicPost = Conversions.CreateTopicPost(markup.Topic);

            var postResponse = await PostService.TryPostTopic(projectId, topicPost);
            if (postResponse.IsSuccessful)
                UpdateTopicInformation(container, markup.Topic, postResponse.Data);
            else
            {
                errors.AddRange(postResponse.Errors);

                // delete on resetting errors (to be decided by user of manager)
                if (postResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                {
                    container.Remove(markup);
                }
            }

            return errors;
        }

        /// <summary>
        /// Puts the local topic under its current guid. On a reset error, the local topic is
        /// overwritten from topicGet, the copy read before this put.
        /// </summary>
        private async Task<IEnumerable<Error>> TryUpdateTopic(MarkupContainer container, Topic topic, Topic_GET topicGet)
        {
            var errors = new List<Error>();
            var projectId = container.ProjectExtension.Project.ProjectId;

            var topicPut = Conversions.CreateTopicPut(topic);

            var putResponse = await PutService.TryPutTopic(projectId, topic.Guid, topicPut);
            if (putResponse.IsSuccessful)
                UpdateTopicInformation(container, topic, putResponse.Data);
            else
            {
                errors.AddRange(putResponse.Errors);

                // reset with remote data on resetting errors (to be decided by user of manager)
                if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                {
                    Conversions.ParseTopic(topic, topicGet);
                }
            }

            return errors;
        }

        /// <summary>
        /// Deletes the remote topic. On an error that demands a reset, the full markup is loaded
        /// again from the server and added back to the container, together with any errors from
        /// that reload.
        /// </summary>
        private async Task<IEnumerable<Error>> TryDeleteTopic(MarkupContainer container, Topic_GET topic)
        {
            var errors = new List<Error>();
            var projectId = container.ProjectExtension.Project.ProjectId;

            var deleteResponse = await DeleteService.TryDeleteTopic(projectId, topic.Guid);
            errors.AddRange(deleteResponse.Errors);
            if (deleteResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                // restores the local markup on resetting errors
                var markupResponse = await TryLoadMarkup(projectId, topic);
                container.Add(markupResponse.Data);
                errors.AddRange(markupResponse.Errors);
            }

            return errors;
        }

        /// <summary>
        /// Posts a new comment under the markup's current topic guid. On success, the server's guid
        /// and dates are copied onto the local comment.
        /// </summary>
        private async Task<IEnumerable<Error>> TryAddComment(string projectId, Markup markup, Comment comment)
        {
            var errors = new List<Error>();
            var topicId = markup.Topic.Guid;

            var commentPost = Conversions.CreateCommentPost(comment);

            var postResponse = await PostService.TryPostComment(projectId, topicId, commentPost);
            if (postResponse.IsSuccessful)
                UpdateCommentInformation(comment, postResponse.Data);
            else
            {
                errors.AddRange(postResponse.Errors);

                // delete local comment if unauthorized due to data override management
                if (postResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                {
                    // Comments of one markup are posted concurrently, and replacing the array is a
                    // read-modify-write, so the lock keeps two removals from overwriting each
                    // other.
                    lock (markup)
                    {
                        var newComments = markup.Comment.Except(new Comment[] { comment }).ToArray();
                        // An empty result is stored as null, matching how loaded markups hold no
                        // comments.
                        markup.Comment = newComments.Any() ? newComments : null;
                    }
                }
            }

            return errors;
        }

        private async Task<IEnumerable<Error>> TryUpdateComment(string projectId, string topicId, Comment comment, Comment_GET commentGet)
        {
            var errors = new List<Error>();
            var commentId = comment.Guid;

            // The reply-to guid comes from the server's copy, so a put never changes which comment
            // this one replies to.
            var commentPut = Conversions.CreateCommentPut(comment, commentGet.Reply_to_comment_guid);

            var putResponse = await PutService.TryPutComment(projectId, topicId, commentId, commentPut);
            if (putResponse.IsSuccessful)
            {
                UpdateCommentInformation(comment, putResponse.Data);
            }
            else
            {
                errors.AddRange(putResponse.Errors);

                // override with remote data if unauthorized due to data override management
                if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                {
                    Conversions.ParseComment(comment, commentGet);
                }
            }

            return errors;
        }

        /// <summary>
        /// On an error that demands a reset, the server's comment is converted and appended to the
        /// local list under the same lock that comment posts use.
        /// </summary>
        private async Task<IEnumerable<Error>> TryDeleteComment(string projectId, Markup markup, Comment_GET comment)
        {
            var errors = new List<Error>();
            var topicId = markup.Topic.Guid;

            var deleteResponse = await DeleteService.TryDeleteComment(projectId, topicId, comment.Guid);
            errors.AddRange(deleteResponse.Errors);
            if (deleteResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                lock (markup)
                    markup.Comment = new List<Comment>(markup.Comment ?? new Comment[0]) { Conversions.LoadComment(comment) }.ToArray();
            }

            return errors;
        }

        /// <summary>
        /// Reads every bitmap first, and stops before posting or deleting anything if any bitmap
        /// cannot be read. deleteReplaced is given only by TryUpdateViewpoint. On success, the
        /// guids are redirected through UpdateViewpointInformation. On an error that demands a
        /// reset, the viewpoint is removed from the markup.
        /// </summary>
        private async Task<IEnumerable<Error>> TryAddViewpoint(string projectId, Markup markup, ViewPoint viewpoint, Func<Task<IEnumerable<Error>>> deleteReplaced = null)
        {
            var errors = new List<Error>();
            var topicId = markup.Topic.Guid;

            // get bitmap images as binary and skip adding if images couldnt be read
            var bitmapTasks = new List<Task<ResponseModel<byte[]>>>();

            foreach (var bitmap in viewpoint.VisualizationInfo?.Bitmap ?? new VisualizationInfoBitmap[0])
            {
                bitmapTasks.Add(GetBitmapData(projectId, topicId, viewpoint.Guid, bitmap));
            }

            // WhenAll keeps the order of the bitmaps, so response i belongs to bitmap i.
            var bitmapResponses = await Task.WhenAll(bitmapTasks);
            var bitmapErrors = bitmapResponses.SelectMany(r => r.Errors);
            if (bitmapErrors.Any())
            {
                errors.AddRange(bitmapErrors);
                return errors;
            }

            var bitmaps = new Dictionary<String, byte[]>();
            // Dictionary.Add requires each bitmap Reference within one viewpoint to be distinct.
            for (int i = 0; i < viewpoint.VisualizationInfo?.Bitmap?.Length; i++)
                bitmaps.Add(viewpoint.VisualizationInfo.Bitmap[i].Reference, bitmapResponses[i].Data);

            // a replaced viewpoint is deleted only once its bitmaps are read, as they may be read from it
            if (deleteReplaced != null)
            {
                // Materialized once, so the delete runs a single time even though the errors are
                // checked and then copied.
                var deleteErrors = (await deleteReplaced()).ToList();
                if (deleteErrors.Any())
                {
                    errors.AddRange(deleteErrors);
                    return errors;
                }
            }

            var viewpointPost = Conversions.CreateViewpointPost(viewpoint, bitmaps, bitmapSerializer);

            var postResponse = await PostService.TryPostViewpoint(projectId, topicId, viewpointPost);
            if (postResponse.IsSuccessful)
            {
                UpdateViewpointInformation(markup, viewpoint, postResponse.Data);
            }
            else
            {
                errors.AddRange(postResponse.Errors);
                if (postResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                {
                    var newViewpoints = markup.Viewpoints.Except(new ViewPoint[] { viewpoint }).ToArray();
                    markup.Viewpoints = newViewpoints.Any() ? newViewpoints : null;
                }
            }

            return errors;
        }

        /// <summary>
        /// Unwraps the snapshot response into its bytes, so the result can be passed directly to
        /// Checks.IsUpdateNeeded.
        /// </summary>
        private async Task<ResponseModel<byte[]>> TryGetSnapshotData(string projectId, string topicId, string viewpointId)
        {
            var ret = new ResponseModel<byte[]>();

            var snapshotResponse = await GetService.TryGetSnapshot(projectId, topicId, viewpointId);
            if (snapshotResponse.IsSuccessful)
            {
                ret.Data = snapshotResponse.Data.Data;
            }
            else
            {
                ret.Errors.AddRange(snapshotResponse.Errors);
            }

            return ret;
        }

        /// <summary>
        /// Resolves a bitmap reference in three ways. An absolute file URI is read from disk, and
        /// any IO exception is passed on to the caller. An absolute http or https URI is fetched by
        /// its path and query through the selected server, so its host is not used. Any other
        /// absolute scheme throws ArgumentException. A value that is not an absolute URI is treated
        /// as a server bitmap id.
        /// </summary>
        private async Task<ResponseModel<byte[]>> GetBitmapData(string projectId, string topicId, string viewpointId, VisualizationInfoBitmap bitmap)
        {
            var ret = new ResponseModel<byte[]>();

            Uri bitmapUri;
            if (Uri.TryCreate(bitmap.Reference, UriKind.Absolute, out bitmapUri))
            {
                if (bitmapUri.IsFile)
                {
                    ret.Data = File.ReadAllBytes(bitmapUri.LocalPath);

                    return ret;
                }
                else if (bitmapUri.Scheme == Uri.UriSchemeHttp || bitmapUri.Scheme == Uri.UriSchemeHttps)
                {
                    var binaryResponse = await GetService.TryGetBinaryFile(bitmapUri.PathAndQuery);
                    if (binaryResponse.IsSuccessful)
                    {
                        ret.Data = binaryResponse.Data.Data;
                    }
                    else
                    {
                        ret.Errors.AddRange(binaryResponse.Errors);
                    }

                    return ret;
                }
                else
                {
                    throw new ArgumentException("bitmap reference uri was not in an valid format");
                }
            }
            else
            {
                var bitmapResponse = await GetService.TryGetBitmap(projectId, topicId, viewpointId, bitmap.Reference);
                if (bitmapResponse.IsSuccessful)
                {
                    ret.Data = bitmapResponse.Data.Data;
                }
                else
                {
                    ret.Errors.AddRange(bitmapResponse.Errors);
                }

                return ret;
            }
        }

        /// <summary>
        /// A viewpoint is never put. It is replaced by posting the local version and deleting the
        /// old one, and only when both permissions are granted. The delete is passed as a callback,
        /// so it runs after the bitmaps are read and before the post. If either permission is
        /// denied, a NotImplemented error is returned.
        /// </summary>
        private async Task<IEnumerable<Error>> TryUpdateViewpoint(string projectId, Markup markup, ViewPoint viewpoint, Viewpoint_GET viewpointGet)
        {
            var errors = new List<Error>();
            var topicId = markup.Topic.Guid;

            // Both permission checks run concurrently. If either check fails, the errors of both
            // are returned.
            var deleteAllowedTask = AuthorizationService.TryDeleteViewpointAllowed(projectId, topicId, viewpoint.Guid);
            var postAllowedTask = AuthorizationService.TryPostViewpointAllowed(projectId, topicId);

            // wait for completion
            var deleteAllowedResponse = await deleteAllowedTask;
            var postAllowedResponse = await postAllowedTask;

            if (deleteAllowedResponse.IsSuccessful && postAllowedResponse.IsSuccessful)
            {
                if (deleteAllowedResponse.Data && postAllowedResponse.Data)
                {
                    errors.AddRange(await TryAddViewpoint(projectId, markup, viewpoint, () => TryDeleteViewpoint(projectId, markup, viewpointGet)));
                }
                else
                {
                    errors.Add(new Error() { Message = "viewpoints are currently immutable", StatusCode = HttpStatusCode.NotImplemented });
                }
            }
            else
            {
                errors.AddRange(deleteAllowedResponse.Errors);
                errors.AddRange(postAllowedResponse.Errors);
            }

            return errors;
        }
        /// <summary>
        /// Checks the delete permission again, even when called from TryUpdateViewpoint. On an
        /// error that demands a reset, the viewpoint is loaded again from the server and appended
        /// to the markup.
        /// </summary>
        private async Task<IEnumerable<Error>> TryDeleteViewpoint(string projectId, Markup markup, Viewpoint_GET viewpoint)
        {
            var errors = new List<Entities.Error>();
            var topicId = markup.Topic.Guid;
            var viewpointId = viewpoint.Guid;

            var deleteAllowedResponse = await AuthorizationService.TryDeleteViewpointAllowed(projectId, topicId, viewpointId);
            if (deleteAllowedResponse.IsSuccessful)
            {
                if (deleteAllowedResponse.Data)
                {
                    var deleteResponse = await DeleteService.TryDeleteViewpoint(projectId, topicId, viewpointId);
                    errors.AddRange(deleteResponse.Errors);
                    if (deleteResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
                    {
                        var viewpointResponse = await TryLoadViewpoint(projectId, topicId, viewpoint);
                        if (viewpointResponse.Data != null)
                        {
                            markup.Viewpoints = new List<ViewPoint>(markup.Viewpoints ?? new ViewPoint[0]) { viewpointResponse.Data }.ToArray();
                        }
                        errors.AddRange(viewpointResponse.Errors);
                    }
                }
                else
                {
                    // This error carries only a message, and its StatusCode is left at the
                    // default.
                    errors.Add(new Entities.Error() { Message = "Der Nutzer ist nicht berechtigt viewpoints zu löschen" });
                }
            }
            else
            {
                errors.AddRange(deleteAllowedResponse.Errors);
            }

            return errors;
        }

        /// <summary>
        /// Puts the complete header list, and a null list becomes an empty one. On an error that
        /// demands a reset, the local headers revert to filesGet, or to null when filesGet is null
        /// or empty, as it is when adding.
        /// </summary>
        private async Task<IEnumerable<Error>> TryUpdateHeaders(string projectId, Markup markup, HeaderFile[] headers, List<File_GET> filesGet)
        {
            var errors = new List<Error>();
            var topicId = markup.Topic.Guid;

            var filesPut = (headers ?? new HeaderFile[0]).Select(Conversions.CreateFilePut).ToList();

            var putResponse = await PutService.TryPutFiles(projectId, topicId, filesPut);
            errors.AddRange(putResponse.Errors);

            // reset and or on project defining decline no matter what
            if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                markup.Header = (filesGet?.Any() ?? false) ? filesGet.ConvertAll(Conversions.LoadHeader).ToArray() : null;
            }

            return errors;
        }

        /// <summary>
        /// Puts the complete related-topic list under the topic's current guid. On an error that
        /// demands a reset, the list reverts to the server's entries, or to null when there are
        /// none.
        /// </summary>
        private async Task<IEnumerable<Entities.Error>> TryUpdateRelatedTopics(string projectId, Topic topic, List<Related_topic_GET> relatedTopicsGet)
        {
            var errors = new List<Error>();
            var topicId = topic.Guid;

            var relatedTopicsPut = (topic.RelatedTopic ?? new TopicRelatedTopic[0]).Select(Conversions.CreateRelatedTopicPut).ToList();

            var putResponse = await PutService.TryPutRelatedTopics(projectId, topicId, relatedTopicsPut);
            errors.AddRange(putResponse.Errors);

            // reset or on project defining decline no matter what
            if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                topic.RelatedTopic = (relatedTopicsGet?.Any() ?? false) ? relatedTopicsGet.ConvertAll(Conversions.LoadRelatedTopic).ToArray() : null;
            }

            return errors;
        }

        /// <summary>
        /// Requires internal snippet data and throws ArgumentException without it. On an error that
        /// demands a reset, the snippet is parsed again from externalSnippetData, which is null
        /// when called from TryAddMarkup.
        /// </summary>
        private async Task<IEnumerable<Error>> TryUpdateBimSnippetData(string projectId, Topic topic, byte[] externalSnippetData)
        {
            if (topic.BimSnippet.InternalSerializableSnippet == null)
                throw new ArgumentException(nameof(topic));

            var errors = new List<Entities.Error>();
            var topicId = topic.Guid;

            var putResponse = await PutService.TryPutBimSnippet(projectId, topicId, topic.BimSnippet.InternalSerializableSnippet);
            errors.AddRange(putResponse.Errors);

            // data on resetting errors (to be decided by user)
            if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                Conversions.ParseBimSnippetData(topic.BimSnippet, externalSnippetData, snippetTypeMap);
            }

            return errors;
        }

        private async Task<IEnumerable<Error>> TryAddDocumentReference(string projectId, Topic topic, TopicDocumentReference documentReference)
        {
            var errors = new List<Entities.Error>();
            var topicId = topic.Guid;

            var documentReferencePost = Conversions.CreateDocumentReferencePost(documentReference);

            var postResponse = await PostService.TryPostDocumentReference(projectId, topicId, documentReferencePost);
            errors.AddRange(postResponse.Errors);

            // delete on resetting errors (to be decided by user if needed)
            if (postResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                // Removes this reference and stores null when none are left. A topic without
                // references is left as it is.
                var newDocumentReferences = topic.DocumentReference?.Except(new TopicDocumentReference[] { documentReference }).ToArray();
                topic.DocumentReference = (newDocumentReferences?.Any() ?? false) ? newDocumentReferences : null;
            }
            return errors;
        }

        private async Task<IEnumerable<Error>> TryUpdateDocumentReference(string projectId, string topicId, TopicDocumentReference documentReference, Document_reference_GET documentReferenceGet)
        {
            var errors = new List<Entities.Error>();

            // Sent under the local reference's guid. On an error that demands a reset, the fields
            // are reset from documentReferenceGet.
            var documentReferencePut = Conversions.CreateDocumentReferencePut(documentReference);

            var putResponse = await PutService.TryPutDocumentReference(projectId, topicId, documentReference.Guid, documentReferencePut);
            errors.AddRange(putResponse.Errors);

            // reset with remote data on resetting errors (to be decided by user if needed)
            if (putResponse.Errors.Any(error => error.ErrorStatusDemandsReset()))
            {
                Conversions.ParseDocumentReference(documentReference, documentReferenceGet);
            }

            return errors;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Checks the connection before authentication, so an unconnected manager always reports
        /// the connection error. The public async callers surface the exception through their
        /// returned task.
        /// </summary>
        private void CheckConnectionAndAuthentication()
        {
            if (!HasConnection)
                throw new InvalidOperationException("user is not connected to server");

            if (!HasAuthentication)
                throw new InvalidOperationException("user is not authenticated");
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Passes on only the three flag names this class exposes, raised from this manager. Other
        /// connector property changes are ignored.
        /// </summary>
        private void OnSelectedConnectorChanged(Object sender, ComponentModel.PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "HasAuthentication":
                    RaisePropertyChanged("HasAuthentication");
                    break;
                case "HasConnection":
                    RaisePropertyChanged("HasConnection");
                    break;
                case "IsAuthenticationCancelable":
                    RaisePropertyChanged("IsAuthenticationCancelable");
                    break;
            }
        }
        #endregion

        #region visualization
        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Raised on whatever thread changed the property, including connector events.
            PropertyChanged?.Invoke(this, new ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region member variables
        /// <summary>
        /// Backing field for SelectedConnector, which is the only place that writes it and keeps
        /// the event subscription.
        /// </summary>
        private BCFAPIConnector selectedConnector_;
        /// <summary>
        /// Set only in the constructor. It is passed to new containers and to the viewpoint
        /// conversions and comparisons.
        /// </summary>
        private IBitmapSerializer bitmapSerializer;
        /// <summary>
        /// Set only in the constructor. It is used when topics are loaded and when BIM snippet data
        /// is parsed again after a reset.
        /// </summary>
        private Dictionary<string, Type> snippetTypeMap;
        #endregion

    }
}
