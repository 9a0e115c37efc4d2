namespace pelriVio.BCF.Entities.Project
{
    /// <summary>
    /// A BCF project
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Project_GET
    {
        public string Project_id { get; set; }

        public string Name { get; set; }

        public Collaboration.Topic.Authorization Authorization { get; set; }
    }
}
