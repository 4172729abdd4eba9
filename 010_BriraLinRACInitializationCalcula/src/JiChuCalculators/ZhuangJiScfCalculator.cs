/*
 * Writes fixed starting values for eight properties of a ZhuangJi component registered under the
 * key "SCf", then reports success. It reads nothing from the model, so the output never varies.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each MEF import its own fresh calculator instance.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "SCf")]
    public class ZhuangJiScfCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            this.SetValue(c, "Sjcd", "20");
            this.SetValue(c, "Cj", "5");
            this.SetValue(c, "Htbf", "3");
            this.SetValue(c, "Znmll", "5");

            this.SetValue(c, "AjccBX", "0");
            this.SetValue(c, "AjccYX", "0");
            this.SetValue(c, "AjccLX", "0");
            this.SetValue(c, "AjccGd", "0");

            // The result is success regardless of the values written above.
            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
