using System;
using System.Xml.Serialization;

namespace pelriVio.BCF
{
    // Classes of the BCF 2.1 schema visinfo.xsd (xsd.exe style), holding the members this suite uses.

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public partial class VisualizationInfo
    {
        public Components Components { get; set; }

        public OrthogonalCamera OrthogonalCamera { get; set; }

        public PerspectiveCamera PerspectiveCamera { get; set; }

        [XmlArrayItem("Line", IsNullable = false)]
        public Line[] Lines { get; set; }

        [XmlArrayItem("ClippingPlane", IsNullable = false)]
        public ClippingPlane[] ClippingPlanes { get; set; }

        [XmlElement("Bitmap")]
        public VisualizationInfoBitmap[] Bitmap { get; set; }

        [XmlAttribute]
        public string Guid { get; set; }
    }

    [Serializable]
    public partial class Components
    {
        public ViewSetupHints ViewSetupHints { get; set; }

        [XmlArrayItem("Component", IsNullable = false)]
        public Component[] Selection { get; set; }

        public ComponentVisibility Visibility { get; set; }

        [XmlArrayItem("Color", IsNullable = false)]
        public ComponentColoringColor[] Coloring { get; set; }
    }

    [Serializable]
    public partial class ViewSetupHints
    {
        [XmlAttribute]
        public bool SpacesVisible { get; set; }

        [XmlIgnore]
        public bool SpacesVisibleSpecified { get; set; }

        [XmlAttribute]
        public bool SpaceBoundariesVisible { get; set; }

        [XmlIgnore]
        public bool SpaceBoundariesVisibleSpecified { get; set; }

        [XmlAttribute]
        public bool OpeningsVisible { get; set; }

        [XmlIgnore]
        public bool OpeningsVisibleSpecified { get; set; }
    }

    [Serializable]
    public partial class Component
    {
        public string OriginatingSystem { get; set; }

        public string AuthoringToolId { get; set; }

        [XmlAttribute]
        public string IfcGuid { get; set; }
    }

    [Serializable]
    public partial class ComponentVisibility
    {
        [XmlArrayItem("Component", IsNullable = false)]
        public Component[] Exceptions { get; set; }

        [XmlAttribute]
        public bool DefaultVisibility { get; set; }

        [XmlIgnore]
        public bool DefaultVisibilitySpecified { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class ComponentColoringColor
    {
        [XmlElement("Component")]
        public Component[] Component { get; set; }

        [XmlAttribute]
        public string Color { get; set; }
    }

    [Serializable]
    public partial class OrthogonalCamera
    {
        public Point CameraViewPoint { get; set; }

        public Direction CameraDirection { get; set; }

        public Direction CameraUpVector { get; set; }

        public double ViewToWorldScale { get; set; }
    }

    [Serializable]
    public partial class PerspectiveCamera
    {
        public Point CameraViewPoint { get; set; }

        public Direction CameraDirection { get; set; }

        public Direction CameraUpVector { get; set; }

        public double FieldOfView { get; set; }
    }

    [Serializable]
    public partial class Point
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    [Serializable]
    public partial class Direction
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    [Serializable]
    public partial class Line
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }
    }

    [Serializable]
    public partial class ClippingPlane
    {
        public Point Location { get; set; }

        public Direction Direction { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class VisualizationInfoBitmap
    {
        public BitmapFormat Bitmap { get; set; }

        public string Reference { get; set; }

        public Point Location { get; set; }

        public Direction Normal { get; set; }

        public Direction Up { get; set; }

        public double Height { get; set; }
    }

    [Serializable]
    public enum BitmapFormat
    {
        PNG,
        JPG,
    }
}
