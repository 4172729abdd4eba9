/*
 * Comparison registered under PriorityEnum.DecorateTime. After rejecting null arguments, it rates
 * every pair of instances as equal.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 装修时间比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class DecorateTimePriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DecorateTimePriorityJudger()
        {
            // Priority is the only state this judger sets; it never uses the imported managers.
            Priority = PriorityEnum.DecorateTime;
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



            // A constant 0, so this result never depends on either instance's geometry or type.
            return 0;
        }
    }
}
