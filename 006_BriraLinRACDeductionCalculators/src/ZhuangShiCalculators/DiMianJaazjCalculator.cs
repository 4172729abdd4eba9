/*
 * Provides the floor deduction calculator registered under "JAAZJ", with a new instance created
 * for each import. Its override first gets the hole deduction area from the inherited helper. It
 * then stores the cover area plus the hole cover area plus that deduction as the result's cover
 * area. Finally it writes a reason text that repeats that sum next to its parts and the host's
 * pull value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面门安装凹洞装饰扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.FLOOR, "JAAZJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianJaazjCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions ip_options, InterResult op_result)
        {
            // Computed once up front because both the stored cover area and the reason text use
            // it.
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: a cover area of 10, a hole cover area of 2 and a deduction of -1.5 store
            // 10.5.
            op_result.AddResultItemValue(ComponentResultNameConst.COVER__AREA,
                                         CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct);


            // Placeholder {0} gets the same sum that was stored above, so the reason shows the
            // value actually written, and {8} gets the host's pull value.
            op_result.DedcuctionReason = string.Format

            (

                "[墙-饰面层体积]{8}(饰面层体积)={0}={1}-{2}(饰面层面积)*{3}(厚度)-{4}(表面面积)| [门-凹洞-饰面层体积]体积=0{5}+{6}(侧面面积)*{7}(凹洞厚度)",

                CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct,

                CoverArea.ReferenceValue, hole_area_deduct, Thick, HostSurfaceArea.ReferenceValue,

                _calculateExpresssions, SkirtingArea.ReferenceValue, Depth, ip_options.Host.PullValue

            );
        }
    }
}
