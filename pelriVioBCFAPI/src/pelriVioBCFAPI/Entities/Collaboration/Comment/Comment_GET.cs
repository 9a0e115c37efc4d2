namespace pelriVio.BCF.Entities.Collaboration.Comment
{
    /// <summary>
    /// A comment of a topic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Comment_GET
    {
        public string Guid { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Date { get; set; }

        public string Author { get; set; }

        public string Comment { get; set; }

        public string Topic_guid { get; set; }

        public string Viewpoint_guid { get; set; }

        public string Reply_to_comment_guid { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Modified_date { get; set; }

        public string Modified_author { get; set; }

        public Collaboration.Topic.Authorization Authorization { get; set; }
    }
}
