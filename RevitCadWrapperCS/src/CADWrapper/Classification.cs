using System.Collections.Generic;

namespace pelriVio.CadWrapper
{
    // The classification of the native module: the technical infos of each module type.
    internal static class Classification
    {
        public static unsafe IEnumerable<TecInfo> GetTecInfos(CADWrapper.enModuletype moduleType)
        {
            return Module1.CreateContainerWrapper((std.cu*)Module1.GetTecInfoContainer(moduleType));
        }
    }
}
