/*
 * Registers, under component type Colligation and key "Sm", an initialization calculator that
 * wraps property data from the inherited PropertyUpdateThickness helper in a new InterResult.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Colligation, "Sm")] 
    public class GouZaoZhuSmCalculators : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            // This helper returns bare PropertyData, not an InterResult, so the result object is
            // built here.
            PropertyData property = this.PropertyUpdateThickness(options);
            InterResult result = new InterResult();

            // The refresh is set to no grow animation, and the property data, whatever it is,
            // becomes the Result.
            result.RefreshStyle = GrowAnamationStyle.None;
            result.Result = property;

            return result;
        }
    }
}
