/*
 * Ranks two model instances by the total area of their horizontal faces. JudgeDetail calls GetArea
 * once per instance. GetArea gets the faces through the imported geometry manager for the current
 * model and adds up the horizontal ones. The result is 1 or -1 depending on which sum is larger.
 * The pair compares as equal (0) when the sums match, or when either instance has no faces or no
 * horizontal area.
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
    /// 面积比较器
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class AreaPriorityJudger : BasePriorityJudger
    {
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
            double? myArea = GetArea(componentInstance);
            // Both areas are computed before any comparison, so a geometry failure on either
            // instance stops the whole judgement.
            double? otherArea = GetArea(otherComponentInstance);

            //不用进行面积比较
            if (myArea == null || otherArea == null)
            {
                // Either side lacking a usable area yields 0, so this judger expresses no
                // preference for the pair.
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
        /// Returns null for "not comparable" rather than 0, so JudgeDetail can tell a missing area
        /// apart from a real one.
        /// </summary>
        private double? GetArea(ModelInstance componentInstance)
        {
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }

            // Needs RevitModelManager and GeometryManager to be filled by composition before the
            // first call.
            var faces = GeometryManager.GetModelInstanceFaces(componentInstance.ID, RevitModelManager.CurrentModel);
            if (faces.IsNullOrEmpty())
            {
                return null;
            }
            
            // Only faces whose normal Z is exactly 1 or -1 count, meaning faces pointing straight
            // up or down. For example, faces of area 2 (Z=1), 3 (Z=-1) and 5 (Z=0) sum to 5. A
            // slightly tilted face adds nothing.
            double horArea = faces.Sum(i => Math.Abs(i.FaceNormal().Z) == 1 ? i.Area : 0);

            // A zero sum becomes null, so an instance with no horizontal faces is skipped rather
            // than ranked smallest. Any other sum is passed through RoundToDecimal(12) before it
            // is compared.
            return horArea == 0 ? (double?)null : horArea.RoundToDecimal(12);
        }
    }
}
