using System;
using System.Xml.Serialization;

namespace pelriVio.BCF
{
    // Classes of the BCF 2.1 schema project.xsd (xsd.exe style), holding the members this suite uses.

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public partial class ProjectExtension
    {
        public Project Project { get; set; }
    }

    [Serializable]
    public partial class Project
    {
        public string Name { get; set; }

        [XmlAttribute]
        public string ProjectId { get; set; }
    }
}
