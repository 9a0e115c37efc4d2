using System.Collections.Generic;

namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Visibility of the components
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Visibility
    {
        public bool? Default_visibility { get; set; }

        public List<Component> Exceptions { get; set; }

        public View_setup_hints View_setup_hints { get; set; }
    }
}
