using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// The fields of one deduction rule item as the component check window shows and hands them on:
    /// which rule and quantity it belongs to, the parts (segments) it deducts between, where the
    /// deducted quantity comes from and in which direction, and the rule's condition and text.
    /// </summary>
    public partial class DeductionRuleData
    {
        /// <summary>The rule item's id.</summary>
        public int Id { get; set; }

        /// <summary>The calculation rule the item belongs to.</summary>
        public int CalculateRuleId { get; set; }

        /// <summary>The quantity (feature) the item deducts from.</summary>
        public int FeatureId { get; set; }

        /// <summary>The kind of area the item deducts.</summary>
        public int AreaType { get; set; }

        /// <summary>The first part the rule deducts between.</summary>
        public string SegName1 { get; set; }

        /// <summary>The second part the rule deducts between.</summary>
        public string SegName2 { get; set; }

        /// <summary>Where the deducted quantity is taken from.</summary>
        public int SourceType { get; set; }

        /// <summary>The direction the deduction is measured in.</summary>
        public int Direction { get; set; }

        /// <summary>The item's number in its rule.</summary>
        public string Index { get; set; }

        /// <summary>The other parts the rule also deducts.</summary>
        public ObservableCollection<string> OtherSegs { get; set; }

        /// <summary>The condition under which the item deducts.</summary>
        public string Condition { get; set; }

        /// <summary>Whether a part's port is deducted with it.</summary>
        public bool IsContainPartPort { get; set; }

        /// <summary>What must hold before the item applies.</summary>
        public string Precondition { get; set; }

        /// <summary>The rule's description.</summary>
        public string RuleDesc { get; set; }

        /// <summary>The name of the calculation rule the item belongs to.</summary>
        public string CalcRuleName { get; set; }

        /// <summary>The project deduction rule listed (the rule screens' grouping of items).</summary>
        public int RuleId { get; set; }

        public string RuleName { get; set; }

        /// <summary>The component names the rule's items apply to.</summary>
        public IList<string> Names { get; set; }

        /// <summary>The components the rule's items were applied to.</summary>
        public IList<DeductionRuleRecord> RuleExecutionRecord { get; set; }

        /// <summary>Whether the rule is shown by its expressions (some item names a component).</summary>
        public bool DisplayAsExp { get; set; }

        /// <summary>A cross-storey rule row: its edit state, classes, component type, filter name and rule id.</summary>
        public BriraLin.RAC.Core.DB.Enum.Mode OStatus { get; set; } = BriraLin.RAC.Core.DB.Enum.Mode.Null;

        public string BigClass { get; set; }

        public string SmallClass { get; set; }

        public BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType { get; set; }

        public string FilterName { get; set; }

        public int DedId { get; set; }

        /// <summary>The rules it refers to (ids joined), of which type, and their items.</summary>
        public string ReferenceRules { get; set; }

        public int ReferenceType { get; set; }

        public string ReferenceDeditems { get; set; }

        /// <summary>Whether the row is the one of the tree node of that name.</summary>
        public bool NameIsEqual(string name)
        {
            return !string.IsNullOrEmpty(name) && (name == FilterName || name == BigClass);
        }
    }
}
