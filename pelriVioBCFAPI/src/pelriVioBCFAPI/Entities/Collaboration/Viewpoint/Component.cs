namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// A BIM component
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Component
    {
        public string Ifc_guid { get; set; }

        public string Originating_system { get; set; }

        public string Authoring_tool_id { get; set; }
    }
}
