/*
 * Deduction calculator marked by ComponentExport for ComponentType.TianPeng with key "MMKZV". It
 * supplies the components to deduct by merging two getZhuangShiComponent queries for the current
 * options, taking their ids and loading them through ComponentDataService.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 天鹏门开洞扣减
    /// </summary>
    /// 
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MMKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取待扣减的构件
        /// </summary>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            IList<ModelInstance> RetComponentList = new List<ModelInstance>();
            var componentList1 = NStore.TianPeng.DednMMQRK.Instance.getZhuangShiComponent(6, i);
            var componentList2 = NStore.TianPeng.DednMMQRK.Instance.getZhuangShiComponent(2, i);
            // The second query's items are appended to the first list in place, so ids come in
            // order, code 6 results then code 2, with duplicates kept.
            componentList2.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { componentList1.Add(item); });
            string[] ComponentIds = componentList1.Select(a => a.Id).ToArray();
            // When both queries returned nothing, the empty list is returned without a lookup.
            if (ComponentIds.Count() == 0)
            {
                return RetComponentList;
            }
            var components = ComponentDataService.GetSimpleComponentByIds(ComponentIds);
            return components;
        }
    }
}
