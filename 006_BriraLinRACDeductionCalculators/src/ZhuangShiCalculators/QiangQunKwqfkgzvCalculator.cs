/*
 * Exports a non-shared deduction calculator for KWQFKGZV components. Its override adds no
 * parameters of its own, so the deduction result is whatever the inherited decoration calculator
 * produces from the same options.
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
    /// 墙群砌体框扣勾缝体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFKGZV, "KWQFKGZV")]
    public class QiangQunKwqfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;

            // Everything written to o here comes from the base implementation.
            base.DedcutCompoent(i, o);
        }
    }
}
