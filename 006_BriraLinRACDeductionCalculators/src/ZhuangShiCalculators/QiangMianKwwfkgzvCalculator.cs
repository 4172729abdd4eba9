/*
 * Exported as a wall-surface deduction calculator keyed "KWWFKGZV"; the MEF NonShared policy gives
 * each import its own instance, so no state is shared between uses.
 */
using BriraLin.RAC.Core.DB.Component.Instances;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Does not call the base version, so whatever BaseZhuangShiDeductionCalculator does here
        /// is skipped and i and o are left untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // 按间距、上下端距离计算的扣除构件类型暂时没用了
        }
    }
}
