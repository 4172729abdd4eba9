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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "VKDJV")]
    public class TiaoJiVKDJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This gathers the TCDJX components on the same level that match either part of the size
        /// code.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // This empty list is always replaced below, so the method never returns null.
            List<ModelInstance> result = new List<ModelInstance>();
            //1、构件类型为150001，规格中包含“KD*JD”
            string[] keys = i.StandardName.ToString().Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
            if (keys.Length < 2)
            {
                return result;
            }
            // The size code must have at least two parts. "KD*JD" splits into ["KD","JD"], but
            // "KD" alone yields no components. RemoveEmptyEntries means "KD**JD" still yields two
            // parts. Union drops duplicates and keeps the first-part matches first.
            result = base.GetSameLevelComponents(i, ComponentType.TCDJX, keys[0], new List<string> { keys[0] })
                .Union(FillSameLevelComponents(i, ComponentType.TCDJX, keys[1], new List<string> { keys[1] })).ToList();
            return result;
        }

        public TiaoJiVKDJVCalculator()
        {
        }
    }
}
