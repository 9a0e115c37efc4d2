using System;
using System.Collections.Generic;
using static CADWrapper;

namespace pelriVio.CadWrapper
{
    public partial class NetClassification
    {
        // The shared parameter that holds an element's technical info number.
        public string TecNumVarName
        {
            get
            {
                foreach (ModuleType module in ModuleType.AnalyseModules)
                    if (module.Index == (int)moduleType_)
                        return $"LIN_{module.Key}_TECNUM";
                return null;
            }
        }

        // The technical info whose number or serialization key is the search key.
        public TecInfo GetTecInfo(string searchKey)
        {
            foreach (TecInfo info in Classification.GetTecInfos(moduleType_))
                if (info.ID.ToString() == searchKey || info.SerializationKey == searchKey)
                    return info;
            return null;
        }

        // The technical info the element names in the classification's shared parameter.
        public TecInfo GetTecInfo(Autodesk.Revit.DB.Element element)
        {
            string value = null;
            if (element == null || !liNear.Revit.Common.DataStorage.SharedParametersManager.TryGetParameterValue(element.Document, element.Id.ToString(), TecNumVarName, ref value))
                return null;
            return GetTecInfo(value);
        }
    }
}
