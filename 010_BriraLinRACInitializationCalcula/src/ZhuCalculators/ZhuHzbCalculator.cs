/*
 * Returns the parts produced for this owner through ZhuTqCalculator.CurrentCollections. Unlike the
 * CCMS and HZC versions, it matches entries whose Hzb is the owner itself rather than a named
 * child. It waits for a match, removes it and returns the inserts of its results.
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
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "HZB")]
    public class ZhuHzbCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuHzbProperty.FindIn()) return InterResult.FUNCTION_NAME_INVALID;

            Part thisPart = (c.Owner as Part);
            Part fromIp = c.ByIp.IfcAnchor<Part>();
            if (thisPart == null || fromIp == null) return InterResult.OWNER_IP_INVALID;

            // 等待所有打断计算完成
            ZhuTqCalculator.TqResultCollection collection;
            // Loops with no pause until some entry has Hzb equal to the owner; the first such
            // entry supplies the result.
            do { collection = ZhuTqCalculator.CurrentCollections.FirstOrDefault(coll => coll.Hzb == thisPart); }
            while (collection == null);

            // 清理打断调用集
            var removes = ZhuTqCalculator.CurrentCollections.Where(coll => coll.Hzb == thisPart).ToArray();
            foreach (var item in removes)
            {
                ZhuTqCalculator.CurrentCollections.Remove(item);
            }

            return InterResult.SUCCESS(collection.Result.SelectMany(nd => nd.GetInserts<Part>()).ToArray());
        }
    }
}
