/*
 * Exposes classification lookups for each analysis module. Each static helper builds a short-lived
 * instance for the given ModuleType and delegates to its instance member. That instance holds only
 * the enum value the native Classification calls need.
 */
using System;
using System.Collections.Generic;
using static CADWrapper;

namespace pelriVio.CadWrapper
{
    public partial class NetClassification
    {
        private readonly enModuletype moduleType_;

        public static string GetClassificationVariableName(ModuleType moduleType)
        {
            return new NetClassification(moduleType).TecNumVarName;
        }

        [Obsolete("use static variant instead")]
        unsafe public IEnumerable<TecInfo> GetTecInfos()
        {
            // Native lookup for the stored module; the KeepAlive after it keeps this instance
            // reachable until the call has returned.
            var result = Classification.GetTecInfos(moduleType_);
            GC.KeepAlive(this);
            return result;
        }
        public static IEnumerable<TecInfo> GetTecInfos(ModuleType moduleType)
        {
            return new NetClassification(moduleType).GetTecInfos();
        }

        public static TecInfo GetTecInfo(ModuleType moduleType, string searchKey)
        {
            return new NetClassification(moduleType).GetTecInfo(searchKey);
        }

        public static TecInfo GetTecInfo(ModuleType moduleType, Autodesk.Revit.DB.Element element)
        {
            return new NetClassification(moduleType).GetTecInfo(element);
        }

        [Obsolete("use static variant instead")]
        public NetClassification(ModuleType moduleType)
        {
            // Recovers the enum from ModuleType.Index; a null moduleType throws
            // NullReferenceException.
            this.moduleType_ = (CADWrapper.enModuletype)moduleType.Index;
        }
    }
}
