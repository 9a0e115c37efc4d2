/*
 * decides, for each kind of BCF entity, whether a local object and its server-side _GET
 * counterpart differ enough that an update is needed. the public IsUpdateNeeded overloads compare
 * flat fields directly and hand nested viewpoint data to the private IsDifferent overloads, which
 * recurse down to points and directions. collections are treated as unordered: null counts as
 * empty, the sizes must match, and then each local item must find some external item that matches
 * it in every compared field. the object overload and the snapshot comparison fall back to
 * IsEqual, a reflection-based deep comparison.
 */
using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Collaboration.Comment;
using pelriVio.BCF.Entities.Collaboration.DocumentReference;
using pelriVio.BCF.Entities.Collaboration.File;
using pelriVio.BCF.Entities.Collaboration.RelatedTopic;
using pelriVio.BCF.Entities.Collaboration.Topic;
using pelriVio.BCF.Entities.Collaboration.Viewpoint;
using pelriVio.BCF.Entities.Project;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace pelriVio.BCF.EntityExtensions;

/// <summary>
///     this class deals with the decision points
///     that occour when deciding wether something should be updated or not
/// </summary>
internal static class Checks
{
    /// <summary>
    /// a project only needs an update when its name differs; a null argument on either side throws
    /// ArgumentNullException.
    /// </summary>
    public static bool IsUpdateNeeded(Project project, Project_GET externalProject)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (externalProject == null) throw new ArgumentNullException(nameof(externalProject));

        return project.Name != externalProject.Name;
    }

    /// <summary>
    /// a markup is compared with the server topic only by modification date, so an unchanged date
    /// means no update even if other topic fields differ; both must share a guid or an
    /// ArgumentException is thrown.
    /// </summary>
    public static bool IsUpdateNeeded(Markup markup, Topic_GET externalTopic)
    {
        if (markup == null) throw new ArgumentNullException(nameof(markup));
        if (externalTopic == null) throw new ArgumentNullException(nameof(externalTopic));
        if (markup.Topic.Guid != externalTopic.Guid)
            throw new ArgumentException("the topics checked need to share a guid");

        // when both dates exist, the server's ISO 8601 string is parsed and compared; otherwise an
        // update is needed only if exactly one side has a date, e.g. ModifiedDateSpecified false
        // and Modified_date null gives false != false, so no update.
        return markup.Topic.ModifiedDateSpecified && externalTopic.Modified_date != null
            ? markup.Topic.ModifiedDate != Conversions.ParseISO8601DateTime(externalTopic.Modified_date)
            : markup.Topic.ModifiedDateSpecified != (externalTopic.Modified_date != null);
    }

    /// <summary>
    /// compares the topic field by field with the server topic of the same guid; the result is true
    /// as soon as any compared field differs.
    /// </summary>
    public static bool IsUpdateNeeded(Topic topic, Topic_GET externalTopic)
    {
        if (topic == null) throw new ArgumentNullException(nameof(topic));
        if (externalTopic == null) throw new ArgumentNullException(nameof(externalTopic));
        if (topic.Guid != externalTopic.Guid)
            throw new ArgumentException("the topics checked need to share a guid");

        // bim snippet members are compared through ?., so two missing snippets match. labels and
        // reference links need equal counts (a null list and an empty list differ, since null !=
        // 0), and each local entry must occur somewhere in the external list, so order is ignored.
        // the due date follows the same rule as the modified date above, and an unspecified local
        // index matches only a null external index.
        return !(topic.AssignedTo == externalTopic.Assigned_to &&
                 topic.BimSnippet?.isExternal == externalTopic.Bim_snippet?.Is_external &&
                 topic.BimSnippet?.Reference == externalTopic.Bim_snippet?.Reference &&
                 topic.BimSnippet?.ReferenceSchema == externalTopic.Bim_snippet?.Reference_schema &&
                 topic.BimSnippet?.SnippetType == externalTopic.Bim_snippet?.Snippet_type &&
                 topic.Description == externalTopic.Description &&
                 (topic.DueDateSpecified && externalTopic.Due_date != null
                     ? topic.DueDate == Conversions.ParseISO8601DateTime(externalTopic.Due_date)
                     : topic.DueDateSpecified == (externalTopic.Due_date != null)) &&
                 (topic.IndexSpecified ? topic.Index == externalTopic.Index : externalTopic.Index == null) &&
                 topic.Labels?.Length == externalTopic.Labels?.Count &&
                 (topic.Labels == null || !topic.Labels.Any(label =>
                     externalTopic.Labels.All(exLabel => label != exLabel))) &&
                 topic.Priority == externalTopic.Priority &&
                 topic.ReferenceLink?.Length == externalTopic.Reference_links?.Count &&
                 (topic.ReferenceLink == null || !topic.ReferenceLink.Any(link =>
                     externalTopic.Reference_links.All(exLink => link != exLink))) &&
                 topic.Stage == externalTopic.Stage &&
                 topic.Title == externalTopic.Title &&
                 topic.TopicStatus == externalTopic.Topic_status &&
                 topic.TopicType == externalTopic.Topic_type);
    }

    /// <summary>
    /// catch-all overload for snippet objects of any type: an update is needed unless IsEqual finds
    /// both deeply equal.
    /// </summary>
    public static bool IsUpdateNeeded(object snippet, object externalSnippet)
    {
        return !IsEqual(snippet, externalSnippet);
    }

    public static bool IsUpdateNeeded(TopicDocumentReference documentReference,
        Document_reference_GET externalDocumentReference)
    {
        if (documentReference == null) throw new ArgumentNullException(nameof(documentReference));
        if (externalDocumentReference == null) throw new ArgumentNullException(nameof(externalDocumentReference));

        // a reference counts as external when the server sends a Url; ReferencedDocument is then
        // compared with that Url, or with Document_guid when no Url is sent, and guid and
        // description must match as well.
        return !(documentReference.Guid == externalDocumentReference.Guid &&
                 documentReference.isExternal == (externalDocumentReference.Url != null) &&
                 documentReference.ReferencedDocument ==
                 (externalDocumentReference.Url ?? externalDocumentReference.Document_guid) &&
                 documentReference.Description == externalDocumentReference.Description);
    }

    public static bool IsUpdateNeeded(TopicRelatedTopic[] relatedTopics,
        List<Related_topic_GET> externalRelatedTopics)
    {
        // null lists are replaced by empty ones so that a missing list and an empty list compare
        // as equal.
        if (relatedTopics == null) relatedTopics = new TopicRelatedTopic[0];
        if (externalRelatedTopics == null) externalRelatedTopics = new List<Related_topic_GET>();

        if (relatedTopics.Length != externalRelatedTopics.Count) return true;

        // with equal counts it is enough to look for a local guid absent from the external list;
        // e.g. local {A, B} and external {B, A} need no update, while local {A, B} and external
        // {A, C} do because B is not found.
        return relatedTopics.Any(relatedTopic =>
            externalRelatedTopics.All(externalRelatedTopic =>
                relatedTopic.Guid != externalRelatedTopic.Related_topic_guid));
    }

    public static bool IsUpdateNeeded(Comment comment, Comment_GET externalComment)
    {
        if (comment == null) throw new ArgumentNullException(nameof(comment));
        if (externalComment == null) throw new ArgumentNullException(nameof(externalComment));
        if (comment.Guid != externalComment.Guid)
            throw new ArgumentException("the comments checked need to share a guid");

        // only the comment text and the linked viewpoint guid are compared; a comment without a
        // viewpoint matches only a null Viewpoint_guid.
        return comment.Comment1 != externalComment.Comment ||
               comment.Viewpoint?.Guid != externalComment.Viewpoint_guid;
    }

    /// <summary>
    /// the server form of a viewpoint arrives split into the viewpoint itself, its coloring,
    /// selection and visibility components and the raw snapshot bytes. externalColoring,
    /// externalSelection and externalVisibility are dereferenced without a null check, so callers
    /// must pass them; snapshotSerializer may be null.
    /// </summary>
    public static bool IsUpdateNeeded(ViewPoint viewpoint,
        Viewpoint_GET externalViewpoint,
        Coloring_GET externalColoring,
        Selection_GET externalSelection,
        Visibility_GET externalVisibility,
        byte[] externalSnapshotData,
        IBitmapSerializer snapshotSerializer)
    {
        if (viewpoint == null) throw new ArgumentNullException(nameof(viewpoint));
        if (externalViewpoint == null) throw new ArgumentNullException(nameof(externalViewpoint));
        if (viewpoint.Guid != externalViewpoint.Guid)
            throw new ArgumentException("the viewpoints checked need to share a guid");

        // the local view setup hints live under Components while the server sends them inside the
        // visibility component, so both sources are paired here; the chain stops at the first
        // difference.
        var isUpdateNeeded = !(viewpoint.Index == externalViewpoint.Index &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Bitmap, externalViewpoint.Bitmaps) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.ClippingPlanes, externalViewpoint.Clipping_planes) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Components?.Coloring, externalColoring.Coloring) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Components?.Selection, externalSelection.Selection) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Components?.Visibility, externalVisibility.Visibility) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Components?.ViewSetupHints,
                     externalVisibility.Visibility?.View_setup_hints) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.Lines, externalViewpoint.Lines) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.OrthogonalCamera, externalViewpoint.Orthogonal_camera) &&
                 !IsDifferent(viewpoint.VisualizationInfo?.PerspectiveCamera, externalViewpoint.Perspective_camera));

        // the snapshot is only looked at when everything else matches, so the image work is
        // skipped once any other difference already decides the result.
        if (!isUpdateNeeded)
        {
            if (externalSnapshotData == null || viewpoint.SnapshotImage == null)
            {
                // if either image is missing, an update is needed only when exactly one of them
                // exists.
                isUpdateNeeded = externalSnapshotData != null || viewpoint.SnapshotImage != null;
            }
            else if (snapshotSerializer == null)
            {
                // without a serializer the stored image is compared with the raw bytes through
                // IsEqual, which returns false whenever the two are not of the same runtime type.
                isUpdateNeeded = !IsEqual(viewpoint.SnapshotImage, externalSnapshotData);
            }
            else
            {
                // SnapshotImageCompressedSizeBytes only sets the initial capacity; the streams
                // grow past it when more is written.
                using var imgStream1 = new MemoryStream((int)viewpoint.SnapshotImageCompressedSizeBytes);
                using var imgStream2 = new MemoryStream((int)viewpoint.SnapshotImageCompressedSizeBytes);
                using var externalStream = new MemoryStream(externalSnapshotData);
                // write both images through the same serializer so that their bytes are comparable
                snapshotSerializer.WriteBitmap(viewpoint.SnapshotImage, imgStream1);
                snapshotSerializer.WriteBitmap(snapshotSerializer.ReadBitmap(externalStream), imgStream2);
                // IsEqual on two byte arrays checks the length and then each byte, so any
                // difference in the encoded output means an update.
                isUpdateNeeded = !IsEqual(imgStream1.ToArray(), imgStream2.ToArray());
            }
        }

        return isUpdateNeeded;
    }

    public static bool IsUpdateNeeded(HeaderFile[] headers, List<File_GET> externalHeaders)
    {
        if (headers == null) headers = new HeaderFile[0];
        if (externalHeaders == null) externalHeaders = new List<File_GET>();

        if (headers.Length != externalHeaders.Count) return true;

        // headers compare as an unordered set: with equal counts, an update is needed when any
        // local header has no external header matching it in date, file name, IFC project, spatial
        // structure element and reference, where dates use the same parse-or-presence rule as
        // topics.
        return headers.Any(header => externalHeaders.All(externalHeader =>
            (header.DateSpecified && externalHeader.Date != null
                ? header.Date != Conversions.ParseISO8601DateTime(externalHeader.Date)
                : header.DateSpecified != (externalHeader.Date != null)) ||
            header.Filename != externalHeader.File_name ||
            header.IfcProject != externalHeader.Ifc_project ||
            header.IfcSpatialStructureElement != externalHeader.Ifc_spatial_structure_element ||
            header.Reference != externalHeader.Reference));
    }

    private static bool IsDifferent(VisualizationInfoBitmap[] bitmaps1, List<Bitmap_GET> bitmaps2)
    {
        if (bitmaps1 == null) bitmaps1 = new VisualizationInfoBitmap[0];
        if (bitmaps2 == null) bitmaps2 = new List<Bitmap_GET>();

        if (bitmaps1.Length != bitmaps2.Count) return true;

        // server bitmap types are mapped first, Jpg to BitmapFormat.JPG and every other type to
        // PNG; the local Reference is compared with the server Guid, and location, normal and up
        // go through the nested IsDifferent overloads.
        return bitmaps1.Any(bitmap1 => bitmaps2.All(bitmap2 =>
            bitmap1.Bitmap != (bitmap2.Bitmap_type == Bitmap_GETBitmap_type.Jpg
                ? BitmapFormat.JPG
                : BitmapFormat.PNG)
            || bitmap1.Height != bitmap2.Height ||
            IsDifferent(bitmap1.Location, bitmap2.Location) || IsDifferent(bitmap1.Normal, bitmap2.Normal) ||
            bitmap1.Reference != bitmap2.Guid ||
            IsDifferent(bitmap1.Up, bitmap2.Up)));
    }

    private static bool IsDifferent(ClippingPlane[] clippingPlanes1, List<Clipping_plane> clippingPlanes2)
    {
        if (clippingPlanes1 == null) clippingPlanes1 = new ClippingPlane[0];
        if (clippingPlanes2 == null) clippingPlanes2 = new List<Clipping_plane>();

        if (clippingPlanes1.Length != clippingPlanes2.Count) return true;

        // a clipping plane matches when both its direction and location match; planes are paired
        // without regard to order.
        return clippingPlanes1.Any(clippingPlane1 => clippingPlanes2.All(clippingPlane2 =>
            IsDifferent(clippingPlane1.Direction, clippingPlane2.Direction) ||
            IsDifferent(clippingPlane1.Location, clippingPlane2.Location)));
    }

    private static bool IsDifferent(ComponentColoringColor[] coloring1, List<Coloring> coloring2)
    {
        if (coloring1 == null) coloring1 = new ComponentColoringColor[0];
        if (coloring2 == null) coloring2 = new List<Coloring>();

        if (coloring1.Length != coloring2.Count) return true;

        // a colour entry matches when its colour value and its whole component list match, the
        // list being compared by the component overload, again ignoring order.
        return coloring1.Any(color1 => coloring2.All(color2 =>
            color1.Color != color2.Color || IsDifferent(color1.Component, color2.Components)));
    }

    private static bool IsDifferent(Component[] components1,
        List<Entities.Collaboration.Viewpoint.Component> components2)
    {
        if (components1 == null) components1 = new Component[0];
        if (components2 == null) components2 = new List<Entities.Collaboration.Viewpoint.Component>();

        if (components1.Length != components2.Count) return true;

        // components match on authoring tool id, IFC guid and originating system, all three
        // compared with !=.
        return components1.Any(component1 => components2.All(component2 =>
            component1.AuthoringToolId != component2.Authoring_tool_id ||
            component1.IfcGuid != component2.Ifc_guid ||
            component1.OriginatingSystem != component2.Originating_system));
    }

    /// <summary>
    /// visibility matches when the default visibility flag and the list of exception components
    /// both match.
    /// </summary>
    private static bool IsDifferent(ComponentVisibility visibility1, Visibility visibility2)
    {
        // the XOR is reached only when at least one side is null, so it is true exactly when one
        // side is null and the other is not; two nulls count as equal. every single-object
        // overload below opens with this guard.
        if (visibility1 == null || visibility2 == null)
            return visibility1 != null ^ visibility2 != null;
        return visibility1.DefaultVisibility != visibility2.Default_visibility ||
               IsDifferent(visibility1.Exceptions, visibility2.Exceptions);
    }

    private static bool IsDifferent(ViewSetupHints viewSetupHints1, View_setup_hints viewSetupHints2)
    {
        if (viewSetupHints1 == null || viewSetupHints2 == null)
            return viewSetupHints1 != null ^ viewSetupHints2 != null;
        // all three view setup flags must match for the hints to be equal.
        return viewSetupHints1.OpeningsVisible != viewSetupHints2.Openings_visible ||
               viewSetupHints1.SpaceBoundariesVisible != viewSetupHints2.Space_boundaries_visible ||
               viewSetupHints1.SpacesVisible != viewSetupHints2.Spaces_visible;
    }

    private static bool IsDifferent(Line[] lines1, List<Entities.Collaboration.Viewpoint.Line> lines2)
    {
        if (lines1 == null) lines1 = new Line[0];
        if (lines2 == null) lines2 = new List<Entities.Collaboration.Viewpoint.Line>();

        if (lines1.Length != lines2.Count) return true;

        // start is compared with start and end with end, so a line with swapped end points counts
        // as different unless both points are the same.
        return lines1.Any(line1 => lines2.All(line2 =>
            IsDifferent(line1.EndPoint, line2.End_point) || IsDifferent(line1.StartPoint, line2.Start_point)));
    }

    private static bool IsDifferent(OrthogonalCamera orthogonalCamera1, Orthogonal_camera orthogonalCamera2)
    {
        if (orthogonalCamera1 == null || orthogonalCamera2 == null)
            return orthogonalCamera1 != null ^ orthogonalCamera2 != null;
        // orthogonal cameras match when direction, up vector, view point and view-to-world scale
        // are all equal; values are compared exactly, with no tolerance.
        return IsDifferent(orthogonalCamera1.CameraDirection, orthogonalCamera2.Camera_direction) ||
               IsDifferent(orthogonalCamera1.CameraUpVector, orthogonalCamera2.Camera_up_vector) ||
               IsDifferent(orthogonalCamera1.CameraViewPoint, orthogonalCamera2.Camera_view_point) ||
               orthogonalCamera1.ViewToWorldScale != orthogonalCamera2.View_to_world_scale;
    }

    private static bool IsDifferent(PerspectiveCamera perspectiveCamera1, Perspective_camera perspectiveCamera2)
    {
        if (perspectiveCamera1 == null || perspectiveCamera2 == null)
            return perspectiveCamera1 != null ^ perspectiveCamera2 != null;
        // perspective cameras compare the same three vectors plus the field of view, again
        // exactly.
        return IsDifferent(perspectiveCamera1.CameraDirection, perspectiveCamera2.Camera_direction) ||
               IsDifferent(perspectiveCamera1.CameraUpVector, perspectiveCamera2.Camera_up_vector) ||
               IsDifferent(perspectiveCamera1.CameraViewPoint, perspectiveCamera2.Camera_view_point) ||
               perspectiveCamera1.FieldOfView != perspectiveCamera2.Field_of_view;
    }

    /// <summary>
    /// a point matches only when X, Y and Z are all equal, with no tolerance.
    /// </summary>
    private static bool IsDifferent(Point point1, Entities.Collaboration.Viewpoint.Point point2)
    {
        if (point1 == null || point2 == null)
            return point1 != null ^ point2 != null;
        return point1.X != point2.X || point1.Y != point2.Y || point1.Z != point2.Z;
    }

    /// <summary>
    /// the same coordinate check, for a local Point against a server Location.
    /// </summary>
    private static bool IsDifferent(Point location1, Location location2)
    {
        if (location1 == null || location2 == null)
            return location1 != null ^ location2 != null;
        return location1.X != location2.X || location1.Y != location2.Y || location1.Z != location2.Z;
    }

    private static bool IsDifferent(Direction direction1, Entities.Collaboration.Viewpoint.Direction direction2)
    {
        if (direction1 == null || direction2 == null)
            return direction1 != null ^ direction2 != null;
        return direction1.X != direction2.X || direction1.Y != direction2.Y || direction1.Z != direction2.Z;
    }

    /// <summary>
    /// deep equality used by the object overload and the snapshot check: null equals only null, and
    /// objects of different runtime types are never equal.
    /// </summary>
    private static bool IsEqual(object obj1, object obj2)
    {
        if (obj1 == null || obj2 == null)
        {
            return obj1 == null && obj2 == null;
        }
        else
        {
            var type1 = obj1.GetType();
            var type2 = obj2.GetType();
            if (type1 != type2) return false;

            // value types and types that override Equals(object) use their own Equals, so for
            // example strings compare by content; types that keep object's Equals fall through to
            // the structural comparison below.
            if (type1.IsValueType || !type1.GetMethod(nameof(Equals), new Type[] { typeof(object) }).DeclaringType.Equals(typeof(object)))
            {
                return obj1.Equals(obj2);
            }
            else
            {
                if (type1.IsArray)
                {
                    var array1 = obj1 as Array;
                    var array2 = obj2 as Array;
                    // arrays are compared element by element with recursion; e.g. two int[] {1,
                    // 2}: same type, array branch, both length 2, each int is a value type so
                    // Equals is used, result true.
                    if (array1.Length != array2.Length) return false;
                    for (int i = 0; i < array1.Length; i++)
                    {
                        if (!IsEqual(array1.GetValue(i), array2.GetValue(i))) return false;
                    }
                }
                else
                {
                    // any other reference type is equal when every public field and then every
                    // public property is recursively equal; non-public members are not compared.
                    foreach (var field in type1.GetFields())
                    {
                        if (!IsEqual(field.GetValue(obj1), field.GetValue(obj2))) return false;
                    }

                    foreach (var prop in type1.GetProperties())
                    {
                        if (!IsEqual(prop.GetValue(obj1), prop.GetValue(obj2))) return false;
                    }
                }

                return true;
            }
        }
    }
}
