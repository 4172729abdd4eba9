/*
 * Provides the floor deduction calculator registered under "JAQLJ", with a new instance per
 * import. The override asks the inherited helper for the hole deduction area. It then adds that
 * area to the cover area and the hole cover area and records the total under the cover-area result
 * name. A reason string is built from the same total, the inherited thickness, depth and surface
 * values, and the host's pull value.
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
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "JAQLJ" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianJaqljCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            // Obtained before anything is written, since the stored total and the reason both
            // depend on it.
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: cover 6, hole cover 0.5 and deduction 0.25 record 6.75.
            op_result.AddResultItemValue( ComponentResultNameConst.COVER__AREA,  CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct);


            // {0} repeats the recorded total, {5} gets the inherited expression text and {8} gets
            // the host's pull value.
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
