using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Entity;

namespace BriraLin.RAC.Core.DB.Rules
{
    public class QuantityRuleItem
    {
        #region Properties
        public int Id { get; set; }
        public string ComponentName { get; set; }
        public string Name { get; set; }
        public string Material { get; set; }
        public string PlanePos { get; set; }

        public IList<int> Indexes { get; set; } = new List<int>();

        /// <summary>
        /// The rule screens' item class (big and small class, component type, discern flag); this
        /// product's rule data sets none.
        /// </summary>
        public int Discern { get; set; }
        public ComponentType ComponentType { get; set; }
        public string BigClass { get; set; }
        public string SmallClass { get; set; }

        /// <summary>
        /// The item's id as the project's cross-storey rules refer to it.
        /// </summary>
        public int ProjectComponentCalRuleID
        {
            get { return Id; }
        }
        #endregion

        /// <summary>
        /// The item keeps no cross-storey references of its own.
        /// </summary>
        public void ClearDeductionRuleRef()
        {
        }
    }

    /// <summary>
    /// Holds the quantity rule items for components, looked up by id.
    /// </summary>
    public class QuantityRule
    {
        #region Properties
        /// <summary>
        /// Items are keyed by id; the dictionary is created once and only its contents change, so
        /// Clear empties it rather than replacing it.
        /// </summary>
        private readonly IDictionary<int, QuantityRuleItem> m_items;

        /// <summary>
        /// The cross-storey rules the rule screens add to this rule (by id), their references and
        /// the links of its items to them, kept for the session.
        /// </summary>
        private readonly IDictionary<int, KcDeductionRule> m_deductionRules;
        private readonly IList<Tuple<int, string, string>> m_ruleRefs;
        private readonly IList<Tuple<string, string, int>> m_qtyLinks;

        public IDictionary<int, QuantityRuleItem> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// The items, as the rule screens name them.
        /// </summary>
        public IDictionary<int, QuantityRuleItem> QuantityRuleItems
        {
            get { return m_items; }
        }

        public IDictionary<int, KcDeductionRule> DeductionRules
        {
            get { return m_deductionRules; }
        }
        #endregion

        public QuantityRule ()
        {
            m_items = new Dictionary<int, QuantityRuleItem> ();
            m_deductionRules = new Dictionary<int, KcDeductionRule> ();
            m_ruleRefs = new List<Tuple<int, string, string>> ();
            m_qtyLinks = new List<Tuple<string, string, int>> ();
        }

        #region Methods
        public void Clear ()
        {
            m_items.Clear ();
        }

        public QuantityRuleItem GetRuleItem (int id)
        {
            QuantityRuleItem qri;
            // Returns null instead of throwing when no item is stored under this id, so callers
            // must check the result.
            return m_items.TryGetValue (id, out qri) ? qri : null;
        }

        public int AddDeductionRule (ComponentType type, int dedId, int state, string name, int qtyItemId, int refId, string itemName, int quantity)
        {
            m_deductionRules[dedId] = new KcDeductionRule { Id = dedId, ComponentType = type, RuleName = name, QtyItemId = qtyItemId, GCRuleItemName = itemName, Quantity = quantity };
            return dedId;
        }

        public void AddRuleDeductionRuleRef (int referenceType, string referenceRules, string referenceDeditems)
        {
            m_ruleRefs.Add (Tuple.Create (referenceType, referenceRules, referenceDeditems));
        }

        public void AddQtyRulesDeductionRule (string nodeId, string componentName, int dedId)
        {
            m_qtyLinks.Add (Tuple.Create (nodeId, componentName, dedId));
        }

        public void AddQtyRulesDeductionRule (int qtyItemId, string componentName, int dedId)
        {
            AddQtyRulesDeductionRule (qtyItemId.ToString (), componentName, dedId);
        }

        public void AddDeductionRuleRef (int qtyItemId, int dedId, int dedItemId)
        {
            KcDeductionRule ded;
            if (m_deductionRules.TryGetValue (dedId, out ded))
                ded.DeductionRuleItems.Add (new KcDeductionRuleItem { RefRuleId = dedId, RefDeditemId = dedItemId });
        }
        #endregion
    }

    public class QtyPriortyDetail
    {
        #region Properties
        public int Id { get; set; }
        public string PriorityDetail { get; set; }
        #endregion
    }
}
