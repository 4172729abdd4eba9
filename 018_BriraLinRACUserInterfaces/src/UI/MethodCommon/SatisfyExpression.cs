using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// Checks a method row's condition (a judge condition text) against the values GetValue gives of the
    /// component's properties; conversion and property expressions are kept as written.
    /// </summary>
    public class SatisfyExpression : ISatisfyExpression
    {
        public Func<string, InterResult> GetValue { get; set; }

        public bool IsSatisfyExpression(string expression)
        {
            return JudgeCondition.IsSatisfied(expression, name => GetValue == null ? null : GetValue(name));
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
}
