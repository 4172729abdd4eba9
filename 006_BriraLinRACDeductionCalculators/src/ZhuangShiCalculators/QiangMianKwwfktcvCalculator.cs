/*
 * Computes a deducted volume for the wall-hole key "KWWFKTCV". It takes the wall's KW_KW_CEZBHJ
 * value times the hole model's CUT_LENGTH and subtracts a sector area built from the hole width
 * and the angle returned by CaculateArcLength.JisuanDu. Each term is scaled by 0.001 twice, and
 * the result is added to DEDUCT_WALLARCFORMWORKVOLUME only when it is positive.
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
    /// 墙面孔洞弧形体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFKTCV")]
    public class QiangMianKwwfktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var attachValue = GetAttackWallProperty(ComponentType.WALLHOLE, (c) => true);
            if (attachValue == null) return;
            double kwKwCezbhj = 0;
            m_deductComponentNum = 0;
            if (attachValue.ContainsKey(StringConfigUtil.TranslateId("KW_KW_CEZBHJ")))
            {
                kwKwCezbhj = (double)attachValue[StringConfigUtil.TranslateId("KW_KW_CEZBHJ")];
                m_deductComponentNum += 1;
            }
            if (kwKwCezbhj <= 0) return;
            double width = 0.0, height = 0.0, thickness = 0.0;
            // A hole without a Model returns here after the count has already been set, so
            // m_deductComponentNum can be 1 even though no output is added.
            if (i.Component.Model == null) return;
            //宽
            if (i.Component.Properties.ContainsKey(GlobalVar.HoleWidth))
            {
                width = (double)i.Component.Properties[GlobalVar.HoleWidth];
            }
            //高
            if (i.Component.Properties.ContainsKey(GlobalVar.HoleHeight))
            {
                height = (double)i.Component.Properties[GlobalVar.HoleHeight];
            }
            //厚
            thickness = (double.TryParse(i.Component.Model["CUT_LENGTH"], out var thick) ? thick : 0);
            double typeVolume = 0;
            // Height only gates the formula. The second term is a circular sector with radius
            // width/2 over the angle in degrees. For example, 90° and width 1000 give
            // 0.25·π·250000·1e-6 ≈ 0.196.
            typeVolume += width > 0 && height > 0 ?
                (kwKwCezbhj * 0.001 * thickness * 0.001) - (BriraLin.RAC.Geometry.Create.CaculateArcLength.JisuanDu(i.Component) / 360 * System.Math.PI * System.Math.Pow(width / 2, 2) * 0.001 * 0.001) : 0;
            // Example: a value of 2000 with thickness 300 gives 0.6. Subtracting the 0.196 sector
            // from the example above leaves about 0.404, which is output.
            if (typeVolume > 0)
            {
                AddOutputValue(o, ZhuangshiQuantity.DEDUCT_WALLARCFORMWORKVOLUME, typeVolume);
            }
        }
    }
}
