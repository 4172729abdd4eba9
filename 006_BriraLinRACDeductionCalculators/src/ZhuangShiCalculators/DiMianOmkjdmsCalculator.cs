/*
 * Provides the floor deduction calculator registered under "OMKJDMS", with a new instance per
 * import. It reads the opening's length, width and height for the host's level name. For a thin
 * double-opening door it adds the width to the length, because both leaves count. It then derives
 * an opening thickness from length and height, subtracts the inherited absolute value, and writes
 * a reason text. It adds no result item.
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
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKJDMS" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkjdmsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions ip_options, InterResult op_result )
        {
            // 门属性
            double length;
            double width;
            double height;

            // All three sizes come back through out parameters keyed by the host level's name.
            // Example: for a thin double-opening door, length 0.9 and width 0.9 become a length of
            // 1.8 before the thickness lookup.
            GetHostElementOpeningSize(ip_options.Host.Level.Name, out length, out width, out height);

            // 薄板对开门的情况，装饰扣减的打开为两扇门相加。
            if ( IsThinDoubleOpenDoor( ip_options.Host ) )
            length += width;
             
            // 洞口厚度
            double baseOpeningThick = GetBasedOpeningThick( length, height );

            // Example: a looked-up thickness of 0.3 with an absolute value of 0.05 leaves 0.25,
            // which the reason prints as {0}.
            baseOpeningThick -= _absoluteValue;

            // 设置原因
            op_result.DedcuctionReason = string.Format

            (
                "[墙-饰面层体积]{2}(饰面层体积)={0}={1}-{3}*{4}(上下两侧个",
                baseOpeningThick, length, width, height, _absoluteValue);
        }
    }
}
