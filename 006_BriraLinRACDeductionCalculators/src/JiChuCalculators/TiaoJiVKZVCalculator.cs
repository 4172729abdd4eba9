using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 模版结构 垂直面接触侧面积调极计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "VKZV")]
    public class TiaoJiVKZVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This gathers the ZuanKong components on the same level that match either half of the
        /// size code.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // This empty list is returned when the size code lacks two parts, so the method never returns null.
            List<ModelInstance> result = new List<ModelInstance>();
            //1、构件类型为150001，规格中包含“KT*JT”//150008
            string[] keys = i.StandardName.ToString().Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
            // This requires two non-empty parts around "*". "KT*JT" gives ["KT","JT"]. With fewer
            // parts, nothing is gathered, and a null StandardName throws before
            // the split. Union removes any component matched by both parts.
            if (keys.Length < 2)
            {
                return result;
            }
            result = base.GetSameLevelComponents(i, ComponentType.ZuanKong, keys[0], new List<string> { keys[0] })
                .Union(FillSameLevelComponents(i, ComponentType.ZuanKong, keys[1], new List<string> { keys[1] })).ToList();
            return result;
        }

        public TiaoJiVKZVCalculator()
        {
        }
    }
}
