/*
 * Writes six fixed starting values for a component exported under a raw numeric component type
 * with the key "SMN", then reports success without reading the model.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50004, "SMN")]
    public class FaBanSmnCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            this.SetValue(c, "N", "4.8");
            this.SetValue(c, "D", "9");
            this.SetValue(c, "JFzhengJi", "0");
            this.SetValue(c, "JFxieJi", "0");
            // This call and the Htbf call below pass extra values to a SetValue overload of
            // BaseCalculator, which defines what those extra values mean.
            this.SetValue(c, "JFniuJing", "0", "0", "0");
            this.SetValue(c, "Htbf", "3", "30", "2");
            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
