using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Selected components of a viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Selection_GET
    {
        public List<Component> Selection { get; set; }
    }
}
