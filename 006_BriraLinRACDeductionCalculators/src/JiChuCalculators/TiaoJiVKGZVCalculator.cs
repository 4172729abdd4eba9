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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "VKGZV")]
    public class TiaoJiVKGZVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This gathers the TCGZ components on the same level that match either part of the size
        /// code.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // This empty list is returned when the size code lacks two parts, so the method never returns null.
            List<ModelInstance> result = new List<ModelInstance>();

            //1、构件类型为150001，规格中包含“KS*JS”
            string[] keys = i.StandardName.ToString().Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
            if (keys.Length < 2)
            {
                return result;
            }
            // The size code needs two non-empty parts. "KS*JS" gives ["KS","JS"], and a code
            // without "*" gathers nothing. Union removes duplicates found by both lookups and
            // keeps the first-part matches first.
            result = base.GetSameLevelComponents(i, ComponentType.TCGZ, keys[0], new List<string> { keys[0] })
                .Union(FillSameLevelComponents(i, ComponentType.TCGZ, keys[1], new List<string> { keys[1] })).ToList();
            return result;
        }

        public TiaoJiVKGZVCalculator()
        {
        }
    }
}
