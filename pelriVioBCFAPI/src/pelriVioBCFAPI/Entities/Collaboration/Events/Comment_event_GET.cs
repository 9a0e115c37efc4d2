namespace pelriVio.BCF.Entities.Collaboration.Events
{
    /// <summary>
    /// A change of a comment
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Comment_event_GET
    {
        public string Comment_guid { get; set; }

        public string Topic_guid { get; set; }

        public string Date { get; set; }

        public string Author { get; set; }
    }
}
