/*
 * Exports the YangTai initialization calculator for key "Syn". Its Calculate forwards the options
 * to the inherited SetProperty and returns that result, doing nothing before or after the call.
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
    /// This class is found through the YangTai type and the key "Syn"; NonShared means instances
    /// are never shared between imports.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "Syn")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSynCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);  
                
            }
        }
    }
}
