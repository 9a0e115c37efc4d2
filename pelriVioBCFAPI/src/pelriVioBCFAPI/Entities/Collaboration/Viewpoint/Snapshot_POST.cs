namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Snapshot of a viewpoint to create
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Snapshot_POST
    {
        public Snapshot_POSTSnapshot_type? Snapshot_type { get; set; }

        /// <summary>
        /// base64 encoded
        /// </summary>
        public byte[] Snapshot_data { get; set; }
    }
}
