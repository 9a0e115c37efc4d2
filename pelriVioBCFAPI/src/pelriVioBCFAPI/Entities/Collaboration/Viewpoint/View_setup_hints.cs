namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// Hints how a component reader should set the visibility of BIM components
    /// after initially loading BCF viewpoint
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class View_setup_hints
    {
        /// <summary>
        /// By default, spaces are not visible when initially loading a view from a
        /// BCF file.
        /// </summary>
        public bool? Spaces_visible { get; set; } = false;

        /// <summary>
        /// By default, space boundaries are not visible when initially loading a view
        /// from a BCF file.
        /// </summary>
        public bool? Space_boundaries_visible { get; set; } = false;

        /// <summary>
        /// By default, openings are not visible when initially loading a view from a
        /// BCF file.
        /// </summary>
        public bool? Openings_visible { get; set; } = false;
    }
}
