/*
 * Exports an empty calculator keyed "YXFQZJF" under ZhuCalculator with NonShared policy; it
 * derives from BaseParameterCalculator rather than BaseZhuCalculator, so it inherits only that
 * base's members.
 */
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Enum;
    using BriraLin.RAC.Core.DB.ProjectDataEntity;
    using BriraLin.RAC.Core.DB.Property;

    [ComponentExport(typeof(IParameterCalculator), Core.DB.Component.Types.ComponentType.ZhuCalculator, "YXFQZJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuYxfqzjfCalculator : BaseParameterCalculator, IParameterCalculator
    {

    }
}
