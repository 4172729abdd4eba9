/*
 * Exports a non-shared deduction calculator for KWQFACQDC components. It reads GDL, LJ and SHEJIHD
 * from the direct parameters and stores LJ as the length. It writes a perimeter that counts both
 * LJ and SHEJIHD four times, scaled by GDL, then defers to the base decoration calculator.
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
    /// 墙群砌体安砌砖圈
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFACQDC, "KWQFACQDC")]
    public class QiangQunKwqfacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;

            adapter.TryGetProperty(GDL, out double gdl);

            adapter.TryGetProperty(LJ, out double lj);
            o.Parameters[KJ_LENGTH] = lj;

            adapter.TryGetProperty(SHEJIHD, out double shejihd);
            // For example, lj = 2, shejihd = 0.5 and gdl = 3 give (8 + 2) × 3 = 30.
            o.Parameters[DEDUCT_PERIMETER] = (4 * lj + 4 * shejihd) * gdl;

            // The base is called after the length and perimeter entries are written.
            base.DedcutCompoent(i, o);
        }
    }
}
