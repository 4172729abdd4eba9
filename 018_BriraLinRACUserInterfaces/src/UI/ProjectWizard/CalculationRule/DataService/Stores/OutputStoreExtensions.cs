using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// The output service's stores: the active project's quantity combinations (bill and quota) of its
    /// output rules, each component's combination a rule; the project's output rules are saved with the
    /// project, and this product keeps no conversion items beside them.
    /// </summary>
    public static class OutputStoreExtensions
    {
        extension(ICalDbDataManager manager)
        {
            public QuantitiesCombinationRuleStore QuantitiesCombinationRules => new QuantitiesCombinationRuleStore();

            public ConversionItemStore ConversionItems => new ConversionItemStore();

            /// <summary>The output rules are the project's: saved with it.</summary>
            public void SaveChanges()
            {
            }
        }

        extension(IRevitModelManager manager)
        {
            public IComponentGroupManager GetComponentGroupManager() => MefContainer.Container.GetExportedValue<IComponentGroupManager>();

            public ICalDbDataManager GetCalDbDataManager() => MefContainer.Container.GetExportedValue<ICalDbDataManager>();
        }

        extension(IEnumerable<QuantitiesCombinationRule> rules)
        {
            public IList<QuantitiesCombinationItem> GetAllQuantitiesCombinationItem() => rules.SelectMany(r => r.Items).ToList();

            /// <summary>The items of the rules that hold an item of that name.</summary>
            public IEnumerable<QuantitiesCombinationItem> GetSibling(string name) =>
                rules.Where(r => r.Items.Any(i => i.Name == name)).SelectMany(r => r.Items);

            public IEnumerable<QuantitiesCombinationItem> FetchQuantitiesCombinationItem(string name) =>
                rules.SelectMany(r => r.Items).Where(i => i.Name == name);
        }
    }

    /// <summary>One component's quantity combination: its component (type name) and items.</summary>
    public class QuantitiesCombinationRule
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public IList<QuantitiesCombinationItem> Items { get; set; }
    }

    public class QuantitiesCombinationRuleStore
    {
        private static IEnumerable<QuantitiesCombination> Combinations()
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            var rules = model == null ? null : model.ProjOutputRuleMgr;
            if (rules == null)
                return Enumerable.Empty<QuantitiesCombination>();
            return new[] { rules.QdQuantitiesCombination, rules.DeQuantitiesCombination }.Where(c => c != null);
        }

        public IEnumerable<QuantitiesCombinationRule> Fetch()
        {
            return Combinations().SelectMany(c => c.Items)
                .Select((p, index) => new QuantitiesCombinationRule { ID = index + 1, Type = p.Key, Items = p.Value })
                .ToList();
        }

        public void Remove(ComponentType type)
        {
            foreach (var combination in Combinations())
                combination.Items.Remove(type.ToString());
        }
    }

    /// <summary>Another product's conversion items: none kept here.</summary>
    public class ConversionItemStore
    {
        public void Remove(ComponentType type)
        {
        }
    }
}
