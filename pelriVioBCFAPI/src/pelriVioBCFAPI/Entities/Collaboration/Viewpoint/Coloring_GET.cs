using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Colored components of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Coloring_GET
    {
        public List<Coloring> Coloring { get; set; }
    }
}
