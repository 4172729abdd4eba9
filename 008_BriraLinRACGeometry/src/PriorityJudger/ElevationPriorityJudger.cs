/*
 * Ranks two model instances by the area-weighted mean elevation of their upward-facing faces.
 * GetElevation gets each instance's faces through the imported managers and weights each face's
 * elevation by its area. JudgeDetail returns 1 when the first mean is higher and -1 when it is
 * lower. It returns 0 when the means are equal or when either instance has no faces.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 高程比较器
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class ElevationPriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ElevationPriorityJudger()
        {
            // Identifies this judger as the elevation criterion through Priority.
            Priority = PriorityEnum.Elevation;
        }

        /// <summary>
        /// 重写方法
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        protected override int JudgeDetail(ModelInstance componentInstance, ModelInstance otherComponentInstance)
        {
            //需要进行比较

            double? myElevation = GetElevation(componentInstance);
            // Both elevations are computed before any comparison, so a failure on either instance
            // stops the whole judgement.
            double? otherElevation = GetElevation(otherComponentInstance);

            // A missing elevation on either side makes the pair compare as equal.
            if (myElevation == null || otherElevation == null)
            {
                return 0;
            }

            if (myElevation.Value > otherElevation.Value)
            {
                return 1;
            }
            else if (myElevation.Value < otherElevation.Value)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取高度
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <returns></returns>
        private double? GetElevation(ModelInstance componentInstance)
        {     
            // Reads componentInstance.ID directly, so the instance must not be null when it gets
            // here.
            var faces = GeometryManager.GetModelInstanceFaces(componentInstance.ID, RevitModelManager.CurrentModel);
            if (faces.IsNullOrEmpty())
            {
                return null;
            }

            // Only faces with a normal Z above 0 count, including tilted ones. For example, faces
            // of area 2 at elevation 10 and area 3 at elevation 20 give 2*10 + 3*20 = 80.
            double calElevation = faces.Sum(i => i.FaceNormal().Z > 0 ? i.Elevation() * i.Area : 0);

            // Dividing by the total area of the same faces gives the weighted mean, 80 / 5 = 16 in
            // the example. The mean is then passed through RoundToDecimal(12).
            return (calElevation / faces.Sum(i => i.FaceNormal().Z > 0 ? i.Area : 0)).RoundToDecimal(12);
        }
    }
}
