namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Container for bitmap resource
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Bitmap_GET
    {
        /// <summary>
        /// Viewpoint unique id
        /// </summary>
        public string Guid { get; set; }

        public Bitmap_GETBitmap_type? Bitmap_type { get; set; }

        /// <summary>
        /// Bitmap lower left corner global coordinate value
        /// </summary>
        public Location Location { get; set; }

        /// <summary>
        /// Global bitmap normal orientation
        /// </summary>
        public Direction Normal { get; set; }

        /// <summary>
        /// Global up orientation
        /// </summary>
        public Direction Up { get; set; }

        /// <summary>
        /// Also references global coordinate system 
        /// </summary>
        public double? Height { get; set; }
    }
}
