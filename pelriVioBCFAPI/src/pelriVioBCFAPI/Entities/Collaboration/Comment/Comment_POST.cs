namespace pelriVio.BCF.Entities.Collaboration.Comment
{
    /// <summary>
    /// A comment of a topic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Comment_POST
    {
        public string Comment { get; set; }

        public string Viewpoint_guid { get; set; }

        public string Reply_to_comment_guid { get; set; }
    }
}
