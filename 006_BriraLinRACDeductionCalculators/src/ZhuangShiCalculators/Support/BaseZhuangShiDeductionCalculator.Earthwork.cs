using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The indoor fill under a skirting: what the components of a kind, or of a ground tier, take
    /// from it.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The fill the components of the type meeting the host take: their volume inside it plus
        /// their plan area times the offset (m); taken off the value when deduct is set, always
        /// recorded under this calculator's code.
        /// </summary>
        protected void CalcShiNeiKongTianTianFangWa(CalculatorOptions i, InterResult o, ComponentType type, double offset, bool deduct = true)
        {
            Option = i;
            var host = i.BaseComponent;
            var components = i.DeductComponent != null ? new List<ModelInstance> { i.DeductComponent }
                : CurrentModel.GetIntersectComponents(host);
            var volume = components.Where(c => c.ComponentType == type)
                .Sum(c => GetDeductVolume(host, c) + c.CalculateQuantity(QuantityType.Area) * offset * 1000.0);
            if (deduct)
            {
                DeductionDicVal(ZhuangShiNum, volume, o);
            }
            else if (volume != 0.0)
            {
                o.AddValue(ZhuangShiNum, volume);
            }
        }

        /// <summary>
        /// The area on the host of the components meeting it whose define is of the ground tier,
        /// plus the offset, taken off the value under this calculator's code.
        /// </summary>
        protected void CalcTiJiaoToField(CalculatorOptions i, InterResult o, string groundTier, double offset)
        {
            Option = i;
            var host = i.BaseComponent;
            var components = i.DeductComponent != null ? new List<ModelInstance> { i.DeductComponent }
                : CurrentModel.GetIntersectComponents(host);
            var area = components.Where(c => c.ComponentDef != null && c.ComponentDef.Name != null && c.ComponentDef.Name.Contains(groundTier))
                .Sum(c => GetDeductArea(host, c) + offset);
            DeductionDicVal(ZhuangShiNum, area, o);
        }
    }

    /// <summary>
    /// The names of the ground tiers.
    /// </summary>
    public static class EntityPalette
    {
        public const string GroundTierName2 = "GroundTier2";
        public const string GroundTierName3 = "GroundTier3";
    }
}
