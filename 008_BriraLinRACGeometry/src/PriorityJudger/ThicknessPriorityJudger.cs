/*
 * Ranks two model instances by a thickness value built from their solids. GetThickness gets each
 * instance's solids through the imported geometry manager for the current model and sums Width
 * times Height over them. JudgeDetail returns 1 when the first total is larger and -1 when it is
 * smaller. It returns 0 when the totals are equal or when either instance has no solids.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;

using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;

using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 厚度比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class ThicknessPriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ThicknessPriorityJudger()
        {
            // Identifies this judger as the thickness criterion through Priority.
            Priority = PriorityEnum.Thickness;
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


            //需要进行比较
            double? myThickness = GetThickness(componentInstance);
            // Both values are computed before any comparison, so a geometry failure on either
            // instance stops the whole judgement.
            double? otherThickness = GetThickness(otherComponentInstance);


            // A missing value on either side makes the pair compare as equal.
            if (myThickness == null || otherThickness == null)
            {
                return 0;
            }

            if (myThickness.Value > otherThickness.Value)
            {
                return 1;
            }
            else if (myThickness.Value < otherThickness.Value)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取厚度
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <returns></returns>
        private double? GetThickness(ModelInstance componentInstance)
        {
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }

            // Needs RevitModelManager and GeometryManager to be filled by composition before the
            // first call.
            var solids = GeometryManager.GetModelInstanceSolids(componentInstance.ID, RevitModelManager.CurrentModel);
            if (solids.IsNullOrEmpty())
            {
                // Null means no solids, which JudgeDetail treats as no preference.
                return null;
            }

            // Each solid contributes its width times its height, and the products are added. For
            // example, solids of 2 by 3 and 1 by 4 give 6 + 4 = 10. The total is not rounded
            // before comparison.
            return solids.Sum(i => i.Width() * i.Height());
        }
    }
}
