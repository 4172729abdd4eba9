using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// The unit price quantity outputs (单价工程量) of the current project's output rules: its quota quantity
    /// combination items that are output, of one kind (Sxlx) or all.
    /// </summary>
    public static class DeOutputInfo
    {
        public static List<OutputInfo> LoadDeOutputInfos(string sxlx)
        {
            var rules = QdOutputInfo.Rules();
            return QdOutputInfo.Load(rules == null ? null : rules.DeQuantitiesCombination, sxlx);
        }

        public static List<OutputInfo> LoadAllDeOutputInfos()
        {
            var rules = QdOutputInfo.Rules();
            return QdOutputInfo.Load(rules == null ? null : rules.DeQuantitiesCombination, null);
        }
    }
}
