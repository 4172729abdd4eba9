/*
 * Deducts for ComponentType.墙身_踢脚线踢脚线壁饰, exported NonShared to MEF as an IDeductionCalculator
 * under KNQBKJCBS. Inside one unit-of-work transaction, the component elements of the JData
 * baseboard model, as returned by GetDeductComponents, are passed with the output to
 * Utils.CalcTrimResult before the transaction commits.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Utils = BriraLin.RAC.Core.Calculate.PropertyAdapter.Utils;
using BriraLin.RAC.Geometry.Core;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙身_踢脚线壁饰
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.墙身_踢脚线踢脚线壁饰, "KNQBKJCBS")]
    public class QiangQunKnqbkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构建
        /// </summary>
        /// <param name="i">计算选项</param>
        /// <param name="o">输出</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Null options, KData or JData return before any transaction is opened, leaving o
            // untouched.
            if (i == null || i.KData == null || i.JData == null)
            {
                return;
            }

            using (var trans = i.UnitOfWork.AddNewTransaction())
            {
                var removeableItems = GetDeductComponents(i);

                Utils.CalcTrimResult(i, removeableItems, o);

                trans.Commit();
            }
        }

        /// <summary>
        /// 获取扣减构建
        /// </summary>
        /// <param name="i">计算选项</param>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // JData must be a BaseboardZhuCai: the as-cast gives null for any other type, and
            // reading ModelInstance then throws.
            return (i.JData as BaseboardZhuCai).ModelInstance.ComponentElements;
        }

    }
}
