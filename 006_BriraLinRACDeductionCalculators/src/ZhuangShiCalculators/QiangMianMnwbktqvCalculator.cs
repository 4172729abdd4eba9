/*
 * No members are declared, so every deduction this calculator produces comes from
 * BaseZhuangShiDeductionCalculator, and the export metadata alone makes it distinct.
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
    /// The export is registered under WallPaintArea with the key MNWBKTQV, and NonShared stops MEF
    /// from reusing instances across imports.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallPaintArea, "MNWBKTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwbktqvCalculator : BaseZhuangShiDeductionCalculator
    {
    }
}
