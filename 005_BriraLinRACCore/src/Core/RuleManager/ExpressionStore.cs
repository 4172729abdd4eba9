/*
 * Keeps named expressions in a private list for the session. Lookups by name return the match or
 * null, and GetComExpressions returns a new list, so callers cannot add or remove entries through
 * it.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// Named expressions the deduction rule items apply, kept beside the rule manager for the session.
    /// </summary>
    public class ExpressionStore
    {
        private readonly List<ComExpression> expressions = new List<ComExpression>();

        public void AddExp(string name, string expression)
        {
            // Removing any entry of the same name first keeps one expression per name. A re-added
            // name moves to the list's end.
            expressions.RemoveAll(e => e.Name == name);
            expressions.Add(new ComExpression { Name = name, Expression = expression });
        }

        public ComExpression GetComExpressionByName(string name)
        {
            return expressions.FirstOrDefault(e => e.Name == name);
        }

        public IList<ComExpression> GetComExpressions()
        {
            return expressions.ToList();
        }

        public void DeleteAllExps()
        {
            expressions.Clear();
        }
    }

    public class ComExpression
    {
        public string Name { get; set; }

        public string Expression { get; set; }
    }
}
