using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.Converter
{
    /// <summary>
    /// Rewrites a method row's text through a method manager's expressions. This product's method managers
    /// keep no named expressions to put in a text, so the text comes back as it stands.
    /// </summary>
    public static class ExqScanConverter
    {
        public static string GetExp(string text, IMethodManager expressionManager)
        {
            return text;
        }
    }
}
