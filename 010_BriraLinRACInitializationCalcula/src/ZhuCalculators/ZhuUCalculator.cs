/*
 * Clones the anchor part and sets its "D" parameter from values published on ZhuTqCalculator.
 * After checking the function name and the owner and anchor parts, it waits until both Tq1 and Tq2
 * are set. It reads one StellarV length, clears both and returns the clone under the anchor's
 * parent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "U")]
    public class ZhuUCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuUProperty.FindIn() &&
                 propName != PropName.ZhuDProperty.FindIn())
            {
                return InterResult.FUNCTION_NAME_INVALID;
            }

            Part thisPart = (c.Owner as Part);
            Part fromIp = c.ByIp.IfcAnchor<Part>();
            if (thisPart == null || fromIp == null) return InterResult.OWNER_IP_INVALID;

            // 等待 TQ 计算完毕
            do { } while (ZhuTqCalculator.Tq1 == null || ZhuTqCalculator.Tq2 == null);
            // The U name reads Tq1's StellarV length and the D name reads Tq2's; only the chosen
            // one is used.
            double d = propName == PropName.ZhuUProperty.FindIn()
                ? ZhuTqCalculator.Tq1.StellarV.Length : ZhuTqCalculator.Tq2.StellarV.Length;

            // Clearing both makes the next call wait until Tq1 and Tq2 are set again.
            ZhuTqCalculator.Tq1 = null;
            ZhuTqCalculator.Tq2 = null;

            var result = fromIp.Clone(true) as Part;
            this.SetRealGeoParameter(result, "D", d);
            return InterResult.SUCCESS(fromIp.Parent, result);
        }
    }
}
