/*
 * Binds key "OMBYZDLSI" under ZhuangShiDianQi to an IDeductionCalculator whose whole behavior
 * comes from BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared creation, each resolution of this export yields its own object rather than a
    /// cached singleton.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi,"OMBYZDLSI")]
    public class TianPengOmbyzdlsiCalculator : BaseZhuangShiDeductionCalculator,IDeductionCalculator 
    {
    }
}
