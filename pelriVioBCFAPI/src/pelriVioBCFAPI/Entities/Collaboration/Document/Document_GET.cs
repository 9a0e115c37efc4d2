namespace pelriVio.BCF.Entities.Collaboration.Document
{
    /// <summary>
    /// A document of a project
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Document_GET
    {
        public string Guid { get; set; }

        public string Filename { get; set; }
    }
}
