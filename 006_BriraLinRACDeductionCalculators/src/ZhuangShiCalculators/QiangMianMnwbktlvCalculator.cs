/*
 * This empty subclass relies entirely on BaseZhuangShiDeductionCalculator, and its export key is
 * what sets it apart.
 */
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared, MEF makes a new instance for each import, and the key MNWBKTLV names this
    /// export.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "MNWBKTLV")]
    public class QiangMianMnwbktlvCalculator : BaseZhuangShiDeductionCalculator
    {
    }
}
