/*
 * Exports an empty BaseZhuCalculator subclass as an IParameterCalculator keyed "CGCSJF" under
 * ZhuCalculator; NonShared policy gives each import its own instance.
 */
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Property;

    [ComponentExport(typeof(IParameterCalculator), Core.DB.Component.Types.ComponentType.ZhuCalculator, "CGCSJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuCgcsjfCalculator : BaseZhuCalculator, IParameterCalculator
    {


    }
}
