/*
 * Finds what a balcony deducts: it stores the options on the calculator, takes the walls, lintels
 * and precast lintels that meet the balcony, and keeps only those that IsDeductComponent accepts.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 阳台扣减的基类：阳台的量减去与它相交的墙和过梁所占的量。
    /// </summary>
    public class BaseYangTaiDeductionCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 阳台中要扣的构件：墙、过梁。
        /// </summary>
        protected static readonly ComponentType[] DeductTypes =
        {
            ComponentType.Qiang, ComponentType.GuoLiang, ComponentType.YuZhiGuoLiang
        };

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            Option = i;
            // Only the three kinds in DeductTypes are queried; IsDeductComponent then narrows that
            // set further.
            return GetIntersectComponents(i, DeductTypes).Where(IsDeductComponent).ToList();
        }
    }
}
