namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum Snapshot_POSTSnapshot_type
    {
        Png,

        Jpg
    }
}
