namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Snapshot of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Snapshot_GET
    {
        public Snapshot_POSTSnapshot_type? Snapshot_type { get; set; }
    }
}
