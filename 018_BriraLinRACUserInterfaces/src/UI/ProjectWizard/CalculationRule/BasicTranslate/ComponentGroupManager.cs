using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule
{
    /// <summary>
    /// Reads a group condition ("attribute=value;attribute=value") of an attribute combination.
    /// </summary>
    public static class ComponentGroupManager
    {
        /// <summary>The condition's values joined by '|' (the value the combination splits by).</summary>
        public static string AnalyzerGroupConditionStr(string condition)
        {
            if (string.IsNullOrEmpty(condition))
                return condition;
            return string.Join("|", condition.Split(';').Where(c => c.Length > 0)
                .Select(c => c.Contains("=") ? c.Substring(c.IndexOf('=') + 1) : c));
        }
    }
}
