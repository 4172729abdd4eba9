/*
 * Exports an IDeductionCalculator for ComponentType.墙身_普通房间_阴角保温层客厅 with code KNQBACDC. NonShared
 * tells MEF to create a fresh instance for every import, and the override below produces no
 * deduction result.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙身_普通房间_阴角保温层客厅
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.墙身_普通房间_阴角保温层客厅, "KNQBACDC")]
    public class QiangQunKnqbacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构建
        /// </summary>
        /// <param name="i">计算选项</param>
        /// <param name="o">输出</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The options i and the output o stay unused; the inherited ThrowException helper is
            // the whole body of the override.
            ThrowException();
        }
    }
}
