using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// Fills an output row's rules from what was saved: the readable rule shows the calculation
    /// rule where it has none of its own.
    /// </summary>
    public class DispatchDataConvert
    {
        static readonly DispatchDataConvert instance = new DispatchDataConvert();

        public static DispatchDataConvert Instance
        {
            get { return instance; }
        }

        public void ConvertDeduInverseDispatch2FlexData(ProjOutputFlexData data)
        {
            ConvertReduceInverseDispatch2FlexData(data);
        }

        public void ConvertReduceInverseDispatch2FlexData(ProjOutputFlexData data)
        {
            if (string.IsNullOrEmpty(data.ExpressionReadableRule))
            {
                data.ExpressionReadableRule = data.ExpressionCalculRule;
            }
        }

        public void CreateReduceInverseDispatch(ProjOutputFlexData data)
        {
            data.ExpressionReadableRule = data.ExpressionCalculRule;
        }
    }
}
