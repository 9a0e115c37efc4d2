using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Components of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Components
    {
        public List<Component> Selection { get; set; }

        public List<Coloring> Coloring { get; set; }

        public Visibility Visibility { get; set; }
    }
}
