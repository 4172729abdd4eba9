/*
 * Wall-face deduction calculator keyed "KNWKZSQ" that declares no members, so its behavior comes
 * entirely from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Its base is BaseDeductionCalculator, not the BaseZhuangShiDeductionCalculator its siblings
    /// extend.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallFace, "KNWKZSQ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwkzsqCalculator : BaseDeductionCalculator,IDeductionCalculator
    {

    }
}
