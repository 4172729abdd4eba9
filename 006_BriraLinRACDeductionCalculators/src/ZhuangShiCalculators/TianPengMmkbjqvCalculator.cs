/*
 * Deduction calculator marked by ComponentExport for ComponentType.TianPeng with key "MMKBJQV"
 * that supplies only the components to deduct. DednMMQRK looks up ids related to the current
 * component id, and ComponentDataService loads them as simple components.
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
    /// 门扣除保温隔热墙体
    /// </summary>
    /// 
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MMKBJQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmkbjqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取门保温隔热层
        /// </summary>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            IList<ModelInstance> RetComponentList = new List<ModelInstance>();
            // The code 4 and i.ComponentId go straight to the lookup, which returns string ids.
            string[] ComponentIds = NStore.TianPeng.DednMMQRK.Instance.getComponentIdByDecutCoponentId(4, i.ComponentId);
            // No ids returns the new empty list without a ComponentDataService call.
            if (ComponentIds.Count() == 0)
            {
                return RetComponentList;
            }
            var components = ComponentDataService.GetSimpleComponentByIds(ComponentIds);
            return components;
        }
    }
}
