/*
 * Registers the YangTai initialization calculator keyed "Syw". Calculate hands its options to the
 * inherited SetProperty and passes the returned result back to the caller without changing it.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// This calculator is chosen through the YangTai type and the key "Syw". NonShared gives each
    /// import a separate instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "Syw")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSywCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);  
                
            }
        }
    }
}
