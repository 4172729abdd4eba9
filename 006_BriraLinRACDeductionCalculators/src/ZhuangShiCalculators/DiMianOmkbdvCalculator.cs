/*
 * Provides the floor deduction calculator registered under "OMKBDV", with a new instance per
 * import, built on the general base calculator rather than the decoration base. Like the "OMKBDMD"
 * calculator, it stores the cover area plus the hole cover area plus the hole deduction. Its
 * reason lists the host decoration's cover area and skirting area as two separate values.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面门安装凹洞装饰扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKBDV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            // Fetched first because both the stored total and the reason text use it.
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: cover 5, hole cover 0.5 and deduction 1 store 6.5.
            op_result.AddResultItemValue(ComponentResultNameConst.COVER__AREA, CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct);


            // {4} and {5} show the host decoration's cover area and skirting area separately, and
            // {6} shows the host's pull value.
            op_result.DedcuctionReason = string.Format

            (

                "[墙-饰面层体积]{6}(饰面层体积)={0}={1}-{2}(饰面层面积)*{3}(厚度)+{4}(洞口表面面积)+{5}(洞口侧面面积)",

                CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue + hole_area_deduct,

                ComponentMainCoverArea.ReferenceValue + HoleCoverArea.ReferenceValue ,

                _platesOpeningVol, _baseOpeningThick,

                HostDecorationCoverArea.ReferenceValue, HostDecorationSkirtingArea.ReferenceValue,

                ip_options.Host.PullValue

            );
        }

    }
}
