namespace pelriVio.BCF.Entities.Collaboration.Viewpoint
{
    /// <summary>
    /// The camera position of an orthogonal view
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Orthogonal_camera
    {
        public Point Camera_view_point { get; set; }

        public Direction Camera_direction { get; set; }

        public Direction Camera_up_vector { get; set; }

        public double? View_to_world_scale { get; set; }
    }
}
