/*
 * Exports a non-shared deduction calculator for KWQFACCC components. It reads GDL, LJ and SHEJIHD
 * from the instance's direct parameters and records LJ as the length. It then writes a GDL-scaled
 * perimeter and hands the same options and result to the base decoration calculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙群砌体安砌砖团脚八字
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFACCC, "KWQFACCC")]
    public class QiangQunKwqfacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;


            adapter.TryGetProperty(GDL, out double gdl);

            adapter.TryGetProperty(LJ, out double lj);
            o.Parameters[KJ_LENGTH] = lj;


            adapter.TryGetProperty(SHEJIHD, out double shejihd);
            // GDL multiplies the whole sum. For example, lj = 2, shejihd = 0.5 and gdl = 3 give (4
            // + 0.707) × 3 = 14.121.
            o.Parameters[DEDUCT_PERIMETER] = (2 * lj + 1.414 * shejihd) * gdl;


            // The base receives o with KJ_LENGTH and DEDUCT_PERIMETER already filled.
            base.DedcutCompoent(i, o);
        }
    }

}
