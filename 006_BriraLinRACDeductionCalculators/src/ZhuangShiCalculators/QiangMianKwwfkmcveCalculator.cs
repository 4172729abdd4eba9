/*
 * Deduction calculator for the key "KWWFKMCVE". It multiplies the wall's translated KW_KM_CEZBHJ
 * value by the hole width, scales the product by 0.001 twice, and adds a positive result to
 * DEDUCT_WALLAREA. Unlike the KWWFKJCBS calculator, it does not assign Option before the lookup.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面孔洞外放侧壁长度计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFKMCVE")]
    public class QiangMianKwwfkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var attachValue = GetAttackWallProperty(ComponentType.WALLHOLE, (c)=>true);
            if (attachValue == null) return;
            double kwKmCezbhj = 0;
            m_deductComponentNum = 0;

            if (attachValue.ContainsKey(StringConfigUtil.TranslateId("KW_KM_CEZBHJ")))
            {
                kwKmCezbhj = (double)attachValue[StringConfigUtil.TranslateId("KW_KM_CEZBHJ")];
                m_deductComponentNum += 1;
            }
            // A missing key leaves the value at 0, so the method returns here with
            // m_deductComponentNum at 0 and nothing added.
            if (kwKmCezbhj <= 0) return;
            double width = 0.0;
            //宽
            if (i.Component.Properties.ContainsKey(GlobalVar.HoleWidth))
            {
                width = (double)i.Component.Properties[GlobalVar.HoleWidth];
            }
            double typeArea = 0;
            // Example: a value of 1500 with width 800 gives 1500·800·1e-6 = 1.2. A zero width
            // gives 0, and no output follows.
            typeArea += width > 0 ? kwKmCezbhj * width * 0.001 * 0.001 : 0;
            if (typeArea > 0)
            {
                AddOutputValue(o, ZhuangshiArea.DEDUCT_WALLAREA, typeArea);
            }
        }
    }
}
