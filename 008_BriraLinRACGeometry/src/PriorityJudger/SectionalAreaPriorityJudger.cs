/*
 * Ranks two model instances by the summed sectional area of their solids. GetSectionalArea gets
 * each instance's solids through the imported geometry manager for the current model and adds up
 * SectionalArea over them. JudgeDetail returns 1 when the first total is larger and -1 when it is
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
    /// 截面积比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class SectionalAreaPriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SectionalAreaPriorityJudger()
        {
            // Identifies this judger as the sectional-area criterion through Priority.
            Priority = PriorityEnum.SectionalArea;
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
            double? myArea = GetSectionalArea(componentInstance);
            // Both totals are computed before any comparison, so a geometry failure on either
            // instance stops the whole judgement.
            double? otherArea = GetSectionalArea(otherComponentInstance);


            // A missing total on either side makes the pair compare as equal.
            if (myArea == null || otherArea == null)
            {
                return 0;
            }

            if (myArea.Value > otherArea.Value)
            {
                return 1;
            }
            else if (myArea.Value < otherArea.Value)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取截面积
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <returns></returns>
        private double? GetSectionalArea(ModelInstance componentInstance)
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

            // Totals over every solid of the instance; for example, solids with sectional areas
            // 1.5 and 2.5 give 4. Unlike the face area, the total is not rounded and a zero total
            // is still compared.
            return solids.Sum(i => i.SectionalArea());
        }
    }
}
