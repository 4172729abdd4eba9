/*
 * Computes a wall-hole deduction area for the key "KWWFKJCBS" from a property of the attached wall
 * and the hole width, and adds it to DEDUCT_WALLINNERSIDEAREA. GetDeductComponents collects
 * deduction components for the selected host by asking each registered wall-hole calculator for
 * its deduction types.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFKJCBS")]
    public class QiangMianKwwfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            Option = i;
            var attachValue = GetAttackWallProperty(ComponentType.WALLHOLE, (c) => true);
            if (attachValue == null) return;

            double kwKcCezbhj = 0;
            m_deductComponentNum = 0;
            // m_deductComponentNum becomes 1 only when the wall carries the translated
            // KW_KC_CEZBHJ key. Otherwise it stays 0 and the method returns at the next check.
            if (attachValue.ContainsKey(StringConfigUtil.TranslateId("KW_KC_CEZBHJ")))
            {
                kwKcCezbhj = (double)attachValue[StringConfigUtil.TranslateId("KW_KC_CEZBHJ")];
                m_deductComponentNum += 1;
            }
            if (kwKcCezbhj <= 0) return;
            double width = 0.0;
            //宽
            if (i.Component.Properties.ContainsKey(GlobalVar.HoleWidth))
            {
                width = (double)i.Component.Properties[GlobalVar.HoleWidth];
            }
            double typeArea = 0;
            // The two 0.001 factors scale the product down by a million: a value of 2000 with
            // width 500 gives 1.0. A missing or non-positive width yields 0, and no output is
            // added.
            typeArea += width > 0 ? kwKcCezbhj * width * 0.001 * 0.001 : 0;
            if (typeArea > 0)
            {
                AddOutputValue(o, ZhuangshiArea.DEDUCT_WALLINNERSIDEAREA, typeArea);
            }
        }

        /// <summary>
        /// 获取墙上类型孔洞构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            List<ModelInstance> notFixedComps = new List<ModelInstance>();
            // Without an Id on the selected component, no host can be matched, so an empty list is
            // returned.
            if (!i.SelectComponent.Properties.ContainsKey(GlobalVar.Id))
                return notFixedComps;
            var attachHostID = i.SelectComponent.Properties[GlobalVar.Id].ToString();
            // Each entry of m_calculators is cast to GlobalCalculator, so an entry of any other
            // type throws InvalidCastException here.
            foreach (var t in m_calculators.Select(c => ((GlobalCalculator)c).Calculator))
            {
                if (t.DependentComponent != ComponentType.WALLHOLE) continue;
                if (t.DeductionComponent == null) continue;
                foreach (var deduct in t.DeductionComponent)
                {
                    // Results are appended in calculator and deduction-type order, and no
                    // duplicate filtering is done here.
                    notFixedComps.AddRange(GetDeduct(attachHostID, t.DependentComponent, deduct));
                }
            }
            return notFixedComps;
        }
    }
}
