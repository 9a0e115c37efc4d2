namespace pelriVio.BCF.Entities.Collaboration.RelatedTopic
{
    /// <summary>
    /// A related topic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Related_topic_GET
    {
        public string Related_topic_guid { get; set; }
    }
}
