namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// A clipping plane of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Clipping_plane
    {
        public Location Location { get; set; }

        public Direction Direction { get; set; }
    }
}
