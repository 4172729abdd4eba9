/*
 * Holds the YangTai initialization calculator exported under the mixed-case key "Se". Calculate
 * passes its options to the inherited SetProperty and returns that result exactly as it comes
 * back.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// The key is written "Se" here, while sibling keys such as "SC" are all capitals. NonShared
    /// creates a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "Se")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSeCalculator : BaseCalculator, IInitializationCalculator
    {
        
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }
        }
                
    }
}
