namespace pelriVio.BCF.Entities.User
{
    /// <summary>
    /// The current user
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class User_GET
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
