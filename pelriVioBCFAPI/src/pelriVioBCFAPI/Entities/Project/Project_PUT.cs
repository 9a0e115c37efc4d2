namespace pelriVio.BCF.Entities.Project
{
    /// <summary>
    /// Modifies a BCF project
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Project_PUT
    {
        public string Name { get; set; }
    }
}
