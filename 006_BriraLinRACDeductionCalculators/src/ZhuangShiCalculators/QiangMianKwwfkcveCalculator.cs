/*
 * Wall-hole deduction calculator for the key "KWWFKCVE". It overrides the deduction step so that
 * it only looks up the attached wall-hole properties and resets the deduction count, and it never
 * adds an output value.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLHOLE, "KWWFKCVE")]
    public class QiangMianKwwfkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var attachValue = GetAttackWallProperty(ComponentType.WALLHOLE,c=>true);
            if (attachValue == null) return;
            // The count is zeroed only when a property map was found. A null lookup returns first
            // and leaves whatever count was already there.
            m_deductComponentNum = 0;
        }
    }
}
