/*
 * Writes fixed starting values for eight properties of a FaBan component registered under the key
 * "SCC", then reports success. Nothing is read from the model, so every call produces the same
 * output.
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
    /// NonShared makes MEF build a new instance for each import, so no calculator state carries
    /// from one calculation to the next.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.FaBan, "SCC")]
    public class FaBanSccCalculator : BaseCalculator, IInitializationCalculator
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

            // Success is returned unconditionally, and none of the written values are checked.
            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
