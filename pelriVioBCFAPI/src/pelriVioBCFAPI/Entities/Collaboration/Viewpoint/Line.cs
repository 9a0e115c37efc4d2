namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// A line of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Line
    {
        public Point Start_point { get; set; }

        public Point End_point { get; set; }
    }
}
