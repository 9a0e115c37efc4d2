namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Container to create / upload a bitmap resource
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Bitmap_POST
    {
        public Bitmap_POSTBitmap_type? Bitmap_type { get; set; }

        /// <summary>
        /// base64 encoded
        /// </summary>
        public byte[] Bitmap_data { get; set; }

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
