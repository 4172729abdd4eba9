/*
 * A wall deduction calculator on BaseQiangCalculator, exported as an IDeductionCalculator for
 * ComponentType.WQQ under "WSAFQZO". NonShared creation gives each import its own instance. Only
 * the deduction step is overridden.
 */
using System.Linq.Expressions;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 墙 安防抢防爆 扣除防爆墙门窗设备洞口
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSAFQZO")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWsafqzoCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The inherited deduction runs first, then member-level negative volume, then negative
            // weight, all from the same options.
            base.DedcutCompoent(options, result);
            CalculateMemberNegativeVolumeResult(options);
            CalculateMemberNegativeWeightResult(options);
        }
    }
}
