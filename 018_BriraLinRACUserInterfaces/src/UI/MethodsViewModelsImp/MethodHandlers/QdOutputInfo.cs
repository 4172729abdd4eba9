/*
 * Reads the current model's output rules and flattens a quantities combination into output rows.
 * It keeps every item marked for output and, when a kind is given, only items of that kind. Rules
 * and Load are also used by the unit price quantity loader.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// The bill quantity outputs (清单工程量) of the current project's output rules: its bill quantity
    /// combination items that are output, of one kind (Sxlx) or all.
    /// </summary>
    public static class QdOutputInfo
    {
        public static List<OutputInfo> LoadQdgclOutputInfos(string sxlx)
        {
            // With no current model or no rule manager, the combination passed on is null and the
            // result is an empty list.
            return Load(Rules() == null ? null : Rules().QdQuantitiesCombination, sxlx);
        }

        public static List<OutputInfo> LoadAllQdgclOutputInfos()
        {
            return Load(Rules() == null ? null : Rules().QdQuantitiesCombination, null);
        }

        internal static Core.Core.RuleManager.IProjOutputRuleManager Rules()
        {
            var model = Singleton<IRevitModelManager>.Instance.CurrentModel;
            return model == null ? null : model.ProjOutputRuleMgr;
        }

        internal static List<OutputInfo> Load(QuantitiesCombination combination, string sxlx)
        {
            if (combination == null)
            {
                // A missing combination gives an empty list rather than null, so callers can
                // iterate the result directly.
                return new List<OutputInfo>();
            }
            // The combination holds lists of items per key, and all lists are merged in dictionary
            // order. A null kind keeps every output item; kind "A" over output items of kinds A, B
            // and A gives two rows.
            return combination.Items.Values.SelectMany(items => items)
                .Where(item => item.IsOutput && (sxlx == null || item.Sxlx == sxlx))
                .Select(item => new OutputInfo { ProjectName = item.Name, Unit = item.Unit, Code = item.Code, DeConversion = item.Expression })
                .ToList();
        }
    }
}
