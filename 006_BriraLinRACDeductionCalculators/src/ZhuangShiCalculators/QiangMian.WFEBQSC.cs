/*
 * Deduction calculator exported as "WFEBQSC". After seeding quantity and isDuplicate, it gathers
 * WDQ-category instances from the first ghost group whose "DWQSJ" is zero or less. It hands them
 * to SetCommonDeductionThings as the components to deduct.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Categories;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "WFEBQSC")]
    public class QiangMianWfebqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参数准备
            ModelInstance modelInstance = i.DebectInstance;
            //计算开始
            o.Parameters.Add(modelInstance, "计算数量", "1");
            o.Parameters.Add(modelInstance, "isDuplicate", "False");
            #endregion

            #region 扣减构件
            List<ModelInstance> buildComponentList = new List<ModelInstance>();

            // There is no Id filter, so this instance itself is included if it carries the WDQ
            // category and passes the test below.
            IList<ModelInstance> outwalls = modelInstance.RecentGhostCompoents.Values[0].Where(tmp =>
                tmp.Categories.Contains(ComponentCategories.WDQ.Code)).ToList();
            foreach (var item in outwalls)
            {
                // A missing "DWQSJ" becomes 0.0 and is kept. For example, 150 is dropped, while
                // -50 or an absent value is kept.
                var qsgdbj = item.Properties.GetFirstOrDefaultValue<object>("DWQSJ") ?? 0.0;
                if (Convert.ToDouble(qsgdbj) <= 0)
                {
                    buildComponentList.Add(item);
                }
            }

            var result = this.SetCommonDeductionThings(modelInstance, o, buildComponentList);
            #endregion
        }
    }
}
