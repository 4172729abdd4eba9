/*
 * Slab deductions limit the components taken out of a slab to columns, constructional columns and
 * slab openings, and let subclasses subtract a given area under the component's type key.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 板扣减的基类：板的体积减去穿过它的柱和板上的洞口所占的体积。
    /// </summary>
    public partial class BaseBanDeductionCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 板中要扣的构件：柱、板洞。
        /// </summary>
        protected static readonly ComponentType[] DeductTypes =
        {
            ComponentType.Zhu, ComponentType.GouZaoZhu, ComponentType.BanDong
        };

        /// <summary>
        /// Narrows the base lookup to DeductTypes before the usual check that a component has an
        /// element.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            Option = i;
            return GetIntersectComponents(i, DeductTypes).Where(IsDeductComponent).ToList();
        }

        /// <summary>
        /// 从结果中减去给定的面积（按扣减构件的类型记下）。
        /// </summary>
        protected void DecuctArea(CalculatorOptions i, InterResult o, double area)
        {
            Option = i;
            // Uses the same type-number key format as the base class, so these amounts add to the
            // same entry.
            DeductionDicVal(i.DeductComponent == null ? null : ((int)i.DeductComponent.ComponentType).ToString(), area, o);
        }
    }
}
