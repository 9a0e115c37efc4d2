using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// A BCF viewpoint entry
    /// </summary>
    /// <remarks>
    /// Indexing is proposed to be integer and unique within project.
    /// Index is proposed to be incremented by rule within user-defined views.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Viewpoint_GET
    {
        public int? Index { get; set; }

        /// <summary>
        /// Viewpoint unique id
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// The camera position of this view
        /// </summary>
        public Orthogonal_camera Orthogonal_camera { get; set; }

        /// <summary>
        /// The camera position of this view
        /// </summary>
        public Perspective_camera Perspective_camera { get; set; }

        public List<Line> Lines { get; set; }

        public List<Clipping_plane> Clipping_planes { get; set; }

        public List<Bitmap_GET> Bitmaps { get; set; }

        public Snapshot_GET Snapshot { get; set; }
    }
}
