/*
 * Ranks two model instances by an integer layer value that GetLayer returns for each. Null
 * arguments are rejected first, and a larger layer gives a positive result.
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
    /// 层优先级比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public partial class LayerPriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LayerPriorityJudger()
        {
            // Identifies this judger as the layer criterion through Priority.
            Priority = PriorityEnum.Layer;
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
            int myLayer = GetLayer(componentInstance);
            // Both layers are read before comparing; unlike the area-based judgers, no null case
            // is modelled here.
            int otherLayer = GetLayer(otherComponentInstance);

            // The result's sign follows the layer difference. For example, layer 3 against layer 1
            // is positive, layer 1 against 3 is negative, and equal layers give 0.
            return myLayer.CompareTo(otherLayer);
        }
    }
}
