/*
 * Comparison registered under PriorityEnum.Material. After rejecting null arguments, it rates
 * every pair of instances as equal.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;

using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 材质比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class MaterialPriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MaterialPriorityJudger()
        {
            // Priority is the only state this judger sets; it never uses the imported managers.
            Priority = PriorityEnum.Material;
        }

        /// <summary>
        /// 重写方法
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        protected override int JudgeDetail(ModelInstance componentInstance, ModelInstance otherComponentInstance)
        {
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }
            if (otherComponentInstance == null)
            {
                throw new ArgumentNullException("otherComponentInstance");
            }



            // A constant 0, so the result never depends on either instance.
            return 0;
        }
    }
}
