/*
 * Calls the options object's SetLiangZhongLines for a GouCao component under the "Vm" key and
 * always returns null, so no result is reported.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "Vm")]
    public class GouCaoCalculatorVm : BaseCalculator, IInitializationCalculator
    {
         
        /// <summary>
        /// All the work lies in that single call on the options object.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            c.SetLiangZhongLines();
            return null;
        }
    }
     
}
