using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// Lookup contract for parameter, quantity and deduction rules; Clear empties what the
    /// dictionaries below hold.
    /// </summary>
    public interface IRuleManager
    {
        /// <summary>
        /// Keyed by component type, so each type maps to at most one parameter rule.
        /// </summary>
        IDictionary<ComponentType, ParameterRule> PrmRule { get; }
        DeductionRule DedRule { get; }
        IDictionary<ComponentType, QuantityRule> QtyRule { get; }
        /// <summary>
        /// Keyed by an integer id rather than by component type.
        /// </summary>
        IDictionary<int, QtyPriortyDetail> DtlRule { get; }
            
        QuantityRule GetQuantityRule(ComponentType compType);
        /// <summary>
        /// Single item by id; the overload below returns every item that applies to one instance
        /// and property.
        /// </summary>
        QuantityRuleItem GetQuantityRuleItem(int id);
        List<QuantityRuleItem> GetQuantityRuleItem(ModelInstance instance, PropertyItem prpItem);
        DeductionRuleItem GetDeductionRuleItem(int id);
        /// <summary>
        /// Deduction lookup needs the property value as a string as well as the component type and
        /// property.
        /// </summary>
        DeductionRuleItem GetDeductionRuleItem(ComponentType compType, PropertyItem prpItem, string propertyValue);

        ParameterRule GetParameterRule(ComponentType compType);
        ParameterRuleItem GetParameterRuleItem(int id);
        /// <summary>
        /// Matches an item by an expression string against the given instance.
        /// </summary>
        ParameterRuleItem GetParameterRuleItem(ModelInstance instance, string expression);

        bool IsMatchedParameterRuleItem(ModelInstance instance, ParameterRuleItem item);
        bool IsMatchedQuantityRuleItem(ModelInstance instance, QuantityRuleItem item);
        void Clear();

        /// <summary>
        /// What the rule screens have selected (a ClassUIExtensionContext when a class is selected).
        /// </summary>
        object ContextUIExtension { get; set; }
        /// <summary>
        /// The quantity priority detail of the class (its DtlRule entry); empty when it has none.
        /// </summary>
        string GetRuleContent(ClassInfo classInfo);

        /// <summary>
        /// The rule screens' stores: the deduction rule and its items by the component types they
        /// deduct, and the named expressions the items apply, kept for the session.
        /// </summary>
        DedRuleStore DedRuleRDS { get; }
        DedRuleStore RuleItemRDS { get; }
        ExpressionStore ComExpRDS { get; }
        ExpressionStore DedComExpRDS { get; }

        /// <summary>
        /// Another product's calculation rule groups, selected class and node repository: empty here.
        /// </summary>
        IDictionary<int, BriraLin.RAC.Core.DB.Entity.CalculateRuleGroup> Groups { get; }
        SelectedClassInfo Rcoi { get; }
        NodeRepository NodeRepository { get; }
    }
}
