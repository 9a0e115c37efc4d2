namespace pelriVio.BCF.Entities.Collaboration.DocumentReference
{
    /// <summary>
    /// A document reference to create
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Document_reference_POST
    {
        public string Document_guid { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }
    }
}
