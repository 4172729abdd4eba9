/*
 * Adds no members and only registers the inherited BaseZhuangShiDeductionCalculator logic as the
 * ZhuangShiDianQi calculator for key "OMBYZCLSC".
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// MEF builds a separate instance per request under NonShared, keeping any base-class instance
    /// fields private to one caller.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi, "OMBYZCLSC")]
    public class TianPengOmbyzclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator 
    {
    }
}
