using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>One component's quantity combination: its component (type name) and items.</summary>
    public class QuantitiesCombinationRule
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public IList<QuantitiesCombinationItem> Items { get; set; }
    }

    /// <summary>
    /// The active project's quantity combinations (bill and quota) of its output rules, each
    /// component's combination a rule.
    /// </summary>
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
