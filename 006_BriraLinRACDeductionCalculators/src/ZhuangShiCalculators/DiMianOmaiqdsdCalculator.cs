/*
 * Provides the floor deduction calculator registered under "OMAIQDSD", with a new instance per
 * import. It records the cover area plus the hole cover area, without the hole deduction, as the
 * result's cover area. It then builds a reason from the main component cover area, a zero
 * deduction, the thickness and the host's pull value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMAIQDSD" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmaiqdsdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            double hole_area_deduct = GetHoleAreaDeduction(ip_options, op_result);

            // Example: cover 4 and hole cover 0.8 record 4.8 whatever the deduction returned
            // above.
            op_result.AddResultItemValue(ComponentResultNameConst.COVER__AREA, CoverArea.ReferenceValue + HoleCoverArea.ReferenceValue);


            // The host's pull value at index {4} is printed twice: once as the leading label and
            // once in the surface-area position.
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
