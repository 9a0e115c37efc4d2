using pelriVio.BCF.Entities.Collaboration.Action;
using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Project
{

    /// <summary>
    /// This element defines the available extensions of the server
    /// to clients. This allows clients to adapt to the available
    /// semantics on the server side.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Extensions_GET
    {
        public List<string> Topic_type { get; set; }

        public List<string> Topic_status { get; set; }

        public List<string> Topic_label { get; set; }

        public List<string> Snippet_type { get; set; }

        public List<string> Priority { get; set; }

        public List<string> User_id_type { get; set; }

        public List<string> Stage { get; set; }

        public List<Project_actions> Project_actions { get; set; }

        public List<Topic_actions> Topic_actions { get; set; }

        public List<Comment_actions> Comment_actions { get; set; }
    }
}
