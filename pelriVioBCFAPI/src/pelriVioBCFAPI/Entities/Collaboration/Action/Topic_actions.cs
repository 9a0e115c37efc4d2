namespace pelriVio.BCF.Entities.Collaboration.Action
{
    /// <summary>
    /// Actions the user may take on a topic (JSON: camelCase)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum Topic_actions
    {
        Update,

        UpdateBimSnippet,

        UpdateRelatedTopics,

        UpdateDocumentReferences,

        UpdateFiles,

        CreateComment,

        CreateViewpoint,

        Delete
    }
}
