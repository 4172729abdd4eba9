/*
 * Provides the floor deduction calculator registered under "OMKBDMD", with a new instance per
 * import. It adds the hole deduction area from the inherited helper to the cover area and the hole
 * cover area, and stores that total as the result's cover area. The reason text uses the inherited
 * opening volume and opening thickness fields. It also shows the host decoration's cover area and
 * skirting area added together as a single figure.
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
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKBDMD" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkbdmdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            // Needed by both the stored total and the reason's first value.
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: cover 12, hole cover 1 and deduction -2 store 11.
            op_result.AddResultItemValue(ComponentResultNameConst.COVER__AREA, CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct);


            // {4} is the sum of the host decoration's cover area and skirting area, so the two
            // parts are not shown separately. {5} is the host's pull value.
            op_result.DedcuctionReason = string.Format

            (

                "[墙-饰面层体积]{5}(饰面层体积)={0}={1}-{2}(饰面层面积)*{3}(厚度)+{4}(洞口表面面积+洞口侧面面积)",

                CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct,

                ComponentMainCoverArea.ReferenceValue + HoleCoverArea.ReferenceValue ,

                _platesOpeningVol, _baseOpeningThick,

                HostDecorationCoverArea.ReferenceValue + HostDecorationSkirtingArea.ReferenceValue,

                ip_options.Host.PullValue

            );
        }
    }
}
