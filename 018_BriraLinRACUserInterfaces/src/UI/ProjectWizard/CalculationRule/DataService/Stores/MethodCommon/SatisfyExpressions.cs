using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodCommon
{
    /// <summary>
    /// Selects the output rows whose name contains Name; it rewrites no expression.
    /// </summary>
    public class NameSatisfyExpression : ISatisfyExpression
    {
        public string Name { get; set; }

        public bool IsSatisfyExpression(string expression)
        {
            return expression != null && Name != null && expression.Contains(Name);
        }

        public string GetConversionExpression(string expression)
        {
            return expression;
        }

        public string GetPropertyExpression(string expression)
        {
            return expression;
        }

        public void Initialize(ComponentType componentType, string componentName, bool hasCondition)
        {
        }
    }

    /// <summary>
    /// Selects the output rows related to (sharing the combination of) the row named Name.
    /// </summary>
    public class RelationNameSatisfyExpression : NameSatisfyExpression
    {
    }
}
