/*
 * Exports a non-shared deduction calculator for KWQFACDC components. It records LJ as the length
 * and a fixed width of 1. It then writes a perimeter built from LJ and SHEJIHD, with no GDL
 * factor, before deferring to the base decoration calculator.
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
    /// 墙群砌体安砌砖垫
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFACDC, "KWQFACDC")]
    public class QiangQunKwqfacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;


            adapter.TryGetProperty(LJ, out double lj);
            o.Parameters[KJ_LENGTH] = lj;
            // The width is a constant here rather than a property read from the instance.
            o.Parameters[KJ_WIDTH] = 1;

            adapter.TryGetProperty(SHEJIHD, out double shejihd);
            // For example, lj = 2 and shejihd = 0.5 give 4 + 1 = 5.
            o.Parameters[KJ_PERIMETER] = (2 * lj + 2 * shejihd);

            // The base runs after all three entries are set.
            base.DedcutCompoent(i, o);
        }
    }
}
