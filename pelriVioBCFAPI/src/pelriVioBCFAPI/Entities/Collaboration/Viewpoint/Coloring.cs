using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Components shown in one color
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Coloring
    {
        public string Color { get; set; }

        public List<Component> Components { get; set; }
    }
}
