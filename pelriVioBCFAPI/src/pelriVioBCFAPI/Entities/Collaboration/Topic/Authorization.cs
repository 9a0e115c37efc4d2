using pelriVio.BCF.Entities.Collaboration.Action;
using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Topic
{
    /// <summary>
    /// The actions the current user may take on an entity
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Authorization
    {
        public List<Project_actions> Project_actions { get; set; }

        public List<Topic_actions> Topic_actions { get; set; }

        public List<Comment_actions> Comment_actions { get; set; }
    }
}
