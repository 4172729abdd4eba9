/*
 * Declares the QIANGQIAO deduction calculator keyed "KNQFKYBV"; it adds no members, so all of its
 * behavior comes from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared creation gives each MEF import its own instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "KNQFKYBV"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunKnqfkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
