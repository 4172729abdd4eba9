/*
 * Keeps parameter rules keyed by id, plus a separate list of id pairs in QtyLinks; enumerating
 * yields one pair per rule id, built lazily from the current keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Rules
{
    /// <summary>The parameter rules added to a type's parameter rule, by id; enumerated as (id, id).</summary>
    public class ParameterRuleSet : IEnumerable<KeyValuePair<int, int>>
    {
        public readonly IDictionary<int, ParameterRule> Rules = new Dictionary<int, ParameterRule>();
        public readonly IList<KeyValuePair<int, int>> QtyLinks = new List<KeyValuePair<int, int>>();

        public ParameterRule this[int id]
        {
            // An id with no rule throws KeyNotFoundException rather than returning null.
            get { return Rules[id]; }
        }

        public void Clear()
        {
            // Empties Rules only; QtyLinks keeps its pairs.
            Rules.Clear();
        }

        public IEnumerator<KeyValuePair<int, int>> GetEnumerator()
        {
            // Each id is paired with itself, so rule 7 yields (7, 7).
            return Rules.Keys.Select(k => new KeyValuePair<int, int>(k, k)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
