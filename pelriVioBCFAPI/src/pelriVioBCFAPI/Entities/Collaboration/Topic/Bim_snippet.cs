namespace pelriVio.BCF.Entities.Collaboration.Topic
{
    /// <summary>
    /// BIM snippet of a topic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Bim_snippet
    {
        public string Snippet_type { get; set; }

        public bool Is_external { get; set; }

        public string Reference { get; set; }

        public string Reference_schema { get; set; }
    }
}
