using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Output.OutputRule;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// Another product's quantities calculation store, property sets and the output row it edits, which
    /// this product does not keep: no rules, no properties, no property sets; the edited output row is
    /// kept for the session.
    /// </summary>
    public static class QuantitiesCalculationStores
    {
        private static readonly ConditionalWeakTable<IRevitModelManager, OutputFlexRecord> rows = new ConditionalWeakTable<IRevitModelManager, OutputFlexRecord>();

        extension(IRevitModelManager manager)
        {
            public QuantitiesCalculationStore QuantitiesCalculationManager => new QuantitiesCalculationStore();

            public PropertySetStore DataStorageManager => new PropertySetStore();

            public OutputFlexRecord ProOutputFlexData => rows.GetValue(manager, m => new OutputFlexRecord());

            public IList<ProjOutputFlexData> ProOutputFlexDataCol => rows.GetValue(manager, m => new OutputFlexRecord()).Shown;
        }

        extension(ComponentType type)
        {
            public bool IsPart() => false;

            public ComponentType ParseToPSetType() => ComponentType.None;

            public ComponentType ParseToEffectType() => ComponentType.None;

            public string GetStringValue2() => string.Empty;
        }

        extension<T>(IEnumerable<T> items)
        {
            public IEnumerable<T> Filter(Func<T, bool> predicate) => items.Where(predicate);
        }

        extension(string text)
        {
            public bool IsNullOrWhiteSpace() => string.IsNullOrWhiteSpace(text);

            /// <summary>Whether the list (',' ';' '#' between values) holds the value.</summary>
            public bool ContainValue(string value) => (text ?? string.Empty).Split(',', ';', '#').Any(v => v.Trim() == value);
        }
    }

    public class QuantitiesCalculationStore
    {
        public IList<ProjQuantitRule> GetRuleTask(ComponentType type) => new List<ProjQuantitRule>();

        public QuantitiesRecord GetQuantitiesById(int id) => new QuantitiesRecord { QuantitiesCombinationItems = string.Empty };

        public ProjQuantitRule GetPropertyById(int id) => null;

        public ProjQuantitRule GetPropertyByParameterType(string parameterType) => null;

        public IEnumerable<ProjQuantitRule> GetPropertiesByPSetName(string name) => new List<ProjQuantitRule>();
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
    /// its attribute combination and rows.</summary>
    public class OutputFlexRecord
    {
        public string SepcificationPropertyValue { get; set; }
        public string CalculatiOnRulePropertyValue { get; set; }
        public int PropertyCombinationID { get; set; }
        public IList<ProjOutputFlexData> ChildrenList { get; } = new List<ProjOutputFlexData>();
        public IList<ProjOutputFlexData> Shown { get; } = new List<ProjOutputFlexData>();
    }
}
