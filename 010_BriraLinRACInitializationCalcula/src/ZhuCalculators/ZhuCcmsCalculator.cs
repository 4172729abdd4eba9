/*
 * Collects the parts produced for a CCMS child through the shared
 * ZhuTqCalculator.CurrentCollections list. After validating its inputs it waits for the entry
 * whose CCMS is this owner's CCMS child, removes that entry so it is consumed only once, and
 * returns the inserts of its results.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "CCMS")]
    public class ZhuCcmsCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuCcmsProperty.FindIn()) return InterResult.FUNCTION_NAME_INVALID;

            Part thisPart = (c.Owner as Part);
            Part fromIp = c.ByIp.IfcAnchor<Part>();
            if (thisPart == null || fromIp == null) return InterResult.OWNER_IP_INVALID;

            // Only the first direct child whose PartID name is exactly "CCMS" is used; if there is
            // none, the result is OWNER_IP_INVALID.
            var ccmsThisPart = thisPart.GetIfcChildren().FirstOrDefault(p => p.PartID.name == "CCMS");
            if (ccmsThisPart == null) return InterResult.OWNER_IP_INVALID;

            if (fromIp.Parent == null) return InterResult.OWNER_IP_INVALID;

            // 等待所有打断计算完成
            ZhuTqCalculator.TqResultCollection collection;
            // Re-checks the list with no pause until a matching entry appears, so the entry must
            // be added by other code running alongside this call.
            do { collection = ZhuTqCalculator.CurrentCollections.FirstOrDefault(coll => coll.CCMS == ccmsThisPart); }
            while (collection == null);

            // 清理打断调用集
            ZhuTqCalculator.CurrentCollections.Remove(collection);

            // Flattens the inserts of every result node into one array, in the order the results
            // are stored.
            return InterResult.SUCCESS(collection.Result.SelectMany(nd => nd.GetInserts<Part>()).ToArray());
        }
    }
}
