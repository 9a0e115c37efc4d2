namespace pelriVio.BCF.Entities.Collaboration.File
{
    /// <summary>
    /// A file (header) of a topic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class File_PUT
    {
        public string Ifc_project { get; set; }

        public string Ifc_spatial_structure_element { get; set; }

        public string File_name { get; set; }

        /// <summary>
        /// Format according to ISO XML timezone format.
        /// </summary>
        public string Date { get; set; }

        public string Reference { get; set; }
    }
}
