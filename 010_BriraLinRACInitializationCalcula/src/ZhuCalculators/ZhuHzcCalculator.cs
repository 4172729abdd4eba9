/*
 * Mirrors the CCMS calculator for the HZC child. It checks the function name, the owner and anchor
 * parts and the anchor's parent, then waits until ZhuTqCalculator.CurrentCollections holds an
 * entry whose Hzc is the owner's HZC child. It removes that one entry and returns the inserts of
 * its results.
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
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "HZC")]
    public class ZhuHzcCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuHzcProperty.FindIn()) return InterResult.FUNCTION_NAME_INVALID;

            Part thisPart = (c.Owner as Part);
            Part fromIp = c.ByIp.IfcAnchor<Part>();
            if (thisPart == null || fromIp == null) return InterResult.OWNER_IP_INVALID;

            // Only the first direct child whose PartID name is exactly "HZC" is used; if there is
            // none, the result is OWNER_IP_INVALID.
            var hzcThisPart = thisPart.GetIfcChildren().FirstOrDefault(p => p.PartID.name == "HZC");
            if (hzcThisPart == null) return InterResult.OWNER_IP_INVALID;

            if (fromIp.Parent == null) return InterResult.OWNER_IP_INVALID;

            // 等待所有打断计算完成
            ZhuTqCalculator.TqResultCollection collection;
            do { collection = ZhuTqCalculator.CurrentCollections.FirstOrDefault(coll => coll.Hzc == hzcThisPart); }
            while (collection == null);

            // 清理打断调用集
            ZhuTqCalculator.CurrentCollections.Remove(collection);

            return InterResult.SUCCESS(collection.Result.SelectMany(nd=>nd.GetInserts<Part>()).ToArray());
        }
    }
}
