/*
 * Provides the floor deduction calculator registered under "OMAIDSD", with a new instance per
 * import. Unlike the calculators that add the hole deduction, it stores only the cover area plus
 * the hole cover area as the result's cover area. Its reason text shows the main component cover
 * area plus the hole cover area, with a literal zero in the deduction slot.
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
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMAIDSD" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmaidsdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: cover 8 and hole cover 1.5 store 9.5, and the hole deduction from the line
            // above does not enter the sum.
            op_result.AddResultItemValue(ComponentResultNameConst.COVER__AREA, CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue);


            // Argument {4}, the host's pull value, fills both the leading label slot and the
            // surface-area slot. {2} is the literal 0.
            op_result.DedcuctionReason = string.Format

            (

                "[墙-饰面层体积]{4}(饰面层体积)={0}={1}-{2}(饰面层面积)*{3}(厚度)+{4}(表面面积)",

                CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue,

                ComponentMainCoverArea.ReferenceValue + HoleCoverArea.ReferenceValue,

                0,

                Thick, ip_options.Host.PullValue, Depth

            );
        }


    }
}
