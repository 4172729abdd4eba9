using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// The value of a method property: an expression or a value as given.
    /// </summary>
    public class MethodPropertyBasicData
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void SetExpressionOrValue(string name, string expressionOrValue, object workPackage, IEnumerable<WorkPackageDataRow> rows)
        {
            values[name] = expressionOrValue;
        }
    }
}
