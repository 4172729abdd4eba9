/*
 * An IDeductionCalculator with no members of its own, so every computed value comes from
 * BaseZhuangShiDeductionCalculator, distinguished only by its export key.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The key MNWBKQDVE with WallPaintArea identifies this export, and NonShared keeps one
    /// instance per import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "MNWBKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwbkqdveCalculator : BaseZhuangShiDeductionCalculator
    {
    }
}
