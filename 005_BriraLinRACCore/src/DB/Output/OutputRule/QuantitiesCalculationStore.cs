using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Output.OutputRule
{
    /// <summary>
    /// Another product's quantities calculation store and property sets, which this product does not
    /// keep: no rules, no properties, no property sets.
    /// </summary>
    public class QuantitiesCalculationStore
    {
        public IList<ProjQuantitRule> GetRuleTask(ComponentType type) => new List<ProjQuantitRule>();

        public QuantitiesRecord GetQuantitiesById(int id) => new QuantitiesRecord { QuantitiesCombinationItems = string.Empty };

        public ProjQuantitRule GetPropertyById(int id) => null;

        public ProjQuantitRule GetPropertyByParameterType(string parameterType) => null;

        public IEnumerable<ProjQuantitRule> GetPropertiesByPSetName(string name) => new List<ProjQuantitRule>();

        /// <summary>Nothing kept, nothing to reload.</summary>
        public void ReLoad()
        {
        }
    }

    public class PropertySetStore
    {
        public PropertySet GetPSetByName(string name) => null;

        public IList<ProjQuantitRule> GetFamilyPropertyIds(ComponentType type, out List<ProjQuantitRule> instanceProperties, out List<ProjQuantitRule> instanceUnProperties, out string tips)
        {
            instanceProperties = new List<ProjQuantitRule>();
            instanceUnProperties = new List<ProjQuantitRule>();
            tips = string.Empty;
            return new List<ProjQuantitRule>();
        }
    }

    /// <summary>The output row the basic conversion edits: its specification and calculation rule values,
    /// its attribute combination, its rows and those shown.</summary>
    public class OutputFlexRecord
    {
        public string SepcificationPropertyValue { get; set; }
        public string CalculatiOnRulePropertyValue { get; set; }
        public int PropertyCombinationID { get; set; }
        public IList<object> ChildrenList { get; } = new List<object>();
        public IList<object> Shown { get; } = new List<object>();
    }
}
