/*
 * Ranks two model instances by whether each may collide with the other. It uses NoCollsion, a
 * table from a component category to the local names of categories it must not collide with.
 * JudgeDetail asks CanCollision in both directions, and an instance that is barred from colliding
 * outranks one that is allowed. CanCollision reads a type name for each instance through
 * GetTypeName and maps it to a category with GetComponentType. It then checks whether the first
 * category's table entry contains the second category's GetLocalName.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 构件类型优先级比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public partial class ConstructTypePriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 不可碰撞类型
        /// </summary>
        private readonly IDictionary<ComponentType, IList<string>> NoCollsion = new Dictionary
            <ComponentType, IList<string>>
                                                                                 {
                                                                                 {ComponentType.Electricity, new List<string>{ "基础", "楼梯"}},
                                                                                  {ComponentType.VentSystem, new List<string>{ "基础"}},
                                                                                   {ComponentType.HVACInstument, new List<string>{ "电气" }}
                                                                                  
                                                                                 };

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConstructTypePriorityJudger()
        {
            // Identifies this judger as the construct-type criterion through Priority.
            Priority = PriorityEnum.ConstructType;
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
            bool myCanCollision = CanCollision(componentInstance, otherComponentInstance);
            // Both directions are needed because the table is not symmetric: an entry for one
            // category says nothing about the reverse pair.
            bool otherCanCollision = CanCollision(otherComponentInstance, componentInstance);
            // Only an asymmetric result decides. If the first may collide and the second may not,
            // the result is -1; the reverse gives 1; both allowed or both barred give 0. For
            // example, an Electricity instance whose partner's local name is in its list is
            // barred. If the partner's category has no table entry, the partner is allowed, so the
            // result is 1.
            int factor = myCanCollision && (!otherCanCollision) ? -1 : ((!myCanCollision) && otherCanCollision ? 1 : 0);

            //没有类别, 发生碰撞时根据碰撞管路计算条件自行确定.
            return factor;
        }

        /// <summary>
        /// 判断两构件是否可碰撞
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        private bool CanCollision(ModelInstance componentInstance, ModelInstance otherComponentInstance)
        {
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }
            if (otherComponentInstance == null)
            {
                throw new ArgumentNullException("otherComponentInstance");
            }

            // A blank type name on either side means no rule can apply, so collision is allowed.
            string cDesc = GetTypeName(componentInstance);
            if (string.IsNullOrWhiteSpace(cDesc))
            {
                return true;
            }

            string descOfOther = GetTypeName(otherComponentInstance);
            if (string.IsNullOrWhiteSpace(descOfOther))
            {
                return true;
            }

            // The categories are taken from the type-name strings, not from the instances
            // directly.
            ComponentType myComponentType = GetComponentType(cDesc);
            ComponentType otherComponentType = GetComponentType(descOfOther);
            // Categories without a table entry have no restrictions; only Electricity, VentSystem
            // and HVACInstument have entries.
            if (!NoCollsion.ContainsKey(myComponentType))
            {
                return true;
            }

            IList<string> otherComponentTypes = NoCollsion[myComponentType];
            // Matching is by exact string equality against the other category's local name, so the
            // table strings must match what GetLocalName returns.
            return !otherComponentTypes.Contains(otherComponentType.GetLocalName());

        }
    }
}
