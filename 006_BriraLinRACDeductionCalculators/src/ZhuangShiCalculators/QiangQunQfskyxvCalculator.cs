/*
 * Registers a deduction calculator for QiangQun key QFSKYXV that adds nothing to
 * BaseDeductionCalculator, so all of its behaviour comes from that base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a fresh instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "QFSKYXV")]
    public class QiangQunQfskyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
