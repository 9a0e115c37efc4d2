/*
 * Models a closed set of analysis modules as singleton objects. Each one pairs a
 * CADWrapper.enModuletype value with a display description and a short discipline key. Callers
 * pick a module from the static fields or from AnalyseModules, or look one up by key, and
 * NetClassification turns Index back into the enum. The constructor is private and only seven
 * instances are built, so two ModuleType values are equal exactly when they are the same instance.
 */
namespace pelriVio.CadWrapper
{
    public class ModuleType : System.IEquatable<ModuleType>
    {
        private readonly CADWrapper.enModuletype moduleType_;
        private readonly string description_;
        private readonly string key_;

        /// <summary>
        /// Field initializers run in textual order, so these seven must stay above AnalyseModules
        /// or its entries would be null.
        /// </summary>
        public static ModuleType AnalyseHeating = new ModuleType(CADWrapper.enModuletype.emHeating, "Analyse Heating", "H");
        public static ModuleType AnalyseCooling = new ModuleType(CADWrapper.enModuletype.emCOOLING, "Analyse Cooling", "K");
        public static ModuleType AnalysePotableWater = new ModuleType(CADWrapper.enModuletype.emPotableWater, "Analyse Potable Water", "TW");
        public static ModuleType AnalyseWasteWater = new ModuleType(CADWrapper.enModuletype.emWasteWater, "Analyse Waste Water", "AW");
        public static ModuleType AnalyseVentilation = new ModuleType(CADWrapper.enModuletype.emVENTILATION, "Analyse Ventilation", "L");
        public static ModuleType AnalyseGas = new ModuleType(CADWrapper.enModuletype.emGAS, "Analyse Gas", "G");
        public static ModuleType AnalyseSprinkler = new ModuleType(CADWrapper.enModuletype.emSPRINKLER, "Analyse Sprinkler", "B");

        /// <summary>
        /// Matches the key exactly and case-sensitively: "TW" gives AnalysePotableWater, while
        /// "tw", "" or null give null.
        /// </summary>
        public static ModuleType TryGetModuleTypeFromDiscipline(string discipline)
        {
            if (discipline == "H")
                return AnalyseHeating;
            else if (discipline == "K")
                return AnalyseCooling;
            else if (discipline == "TW")
                return AnalysePotableWater;
            else if (discipline == "AW")
                return AnalyseWasteWater;
            else if (discipline == "L")
                return AnalyseVentilation;
            else if (discipline == "G")
                return AnalyseGas;
            else if (discipline == "B")
                return AnalyseSprinkler;

            return null;
        }

        private ModuleType(CADWrapper.enModuletype moduleType, string description, string key)
        {
            moduleType_ = moduleType;
            description_ = description;
            key_ = key;
        }

        public static ModuleType[] AnalyseModules = new ModuleType[]
        {
            AnalyseHeating,
            AnalyseCooling,
            AnalysePotableWater,
            AnalyseWasteWater,
            AnalyseVentilation,
            AnalyseGas,
            AnalyseSprinkler
        };

        public string Description => description_;

        /// <summary>
        /// Numeric value of the wrapped enum; NetClassification casts it back to enModuletype, so
        /// the value round-trips.
        /// </summary>
        public int Index => (int)moduleType_;

        public string Key => key_;

        /// <summary>
        /// Compares only the enum values; a null argument gives false.
        /// </summary>
        public virtual bool Equals(ModuleType other)
        {
            return (other != null && (other.moduleType_ == moduleType_));
        }
    }

}
