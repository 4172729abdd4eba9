using System.Collections.Generic;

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
        #endregion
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

        public IDictionary<int, QuantityRuleItem> Items
        {
            get { return m_items; }
        }
        #endregion

        public QuantityRule ()
        {
            m_items = new Dictionary<int, QuantityRuleItem> ();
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
