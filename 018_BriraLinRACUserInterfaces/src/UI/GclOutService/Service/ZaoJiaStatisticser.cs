using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Service
{
    /// <summary>
    /// 造价工程量统计器: what the cost program is handed of a component: its calculated results. A
    /// property is the result of that name; the output rules are one combination per quantity result
    /// (text results are no quantity), named and measured as its property item.
    /// </summary>
    public class ZaoJiaStatisticser : IRuleStatisticser
    {
        public ComponentProperty GetProperty(ComponentInstance instance, string name)
        {
            var modelInstance = instance as ModelInstance;
            if (modelInstance == null || modelInstance.AnalysisStatus == null)
            {
                return null;
            }
            return modelInstance.AnalysisStatus.GetResult(name);
        }

        public IList<QuantitiesCombinationItem> GetOutputRules(ModelInstance instance)
        {
            var rules = new List<QuantitiesCombinationItem>();
            if (instance == null || instance.AnalysisStatus == null)
            {
                return rules;
            }
            var status = instance.AnalysisStatus;
            foreach (var result in status.Results)
            {
                var item = status.PropertyItems.FirstOrDefault(p => p.Name == result.Key);
                if (item != null && (item.DataType == DataType.Data_Char || item.DataType == DataType.Data_String))
                {
                    continue;
                }
                rules.Add(new QuantitiesCombinationItem
                {
                    IsValid = true,
                    IsOutput = true,
                    Name = result.Key,
                    Code = item == null ? result.Value.Code : item.Code,
                    Unit = item == null ? null : item.Unit,
                    Expression = result.Value.Express
                });
            }
            return rules;
        }
    }
}
