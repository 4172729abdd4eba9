/*
 * Selects the foundations a column reaches into, so that the shared deduction can take their
 * overlap out of the column. Only the five listed foundation types are looked for.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 柱扣减的基类：柱的体积减去它伸入的基础（独立基础、条基、筏板、桩、柱墩）所占的体积。
    /// </summary>
    public partial class BaseZhuDeductionCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 柱伸入的基础。
        /// </summary>
        protected static readonly ComponentType[] FoundationTypes =
        {
            ComponentType.DuJiChengTai, ComponentType.TiaoJiJiChuLiang, ComponentType.FaBan, ComponentType.ZhuangJi,
            ComponentType.ZhuDun
        };

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Option is stored before filtering, so that members reading Option during this call
            // and after it see these options.
            Option = i;
            return GetIntersectComponents(i, FoundationTypes).Where(IsDeductComponent).ToList();
        }
    }
}
