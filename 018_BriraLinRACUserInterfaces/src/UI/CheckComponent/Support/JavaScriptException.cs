using System;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>A formula the expression evaluator could not read.</summary>
    public class JavaScriptException : Exception
    {
        public JavaScriptException(string formula, Exception inner)
            : base("formula can't be read: " + formula, inner)
        {
        }
    }
}
