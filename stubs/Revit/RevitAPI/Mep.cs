// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }

    public enum ConnectorType { Invalid = 0, End = 1, Curve = 2 }

    public enum PartType
    {
        Undefined = 0, Normal = 1, DuctMounted = 2, JunctionBox = 3, AttachesTo = 4,
        Elbow = 5, Tee = 6, Cross = 7, Transition = 8, Cap = 9, Union = 10,
    }

    public class ConnectorSet : IEnumerable
    {
        private readonly List<Connector> connectors_ = new List<Connector>();

        public IEnumerator GetEnumerator() => connectors_.GetEnumerator();
    }

    public class Connector
    {
        public Element Owner { get; set; }
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public ConnectorType ConnectorType { get; set; } = ConnectorType.End;
        public double Radius { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Transform CoordinateSystem { get; set; } = Transform.Identity;
        public XYZ Origin => CoordinateSystem.Origin;
        public MEPSystem MEPSystem { get; set; }
        public ConnectorSet AllRefs { get; } = new ConnectorSet();
    }

    public class ConnectorManager
    {
        public ConnectorSet Connectors { get; } = new ConnectorSet();
    }

    public class MEPModel
    {
        public ConnectorManager ConnectorManager { get; set; }
    }

    public class MEPSystem : Element
    {
    }

    public class MEPSystemType : ElementType
    {
    }

    public class MEPCurve : Element
    {
        public ConnectorManager ConnectorManager { get; set; }
    }

    public class FabricationPart : Element
    {
        public int ItemCustomId { get; set; }
        public bool Straight { get; set; }
        public ConnectorManager ConnectorManager { get; set; }

        public bool IsAStraight() => Straight;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class MechanicalFitting : MEPModel
    {
        public PartType PartType { get; set; }
    }

    public class MechanicalSystemType : MEPSystemType
    {
    }

    public class Space : SpatialElement
    {
        public double Volume { get; set; }
        public Solid Bounds { get; set; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class PipingSystemType : MEPSystemType
    {
    }
}
