using System;
using System.Xml.Serialization;

namespace pelriVio.BCF
{
    // Classes of the BCF 2.1 schema markup.xsd (xsd.exe style), holding the members this suite uses.

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public partial class Markup
    {
        [XmlArrayItem("File", IsNullable = false)]
        public HeaderFile[] Header { get; set; }

        public Topic Topic { get; set; }

        [XmlElement("Comment")]
        public Comment[] Comment { get; set; }

        [XmlElement("Viewpoints")]
        public ViewPoint[] Viewpoints { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class HeaderFile
    {
        public string Filename { get; set; }

        public DateTime Date { get; set; }

        [XmlIgnore]
        public bool DateSpecified { get; set; }

        public string Reference { get; set; }

        [XmlAttribute]
        public string IfcProject { get; set; }

        [XmlAttribute]
        public string IfcSpatialStructureElement { get; set; }

        [XmlAttribute]
        public bool isExternal { get; set; } = true;
    }

    [Serializable]
    public partial class Topic
    {
        [XmlElement("ReferenceLink")]
        public string[] ReferenceLink { get; set; }

        public string Title { get; set; }

        public string Priority { get; set; }

        public int Index { get; set; }

        [XmlIgnore]
        public bool IndexSpecified { get; set; }

        [XmlElement("Labels")]
        public string[] Labels { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreationAuthor { get; set; }

        public DateTime ModifiedDate { get; set; }

        [XmlIgnore]
        public bool ModifiedDateSpecified { get; set; }

        public string ModifiedAuthor { get; set; }

        public DateTime DueDate { get; set; }

        [XmlIgnore]
        public bool DueDateSpecified { get; set; }

        public string AssignedTo { get; set; }

        public string Stage { get; set; }

        public string Description { get; set; }

        public BimSnippet BimSnippet { get; set; }

        [XmlElement("DocumentReference")]
        public TopicDocumentReference[] DocumentReference { get; set; }

        [XmlElement("RelatedTopic")]
        public TopicRelatedTopic[] RelatedTopic { get; set; }

        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string TopicType { get; set; }

        [XmlAttribute]
        public string TopicStatus { get; set; }
    }

    [Serializable]
    public partial class BimSnippet
    {
        public string Reference { get; set; }

        public string ReferenceSchema { get; set; }

        [XmlAttribute]
        public string SnippetType { get; set; }

        [XmlAttribute]
        public bool isExternal { get; set; }

        /// <summary>The snippet's content (deserialized object or raw bytes), not part of markup.bcf.</summary>
        [XmlIgnore]
        public object InternalSerializableSnippet { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class TopicDocumentReference
    {
        public string ReferencedDocument { get; set; }

        public string Description { get; set; }

        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public bool isExternal { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class TopicRelatedTopic
    {
        [XmlAttribute]
        public string Guid { get; set; }
    }

    [Serializable]
    public partial class Comment
    {
        public DateTime Date { get; set; }

        public string Author { get; set; }

        [XmlElement("Comment")]
        public string Comment1 { get; set; }

        public CommentViewpoint Viewpoint { get; set; }

        public DateTime ModifiedDate { get; set; }

        [XmlIgnore]
        public bool ModifiedDateSpecified { get; set; }

        public string ModifiedAuthor { get; set; }

        [XmlAttribute]
        public string Guid { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public partial class CommentViewpoint
    {
        [XmlAttribute]
        public string Guid { get; set; }
    }

    [Serializable]
    public partial class ViewPoint
    {
        public string Viewpoint { get; set; }

        public string Snapshot { get; set; }

        public int Index { get; set; }

        [XmlIgnore]
        public bool IndexSpecified { get; set; }

        [XmlAttribute]
        public string Guid { get; set; }

        /// <summary>The viewpoint's visinfo (the .bcfv file).</summary>
        [XmlIgnore]
        public VisualizationInfo VisualizationInfo { get; set; }

        /// <summary>The snapshot: the type an <see cref="IBitmapSerializer"/> reads, or the raw bytes.</summary>
        [XmlIgnore]
        public object SnapshotImage { get; set; }

        [XmlIgnore]
        public long SnapshotImageCompressedSizeBytes { get; set; }
    }
}
