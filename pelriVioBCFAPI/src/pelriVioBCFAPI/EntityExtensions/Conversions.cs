/*
 * Converts between the library's BCF entity objects (Topic, Comment, ViewPoint, HeaderFile and
 * their parts) and the REST wire types whose names end in _GET, _POST and _PUT. The Load* methods
 * build new entities from GET responses. They hand field copying to the Parse* extension methods
 * and to small helpers for points, directions and components. The Create* methods go the other way
 * and build request bodies from entities. Where an entity pairs a value with a Specified flag, the
 * wire side uses a nullable field: null becomes a default value with the flag false, and a false
 * flag is sent as null.
 */
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.File;
using pelriVio.BCF.Entities.Collaboration.RelatedTopic;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Direction = pelriVio.BCF.Direction;

namespace pelriVio.BCF.EntityExtensions
{
    /// <summary>
    /// Stateless helper class: every method reads only its arguments and writes only the object it
    /// creates or receives, so the methods can be called in any order.
    /// </summary>
    internal static class Conversions
    {
        /// <summary>
        /// Parses with the invariant culture and RoundtripKind. A trailing Z gives a Utc DateTime,
        /// an explicit offset gives a Local DateTime converted to this machine's time, and text
        /// with neither stays Unspecified. Null throws ArgumentNullException, and malformed text
        /// throws FormatException from DateTime.Parse.
        /// </summary>
        public static DateTime ParseISO8601DateTime(string dateTime)
        {
            if (dateTime == null) throw new ArgumentNullException(nameof(dateTime));

            return DateTime.Parse(dateTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// Overwrites each mapped field of topic from topicGet. Creation_date is required, so a
        /// null value throws from ParseISO8601DateTime. Due date, modified date and Index are
        /// optional and become a default value with their Specified flag false.
        /// </summary>
        public static void ParseTopic(this Topic topic, Topic_GET topicGet)
        {
            topic.AssignedTo = topicGet.Assigned_to;
            topic.CreationAuthor = topicGet.Creation_author;
            topic.CreationDate = ParseISO8601DateTime(topicGet.Creation_date);
            topic.Description = topicGet.Description;
            // Worked case: an absent Due_date leaves DueDate at DateTime.MinValue with
            // DueDateSpecified false, and CreateTopicPost and CreateTopicPut then send Due_date as
            // null.
            topic.DueDate = topicGet.Due_date != null ? ParseISO8601DateTime(topicGet.Due_date) : default;
            topic.DueDateSpecified = topicGet.Due_date != null;
            topic.Guid = topicGet.Guid;
            topic.Index = topicGet.Index ?? default;
            topic.IndexSpecified = topicGet.Index.HasValue;
            // Copies the lists into new arrays; a null list stays null rather than becoming an
            // empty array.
            topic.Labels = topicGet.Labels?.ToArray();
            topic.ModifiedAuthor = topicGet.Modified_author;
            topic.ModifiedDate = topicGet.Modified_date != null ? ParseISO8601DateTime(topicGet.Modified_date) : default;
            topic.ModifiedDateSpecified = topicGet.Modified_date != null;
            topic.Priority = topicGet.Priority;
            topic.ReferenceLink = topicGet.Reference_links?.ToArray();
            topic.Stage = topicGet.Stage;
            topic.Title = topicGet.Title;
            topic.TopicStatus = topicGet.Topic_status;
            topic.TopicType = topicGet.Topic_type;
            // Only the snippet's descriptive fields are copied here. LoadTopic fills
            // InternalSerializableSnippet afterwards, and only for internal snippets. The else
            // branch clears any snippet left on a topic object that is being reused.
            if (topicGet.Bim_snippet != null)
            {
                topic.BimSnippet = new BimSnippet
                {
                    isExternal = topicGet.Bim_snippet.Is_external,
                    Reference = topicGet.Bim_snippet.Reference,
                    ReferenceSchema = topicGet.Bim_snippet.Reference_schema,
                    SnippetType = topicGet.Bim_snippet.Snippet_type
                };
            }
            else
            {
                topic.BimSnippet = null;
            }
        }

        /// <summary>
        /// Url takes precedence, so a reference that has both Url and Document_guid is treated as
        /// external and the guid is ignored. When both are null, isExternal and ReferencedDocument
        /// keep their current values; on the new object from LoadDocumentReference these are the
        /// defaults.
        /// </summary>
        public static void ParseDocumentReference(this TopicDocumentReference documentReference, Document_reference_GET documentReferenceGet)
        {
            documentReference.Description = documentReferenceGet.Description;
            documentReference.Guid = documentReferenceGet.Guid;
            if (documentReferenceGet.Url != null)
            {
                documentReference.isExternal = true;
                documentReference.ReferencedDocument = documentReferenceGet.Url;
            }
            else if (documentReferenceGet.Document_guid != null)
            {
                documentReference.isExternal = false;
                documentReference.ReferencedDocument = documentReferenceGet.Document_guid;
            }
        }

        /// <summary>
        /// Only the guid of the related topic is carried over.
        /// </summary>
        public static void ParseRelatedTopic(this TopicRelatedTopic relatedTopic, Related_topic_GET relatedTopicGet)
        {
            relatedTopic.Guid = relatedTopicGet.Related_topic_guid;
        }

        /// <summary>
        /// Takes the binary serialized bimsnippet data and deserializes it based on the type information.
        /// </summary>
        /// <param name="snippetTypeMap">For each snippet type (string value of <see cref="BimSnippet.SnippetType"/> there must be a concrete <see cref="Type"/> assigned. <para> 
        /// This is required to correctly deserialize the deserialized snippet data in <see cref="BimSnippet.InternalSerializableSnippet"/></param>
        public static void ParseBimSnippetData(this BimSnippet snippet, byte[] bimSnippetData, Dictionary<string,Type> snippetTypeMap = null)
        {
            // Deserialization is tried only when data, a map and a map entry for SnippetType all
            // exist. In every other case the raw bytes are stored, so InternalSerializableSnippet
            // holds either a typed object or the original byte array (possibly null), and code
            // reading it can meet either form.
            if(bimSnippetData != null && snippetTypeMap != null && snippetTypeMap.TryGetValue(snippet.SnippetType, out var type))
            {
                // Decodes the bytes as UTF-8 JSON and matches property names to the mapped type
                // without regard to case. Any exception here, such as a JsonException for bad
                // JSON, falls back to storing the raw bytes instead of failing the topic load.
                try
                {
                    var jsonValue = System.Text.Encoding.UTF8.GetString(bimSnippetData);
                    snippet.InternalSerializableSnippet = System.Text.Json.JsonSerializer.Deserialize(jsonValue, type, new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                }
                catch (Exception)
                {
                    snippet.InternalSerializableSnippet = bimSnippetData;
                }
            }
            else
            {
                snippet.InternalSerializableSnippet = bimSnippetData;
            }
        }

        /// <summary>
        /// Date is required and throws on null, while the modified date follows the usual optional
        /// pattern.
        /// </summary>
        public static void ParseComment(this Comment comment, Comment_GET commentGet)
        {
            comment.Author = commentGet.Author;
            comment.Comment1 = commentGet.Comment;
            comment.Date = ParseISO8601DateTime(commentGet.Date);
            comment.Guid = commentGet.Guid;
            comment.ModifiedAuthor = commentGet.Modified_author;
            comment.ModifiedDate = commentGet.Modified_date != null ? ParseISO8601DateTime(commentGet.Modified_date) : default;
            comment.ModifiedDateSpecified = commentGet.Modified_date != null;
            // Viewpoint is always a new CommentViewpoint, even when Viewpoint_guid is null. It is
            // therefore never null after this call, and CreateCommentPost and CreateCommentPut
            // send its guid back unchanged.
            comment.Viewpoint = new CommentViewpoint
            {
                Guid = commentGet.Viewpoint_guid
            };
        }


        public static void ParseHeader(this HeaderFile header, File_GET fileGet)
        {
            // Date is optional, so null becomes a default value with DateSpecified false, which
            // CreateFilePut turns back into null.
            header.Date = fileGet.Date != null ? ParseISO8601DateTime(fileGet.Date) : default;
            header.DateSpecified = fileGet.Date != null;
            header.Filename = fileGet.File_name;
            header.IfcProject = fileGet.Ifc_project;
            header.IfcSpatialStructureElement = fileGet.Ifc_spatial_structure_element;
            header.isExternal = true; //as this extension is only used by the api this will be always true
            header.Reference = fileGet.Reference;
        }


        /// <summary>
        /// Null documentReferences or relatedTopics give null arrays, not empty ones.
        /// </summary>
        public static Topic LoadTopic(Topic_GET topic, List<Document_reference_GET> documentReferences, List<Related_topic_GET> relatedTopics, byte[] bimSnippet, Dictionary<string,Type> snippetTypeMap = null)
        {
            Topic topicRes = new Topic();
            topicRes.ParseTopic(topic);
            topicRes.DocumentReference = documentReferences?.ConvertAll(LoadDocumentReference).ToArray();
            topicRes.RelatedTopic = relatedTopics?.ConvertAll(LoadRelatedTopic).ToArray();
            // A missing snippet makes the left side null, which is not equal to false, so the
            // branch is skipped. External snippets are also skipped, leaving
            // InternalSerializableSnippet unset and bimSnippet unused.
            if (topicRes.BimSnippet?.isExternal == false)
            {
                topicRes.BimSnippet.ParseBimSnippetData(bimSnippet, snippetTypeMap);
            }
            return topicRes;
        }

        /// <summary>
        /// Creates a fresh entity before parsing, so the branches that ParseDocumentReference skips
        /// leave defaults and not stale values. It also serves as the ConvertAll converter in
        /// LoadTopic.
        /// </summary>
        public static TopicDocumentReference LoadDocumentReference(Document_reference_GET documentReference)
        {
            TopicDocumentReference documentReferenceRes = new TopicDocumentReference();
            documentReferenceRes.ParseDocumentReference(documentReference);
            return documentReferenceRes;
        }

        /// <summary>
        /// Fresh TopicRelatedTopic holding only the guid, and the converter that LoadTopic passes
        /// to ConvertAll.
        /// </summary>
        public static TopicRelatedTopic LoadRelatedTopic(Related_topic_GET relatedTopic)
        {
            TopicRelatedTopic relatedTopicRes = new TopicRelatedTopic();
            relatedTopicRes.ParseRelatedTopic(relatedTopic);
            return relatedTopicRes;
        }

        /// <summary>
        /// Fresh Comment filled by ParseComment, which throws when the comment has no Date.
        /// </summary>
        public static Comment LoadComment(Comment_GET comment)
        {
            Comment commentRes = new Comment();
            commentRes.ParseComment(comment);
            return commentRes;
        }

        /// <summary>
        /// Snapshot and Viewpoint start as null, and VisualizationInfo is built from the four GET
        /// parts.
        /// </summary>
        public static ViewPoint LoadViewpoint(Viewpoint_GET viewpoint, Coloring_GET coloring, Selection_GET selection, Visibility_GET visibility, byte[] snapshotData, IBitmapSerializer serializer = null)
        {
            ViewPoint viewpointRes = new ViewPoint
            {
                Guid = viewpoint.Guid,
                Index = viewpoint.Index ?? default,
                IndexSpecified = viewpoint.Index.HasValue,
                Snapshot = null,
                Viewpoint = null,
                VisualizationInfo = LoadVisualizationInfo(viewpoint, coloring, selection, visibility),
            };

            // Snapshot bytes are used only when the GET viewpoint names a snapshot. Otherwise
            // SnapshotImage and SnapshotImageCompressedSizeBytes stay at their defaults, whatever
            // snapshotData holds.
            if (viewpoint.Snapshot != null)
            {
                // With a serializer, SnapshotImage holds whatever ReadBitmap returns; without one
                // it holds the raw bytes, possibly null. CreateSnapshot accepts both forms on the
                // way back.
                if (serializer != null && snapshotData != null)
                {
                    var stream = new MemoryStream(snapshotData);
                    viewpointRes.SnapshotImage = serializer.ReadBitmap(stream);
                }
                else
                {
                    viewpointRes.SnapshotImage = snapshotData;
                }

                // Records the length of the encoded bytes, not the decoded image: 2048 bytes of
                // data give 2048, and null data gives 0.
                viewpointRes.SnapshotImageCompressedSizeBytes = snapshotData?.Length ?? 0;
            }
            return viewpointRes;
        }

        /// <summary>
        /// Guid is left null. Null lists give null arrays, and a null bitmap height becomes 0.
        /// </summary>
        public static VisualizationInfo LoadVisualizationInfo(Viewpoint_GET viewpoint, Coloring_GET coloring, Selection_GET selection, Visibility_GET visibility)
        {
            // Any bitmap type other than Jpg becomes PNG.
            VisualizationInfo visInfo = new VisualizationInfo()
            {
                Guid = null,

                Bitmap = viewpoint.Bitmaps?.ConvertAll((bitmap) => new VisualizationInfoBitmap
                {
                    Bitmap = (bitmap.Bitmap_type == Bitmap_GETBitmap_type.Jpg) ? BitmapFormat.JPG : BitmapFormat.PNG,
                    Height = bitmap.Height ?? default,
                    Location = LoadPoint(bitmap.Location),
                    Normal = LoadDirection(bitmap.Normal),
                    Reference = bitmap.Guid,
                    Up = LoadDirection(bitmap.Up),
                }).ToArray(),
                ClippingPlanes = viewpoint.Clipping_planes?.ConvertAll(plane => new ClippingPlane
                {
                    Direction = LoadDirection(plane.Direction),
                    Location = LoadPoint(plane.Location),
                }).ToArray(),
                Components = LoadComponents(coloring, selection, visibility),
                Lines = viewpoint.Lines?.ConvertAll(line => new Line
                {
                    EndPoint = LoadPoint(line.End_point),
                    StartPoint = LoadPoint(line.Start_point)
                }).ToArray(),
            };
            // The two cameras are handled on their own. Both are set when the GET viewpoint has
            // both, and neither when it has none. A null scale becomes 0.
            if(viewpoint.Orthogonal_camera != null)
                visInfo.OrthogonalCamera = new OrthogonalCamera{
                        CameraDirection = LoadDirection(viewpoint.Orthogonal_camera.Camera_direction),
                        CameraUpVector = LoadDirection(viewpoint.Orthogonal_camera.Camera_up_vector),
                        CameraViewPoint = LoadPoint(viewpoint.Orthogonal_camera.Camera_view_point),
                        ViewToWorldScale = viewpoint.Orthogonal_camera.View_to_world_scale ?? default
                    };
            // A null field of view becomes 0, and CreatePerspectiveCamera will later send it as 0.
            if(viewpoint.Perspective_camera != null)
                visInfo.PerspectiveCamera = new PerspectiveCamera{
                        CameraDirection = LoadDirection(viewpoint.Perspective_camera.Camera_direction),
                        CameraUpVector = LoadDirection(viewpoint.Perspective_camera.Camera_up_vector),
                        CameraViewPoint = LoadPoint(viewpoint.Perspective_camera.Camera_view_point),
                        FieldOfView = viewpoint.Perspective_camera.Field_of_view ?? default
                    };
            return visInfo;
        }

        /// <summary>
        /// Always returns a non-null Components, even when all three inputs are null; in that case
        /// every member is null.
        /// </summary>
        public static Components LoadComponents(Coloring_GET coloring, Selection_GET selection, Visibility_GET visibility)
        {
            var components = new Components();
            // Coloring is null when either the coloring part or its list is missing. Each color's
            // Component array is null when that color lists no components.
            components.Coloring = coloring?.Coloring != null ? coloring.Coloring.ConvertAll(color => new ComponentColoringColor
            {
                Color = color.Color,
                Component = color.Components?.ConvertAll(LoadComponent).ToArray()
            }).ToArray() : null;
            components.Selection = selection?.Selection?.ConvertAll(LoadComponent).ToArray();
            // The view setup hints are read from inside the visibility part but stored on
            // Components itself. CreateVisibility puts them back under Visibility, so on output
            // they are sent only while Components.Visibility is set.
            components.ViewSetupHints = visibility?.Visibility?.View_setup_hints != null ? new ViewSetupHints
            {
                OpeningsVisible = visibility.Visibility.View_setup_hints.Openings_visible ?? default,
                OpeningsVisibleSpecified = visibility.Visibility.View_setup_hints.Openings_visible.HasValue,
                SpaceBoundariesVisible = visibility.Visibility.View_setup_hints.Space_boundaries_visible ?? default,
                SpaceBoundariesVisibleSpecified = visibility.Visibility.View_setup_hints.Space_boundaries_visible.HasValue,
                SpacesVisible = visibility.Visibility.View_setup_hints.Spaces_visible ?? default,
                SpacesVisibleSpecified = visibility.Visibility.View_setup_hints.Spaces_visible.HasValue,
            } : null;
            // A ComponentVisibility is created only when the visibility section exists. A null
            // Default_visibility becomes false with DefaultVisibilitySpecified false.
            if (visibility?.Visibility != null)
            {
                components.Visibility = new ComponentVisibility
                {
                    DefaultVisibility = visibility.Visibility.Default_visibility ?? default,
                    DefaultVisibilitySpecified = visibility.Visibility.Default_visibility.HasValue,
                    Exceptions = visibility.Visibility.Exceptions?.ConvertAll(LoadComponent).ToArray(),
                };
            }
            return components;
        }

        /// <summary>
        /// Copies the three identifier fields unchanged and does no null check of its own, so
        /// component must not be null.
        /// </summary>
        public static Component LoadComponent(pelriVio.BCF.Entities.Collaboration.Viewpoint.Component component)
        {
            return new Component
            {
                AuthoringToolId = component.Authoring_tool_id,
                IfcGuid = component.Ifc_guid,
                OriginatingSystem = component.Originating_system,
            };
        }

        /// <summary>
        /// Null stays null, and each missing coordinate becomes 0: X=1 with Y and Z null gives (1,
        /// 0, 0).
        /// </summary>
        public static pelriVio.BCF.Direction LoadDirection(Entities.Collaboration.Viewpoint.Direction direction)
        {
            if (direction == null) return null;

            return new pelriVio.BCF.Direction
            {
                X = direction.X ?? default,
                Y = direction.Y ?? default,
                Z = direction.Z ?? default
            };
        }

        /// <summary>
        /// Same zero-filling as LoadDirection, for points of cameras and lines.
        /// </summary>
        public static Point LoadPoint(Entities.Collaboration.Viewpoint.Point point)
        {
            if (point == null) return null;

            return new Point
            {
                X = point.X ?? default,
                Y = point.Y ?? default,
                Z = point.Z ?? default
            };
        }

        /// <summary>
        /// Overload for the Location wire type, used for bitmap and clipping plane locations; it
        /// maps values the same way as the Point overload.
        /// </summary>
        public static Point LoadPoint(Entities.Collaboration.Viewpoint.Location location)
        {
            if (location == null) return null;

            return new Point
            {
                X = location.X ?? default,
                Y = location.Y ?? default,
                Z= location.Z ?? default
            };
        }

        /// <summary>
        /// Fresh HeaderFile filled by ParseHeader, which always marks it external.
        /// </summary>
        public static HeaderFile LoadHeader(File_GET header)
        {
            HeaderFile headerRes = new HeaderFile();
            headerRes.ParseHeader(header);
            return headerRes;
        }

        /// <summary>
        /// Creation and modification fields and Guid are not sent. Index is null unless
        /// IndexSpecified is true.
        /// </summary>
        public static Topic_POST CreateTopicPost(Topic topic)
        {
            return new Topic_POST
            {
                Assigned_to = topic.AssignedTo,
                Bim_snippet = CreateBimSnippet(topic.BimSnippet),
                Description = topic.Description,
                Due_date = topic.DueDateSpecified ? topic.DueDate.ToLocalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK", System.Globalization.CultureInfo.InvariantCulture) : null,
                Index = topic.IndexSpecified ? topic.Index : null,
                Labels = topic.Labels?.ToList(),
                Priority = topic.Priority,
                Reference_links = topic.ReferenceLink?.ToList(),
                Stage = topic.Stage,
                Title = topic.Title,
                Topic_status = topic.TopicStatus,
                Topic_type = topic.TopicType
            };
        }
        /// <summary>
        /// Same mapping as CreateTopicPost, field for field, so a change to one usually belongs in
        /// both.
        /// </summary>
        public static Topic_PUT CreateTopicPut(Topic topic)
        {
            return new Topic_PUT
            {
                Assigned_to = topic.AssignedTo,
                Bim_snippet = CreateBimSnippet(topic.BimSnippet),
                Description = topic.Description,
                Due_date = topic.DueDateSpecified ? topic.DueDate.ToLocalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK", System.Globalization.CultureInfo.InvariantCulture) : null,
                Index = topic.IndexSpecified ? topic.Index : null,
                Labels = topic.Labels?.ToList(),
                Priority = topic.Priority,
                Reference_links = topic.ReferenceLink?.ToList(),
                Stage = topic.Stage,
                Title = topic.Title,
                Topic_status = topic.TopicStatus,
                Topic_type = topic.TopicType
            };
        }

        /// <summary>
        /// Null in gives null out. InternalSerializableSnippet is not part of the request body.
        /// </summary>
        public static Bim_snippet CreateBimSnippet(BimSnippet snippet) {
            if (snippet == null) return null;
            return new Bim_snippet
            {
                Is_external = snippet.isExternal,
                Reference = snippet.Reference,
                Reference_schema = snippet.ReferenceSchema,
                Snippet_type = snippet.SnippetType
            };
        }

        /// <summary>
        /// Carries only the related topic's guid.
        /// </summary>
        public static Related_topic_PUT CreateRelatedTopicPut(TopicRelatedTopic relatedTopic)
        {
            return new Related_topic_PUT
            {
                Related_topic_guid = relatedTopic.Guid
            };
        }

        /// <summary>
        /// Exactly one of Document_guid and Url is filled, chosen by isExternal, which mirrors how
        /// ParseDocumentReference chose the flag.
        /// </summary>
        public static Document_reference_POST CreateDocumentReferencePost(TopicDocumentReference documentReference)
        {
            return new Document_reference_POST
            {
                Description = documentReference.Description,
                Document_guid = !documentReference.isExternal ? documentReference.ReferencedDocument : null,
                Url = documentReference.isExternal ? documentReference.ReferencedDocument : null,
            };
        }

        /// <summary>
        /// Same choice as CreateDocumentReferencePost, and it also sends Guid so the existing
        /// reference can be identified.
        /// </summary>
        public static Document_reference_PUT CreateDocumentReferencePut(TopicDocumentReference documentReference)
        {
            return new Document_reference_PUT
            {
                Description = documentReference.Description,
                Document_guid = !documentReference.isExternal ? documentReference.ReferencedDocument : null,
                Url = documentReference.isExternal ? documentReference.ReferencedDocument : null,
                Guid = documentReference.Guid
            };
        }

        /// <summary>
        /// Reply_to_comment_guid is always null, and author and dates are not sent. A comment
        /// without a Viewpoint sends a null viewpoint guid.
        /// </summary>
        public static Comment_POST CreateCommentPost(Comment comment)
        {
            return new Comment_POST
            {
                Comment = comment.Comment1,
                Reply_to_comment_guid = null,
                Viewpoint_guid = comment.Viewpoint?.Guid
            };
        }

        /// <summary>
        /// reply_guid is passed through as given; null leaves the comment without a reply target.
        /// </summary>
        public static Comment_PUT CreateCommentPut(Comment comment, string? reply_guid)
        {
            return new Comment_PUT
            {
                Comment = comment.Comment1,
                Reply_to_comment_guid = reply_guid,
                Viewpoint_guid = comment.Viewpoint?.Guid

            };
        }

        /// <summary>
        /// Each bitmap's Reference must be a key in bitmaps, or the indexer throws
        /// KeyNotFoundException while the list is built. A null VisualizationInfo gives null lists,
        /// cameras and components, and Index is null unless IndexSpecified is true.
        /// </summary>
        public static Viewpoint_POST CreateViewpointPost(ViewPoint viewpoint, Dictionary<string, byte[]> bitmaps, IBitmapSerializer bitmapSerializer = null)
        {
            return new Viewpoint_POST
            {
                Bitmaps = viewpoint.VisualizationInfo?.Bitmap?.Select(bitmap => CreateBitmapPost(bitmap, bitmaps[bitmap.Reference])).ToList(),
                Clipping_planes = viewpoint.VisualizationInfo?.ClippingPlanes?.Select(CreateClippingPlane).ToList(),
                Components = CreateComponents(viewpoint.VisualizationInfo?.Components),
                Index = viewpoint.IndexSpecified ? viewpoint.Index : null,
                Lines = viewpoint.VisualizationInfo?.Lines?.Select(CreateLine).ToList(),
                Orthogonal_camera = CreateOrthogonalCamera(viewpoint.VisualizationInfo?.OrthogonalCamera),
                Perspective_camera = CreatePerspectiveCamera(viewpoint.VisualizationInfo?.PerspectiveCamera),
                Snapshot = CreateSnapshot(viewpoint, bitmapSerializer)
            };
        }

        /// <summary>
        /// Has three outcomes: raw bytes are sent as they are, another object is encoded through
        /// bitmapSerializer, and without image or serializer no snapshot is sent.
        /// </summary>
        public static Snapshot_POST CreateSnapshot(ViewPoint viewpoint, IBitmapSerializer bitmapSerializer = null)
        {
            if (viewpoint.SnapshotImage == null) return null;
            byte[] image;
            // A byte array bypasses the serializer even when one is given, so raw bytes stored by
            // LoadViewpoint go back unchanged.
            if (viewpoint.SnapshotImage is byte[]) image = viewpoint.SnapshotImage as byte[];
            else if (bitmapSerializer != null)
            {
                // The serializer writes into a memory stream, and its full contents become the
                // snapshot data.
                using var ms = new MemoryStream();
                bitmapSerializer.WriteBitmap(viewpoint.SnapshotImage, ms);
                image = ms.ToArray();
            }
            else return null;

            // Snapshot_type is null when GetImageType recognises neither format.
            return new Snapshot_POST
            {
                Snapshot_data = image,
                Snapshot_type = GetImageType(image)
            };
        }

        /// <summary>
        /// Detects the format from the bytes alone. PNG needs more than eight bytes with the first
        /// eight equal to a fixed signature. JPG needs more than four bytes with fixed values in
        /// the first two and last two positions. Anything else, and null, gives null.
        /// </summary>
        private static Snapshot_POSTSnapshot_type? GetImageType(byte[] image)
        {
            if (image == null) return null;
            if (image.Length > 8 && image[0] == 137 && image[1] == 80 && image[2] == 78 && image[3] == 71 && image[4] == 13 && image[5] == 10 && image[6] == 26 && image[7] == 10)
            {
                return Snapshot_POSTSnapshot_type.Png;
            }
            else if (image.Length > 4 && image[0] == 255 && image[1] == 216 &&
            image[image.Length - 2] == 255 && image[image.Length - 1] == 217)
            {
                return Snapshot_POSTSnapshot_type.Jpg;
            }
            return null;
        }

        /// <summary>
        /// Null in gives null out. FieldOfView is copied as is, so a value that
        /// LoadVisualizationInfo defaulted to 0 is sent as 0.
        /// </summary>
        public static Perspective_camera CreatePerspectiveCamera(PerspectiveCamera perspectiveCamera)
        {
            if (perspectiveCamera == null) return null;
            return new Perspective_camera
            {
                Camera_direction = CreateDirection(perspectiveCamera.CameraDirection),
                Camera_up_vector = CreateDirection(perspectiveCamera.CameraUpVector),
                Camera_view_point = CreatePoint(perspectiveCamera.CameraViewPoint),
                Field_of_view = perspectiveCamera.FieldOfView
            };
        }
        /// <summary>
        /// Null in gives null out, and ViewToWorldScale is copied as is, including a defaulted 0.
        /// </summary>
        public static Orthogonal_camera CreateOrthogonalCamera(OrthogonalCamera orthogonalCamera)
        {
            if (orthogonalCamera == null) return null;
            return new Orthogonal_camera
            {
                Camera_direction = CreateDirection(orthogonalCamera.CameraDirection),
                Camera_up_vector = CreateDirection(orthogonalCamera.CameraUpVector),
                Camera_view_point = CreatePoint(orthogonalCamera.CameraViewPoint),
                View_to_world_scale = orthogonalCamera.ViewToWorldScale
            };
        }

        /// <summary>
        /// Both endpoints go through CreatePoint, so a missing endpoint is sent as null. The line
        /// itself must not be null.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Line CreateLine(Line line)
        {
            return new Entities.Collaboration.Viewpoint.Line
            {
                End_point = CreatePoint(line.EndPoint),
                Start_point = CreatePoint(line.StartPoint)
            };
        }

        /// <summary>
        /// Builds the Point wire type, used for cameras and lines, while CreateLocation serves
        /// clipping planes and bitmaps.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Point CreatePoint(Point point)
        {
            if (point == null) return null;
            return new Entities.Collaboration.Viewpoint.Point
            {
                X = point.X,
                Y = point.Y,
                Z = point.Z
            };
        }

        /// <summary>
        /// Same coordinates as CreatePoint but in the Location wire type, which clipping planes and
        /// bitmaps require.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Location CreateLocation(Point point)
        {
            if (point == null) return null;
            return new Entities.Collaboration.Viewpoint.Location
            {
                X = point.X,
                Y = point.Y,
                Z = point.Z
            };
        }

        /// <summary>
        /// Direction here is the alias for pelriVio.BCF.Direction, declared with the using
        /// directives. Null in gives null out.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Direction CreateDirection(Direction direction)
        {
            if (direction == null) return null;
            return new Entities.Collaboration.Viewpoint.Direction
            {
                X = direction.X,
                Y = direction.Y,
                Z = direction.Z
            };
        }

        /// <summary>
        /// Null in gives null out. Null lists on the entity stay null on the wire.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Components CreateComponents(Components components)
        {
            if (components == null) return null;
            var Components = new Entities.Collaboration.Viewpoint.Components();
            Components.Coloring = components.Coloring?.Select(CreateColoring).ToList();
            Components.Selection = components.Selection?.Select(CreateComponent).ToList();
            // Receives the whole Components, because the view setup hints live beside Visibility
            // there but inside it on the wire.
            Components.Visibility = CreateVisibility(components);
            return Components;
        }

        /// <summary>
        /// Returns null when there is no Visibility, even if ViewSetupHints is set.
        /// Default_visibility is null unless its Specified flag is true.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Visibility CreateVisibility(Components components)
        {
            var visibility = components.Visibility;
            if (visibility == null) return null;
            return new Entities.Collaboration.Viewpoint.Visibility
            {
                Default_visibility = visibility.DefaultVisibilitySpecified ? visibility.DefaultVisibility : null,
                Exceptions = visibility.Exceptions?.Select(CreateComponent).ToList(),
                View_setup_hints = CreateViewSetupHints(components.ViewSetupHints)
            };
        }

        /// <summary>
        /// Each flag is sent only when its Specified companion is true, and null otherwise, which
        /// mirrors LoadComponents.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.View_setup_hints CreateViewSetupHints(ViewSetupHints viewSetupHints)
        {
            if (viewSetupHints == null) return null;
            
            return new Entities.Collaboration.Viewpoint.View_setup_hints
            {
                Openings_visible = viewSetupHints.OpeningsVisibleSpecified ? viewSetupHints.OpeningsVisible : null,
                Spaces_visible = viewSetupHints.SpacesVisibleSpecified ? viewSetupHints.SpacesVisible : null,
                Space_boundaries_visible = viewSetupHints.SpaceBoundariesVisibleSpecified ? viewSetupHints.SpaceBoundariesVisible : null,
            };
        }

        /// <summary>
        /// Components is null when the color lists no components. The color value is copied
        /// unchanged.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Coloring CreateColoring(ComponentColoringColor componentColoring)
        {
            var coloring = new Entities.Collaboration.Viewpoint.Coloring();
            coloring.Color = componentColoring.Color;
            coloring.Components = componentColoring.Component?.Select(CreateComponent).ToList();
            return coloring;
        }

        /// <summary>
        /// Copies the three identifier fields unchanged, the reverse of LoadComponent.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Component CreateComponent(Component component)
        {
            return new Entities.Collaboration.Viewpoint.Component
            {
                Authoring_tool_id = component.AuthoringToolId,
                Ifc_guid = component.IfcGuid,
                Originating_system = component.OriginatingSystem,
            };
        }

        /// <summary>
        /// Uses CreateLocation, not CreatePoint, because the wire clipping plane takes a Location.
        /// </summary>
        public static Entities.Collaboration.Viewpoint.Clipping_plane CreateClippingPlane(ClippingPlane plane)
        {
            return new Entities.Collaboration.Viewpoint.Clipping_plane
            {
                Direction = CreateDirection(plane.Direction),
                Location = CreateLocation(plane.Location)
            };
        }

        /// <summary>
        /// bitmapData comes from the caller's dictionary, looked up by Reference. Any format other
        /// than JPG is sent as Png.
        /// </summary>
        public static Bitmap_POST CreateBitmapPost(VisualizationInfoBitmap bitmap, byte[] bitmapData)
        {
            return new Bitmap_POST
            {
                Bitmap_data = bitmapData,
                Bitmap_type = bitmap.Bitmap == BitmapFormat.JPG ? Bitmap_POSTBitmap_type.Jpg : Bitmap_POSTBitmap_type.Png,
                Up = CreateDirection(bitmap.Up),
                Height = bitmap.Height,
                Location = CreateLocation(bitmap.Location),
                Normal = CreateDirection(bitmap.Normal)
            };
        }

        /// <summary>
        /// Date uses the same local-time format as the topic due date and is null unless
        /// DateSpecified is true. isExternal is not sent.
        /// </summary>
        public static File_PUT CreateFilePut(HeaderFile header)
        {
            return new File_PUT
            {
                Date = header.DateSpecified ? header.Date.ToLocalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK", System.Globalization.CultureInfo.InvariantCulture) : null,
                File_name = header.Filename,
                Ifc_project = header.IfcProject,
                Ifc_spatial_structure_element = header.IfcSpatialStructureElement,
                Reference = header.Reference
            };
        }
    }
}
