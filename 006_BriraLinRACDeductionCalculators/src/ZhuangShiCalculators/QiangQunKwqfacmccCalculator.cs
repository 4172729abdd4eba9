/*
 * Exports a non-shared deduction calculator for KWQFACMCC components. It reads GDL, LJ and SHEJIHD
 * and stores LJ as the length. It writes a GDL-scaled perimeter that counts LJ four times, then
 * passes the options and result on to the base decoration calculator.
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
    /// 墙群砌体安砌砖团脚八字座
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFACMCC, "KWQFACMCC")]
    public class QiangQunKwqfacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;


            adapter.TryGetProperty(GDL, out double gdl);

            adapter.TryGetProperty(LJ, out double lj);
            o.Parameters[KJ_LENGTH] = lj;


            adapter.TryGetProperty(SHEJIHD, out double shejihd);
            // Differs from the KWQFACCC formula only in the 4 × lj term. For example, lj = 2,
            // shejihd = 0.5 and gdl = 3 give (8 + 0.707) × 3 = 26.121.
            o.Parameters[DEDUCT_PERIMETER] = (4 * lj + 1.414 * shejihd) * gdl;


            // The base sees KJ_LENGTH and DEDUCT_PERIMETER already set.
            base.DedcutCompoent(i, o);
        }
    }

}
