using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Topic
{
    /// <summary>
    /// A BCF issue
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Topic_GET
    {
        /// <summary>
        /// Unique id.
        /// </summary>
        public string Guid { get; set; }

        public string Topic_type { get; set; }

        public string Topic_status { get; set; }

        /// <summary>
        /// Links accessible through client browser that are referenced
        /// for a topic.
        /// </summary>
        /// <remarks>
        /// Client is responsible to prefix relative links with server url.
        /// </remarks>
        public List<string> Reference_links { get; set; }

        public string Title { get; set; }

        public string Priority { get; set; }

        public int? Index { get; set; }

        public List<string> Labels { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Creation_date { get; set; }

        public string Creation_author { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Modified_date { get; set; }

        public string Modified_author { get; set; }

        public string Assigned_to { get; set; }

        public string Stage { get; set; }

        public string Description { get; set; }

        public Collaboration.Topic.Bim_snippet Bim_snippet { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Due_date { get; set; }

        public Collaboration.Topic.Authorization Authorization { get; set; }
    }
}
