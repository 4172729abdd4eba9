using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// What the output service asks of the managers and of the quantity combination rules: the models'
    /// group and cal-db managers from the container; the project's output rules are saved with the
    /// project, so there is nothing more to save.
    /// </summary>
    public static class OutputStoreExtensions
    {
        /// <summary>The output rules are the project's: saved with it.</summary>
        public static void SaveChanges(this ICalDbDataManager manager)
        {
        }

        public static IComponentGroupManager GetComponentGroupManager(this IRevitModelManager manager)
        {
            return MefContainer.Container.GetExportedValue<IComponentGroupManager>();
        }

        public static ICalDbDataManager GetCalDbDataManager(this IRevitModelManager manager)
        {
            return MefContainer.Container.GetExportedValue<ICalDbDataManager>();
        }

        public static IList<QuantitiesCombinationItem> GetAllQuantitiesCombinationItem(this IEnumerable<QuantitiesCombinationRule> rules)
        {
            return rules.SelectMany(r => r.Items).ToList();
        }

        /// <summary>The items of the rules that hold an item of that name.</summary>
        public static IEnumerable<QuantitiesCombinationItem> GetSibling(this IEnumerable<QuantitiesCombinationRule> rules, string name)
        {
            return rules.Where(r => r.Items.Any(i => i.Name == name)).SelectMany(r => r.Items);
        }

        public static IEnumerable<QuantitiesCombinationItem> FetchQuantitiesCombinationItem(this IEnumerable<QuantitiesCombinationRule> rules, string name)
        {
            return rules.SelectMany(r => r.Items).Where(i => i.Name == name);
        }
    }
}
