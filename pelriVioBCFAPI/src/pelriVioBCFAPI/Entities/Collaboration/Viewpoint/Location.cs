namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// A location in global coordinates
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Location
    {
        public double? X { get; set; }

        public double? Y { get; set; }

        public double? Z { get; set; }
    }
}
