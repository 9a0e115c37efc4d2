// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class Definition
    {
        protected Definition(string name, ForgeTypeId dataType) { Name = name; DataType = dataType; }

        public string Name { get; }
        private ForgeTypeId DataType { get; }

        public ForgeTypeId GetDataType() => DataType;
    }

    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, ForgeTypeId dataType = null) : base(name, dataType ?? SpecTypeId.String) { }
    }

    public class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, ForgeTypeId dataType = null) : base(name, dataType ?? SpecTypeId.String) { }
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly List<Definition> definitions_ = new List<Definition>();

        public IEnumerator<Definition> GetEnumerator() => definitions_.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DefinitionGroup
    {
        public DefinitionGroup(string name) { Name = name; }

        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly List<DefinitionGroup> groups_ = new List<DefinitionGroup>();

        public IEnumerator<DefinitionGroup> GetEnumerator() => groups_.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A shared parameter file.</summary>
    public class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public class FamilyParameter
    {
    }

    public class FamilyManager
    {
        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance) => new FamilyParameter();
    }
}
