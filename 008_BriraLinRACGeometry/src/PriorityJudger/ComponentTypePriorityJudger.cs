/*
 * Ranks two model instances by their component category, using a fixed ordered list in which a
 * later position means higher priority. JudgeDetail resolves each instance's category through
 * GetComponentType. That method looks up a type GUID for the reported category and, when one
 * exists, maps it through GetMorePreciseComponentType. JudgeDetail then compares the two list
 * positions. Categories absent from the list share position -1, so they fall below every listed
 * one. Categories not handled by the switch make the comparison throw ArgumentException.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 构件类型优先级比较
    /// </summary>
    [Export(typeof(IPriorityJudger))]
    public class ComponentTypePriorityJudger : BasePriorityJudger
    {
        /// <summary>
        /// 优先级
        /// </summary>
        private readonly IList<ComponentType> Priorities = new List<ComponentType>
                                                               {
                                                                   //排在后边的优先级比较高
                                                                   ComponentType.Illumination,
                                                                   ComponentType.Electricity,
                                                                   ComponentType.VentSystem,
                                                                   ComponentType.Plumping,
                                                                   ComponentType.Pipeline,
                                                                   ComponentType.Drainage,
                                                               };

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComponentTypePriorityJudger()
        {
            // Marks this judger as the component-type criterion for callers that read Priority.
            Priority = PriorityEnum.ComponentType;
        }

        /// <summary>
        /// 重写方法
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        protected override int JudgeDetail(ModelInstance componentInstance, ModelInstance otherComponentInstance)
        {
            // Both arguments are checked here, before any category lookup runs.
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }
            if (otherComponentInstance == null)
            {
                throw new ArgumentNullException("otherComponentInstance");
            }


            //需要进行比较

            int myPriorityIndex = Priorities.IndexOf(GetComponentType(componentInstance));
            // IndexOf gives the position in Priorities, from Illumination at 0 up to Drainage at
            // 5. Construct and HVACInstument are not listed and get -1.
            int otherPriorityIndex = Priorities.IndexOf(GetComponentType(otherComponentInstance));
            // The result's sign follows the difference of positions. For example, Pipeline (4)
            // against Drainage (5) is negative, Drainage against Illumination is positive, and two
            // unlisted categories, both at -1, give 0.
            int factor = myPriorityIndex.CompareTo(otherPriorityIndex);

            //没有类别, 发生碰撞时根据碰撞管路计算条件自行确定.
            return factor;
        }

        /// <summary>
        /// 获取构件类型
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <returns></returns>
        private ComponentType GetComponentType(ModelInstance componentInstance)
        {
            if (componentInstance == null)
            {
                throw new ArgumentNullException("componentInstance");
            }

            // The instance's own reported category is the starting point. The GUID lookup below
            // only decides whether that category also passes through the GUID mapping.
            ComponentType componentType = componentInstance.GetComponentType();
            Guid? typeGuid = GetComponentTypeGuid(componentType);
            // Categories with no associated type GUID are used exactly as reported.
            if (typeGuid == null)
            {
                //直接确定构件类型
                return componentType;
            }

            //确定细类型
            return GetMorePreciseComponentType(typeGuid.Value, componentType);
        }

        /// <summary>
        /// 获取构件类型的Guid
        /// </summary>
        /// <param name="componentType"></param>
        /// <returns></returns>
        private Guid? GetComponentTypeGuid(ComponentType componentType)
        {
            // Every category that can reach this judger must appear in one of these cases; any
            // other value throws and aborts the comparison.
            switch (componentType)
            {
                case ComponentType.Illumination:
                    // Each GUID comes from a singleton type instance, so the same value is later
                    // matched in GetMorePreciseComponentType.
                    return ConstIlluminationFamilyTypeInstance.Instance.Guid;

                case ComponentType.Plumping:
                    return ConstPlumpingFittingFamilyTypeInstance.Instance.Guid;

                case ComponentType.Pipeline:
                case ComponentType.Drainage:
                    // Pipeline and Drainage share the pipe curve type GUID. The general category
                    // therefore has to be passed along for the later step to keep them apart.
                    return ConstPipeCurveTypeInstance.Instance.Guid;

                case ComponentType.Construct:
                case ComponentType.Electricity:
                case ComponentType.VentSystem:
                case ComponentType.HVACInstument:
                    // Returning null sends these categories straight back from GetComponentType
                    // without the GUID mapping.
                    return null;
                default:
                    // Reached by any category not named above, for example one added to the enum
                    // later.
                    throw new ArgumentException();

            }
        }

        /// <summary>
        /// 获取细类型
        /// </summary>
        /// <param name="typeGuid"></param>
        /// <param name="generalType"></param>
        /// <returns></returns>
        private ComponentType GetMorePreciseComponentType(Guid typeGuid, ComponentType generalType)
        {
            // The GUID is tested against the three singleton GUIDs in this order with EqualByGuid,
            // and the first match decides the result.
            if (typeGuid.EqualByGuid(ConstIlluminationFamilyTypeInstance.Instance.Guid))
            {
                return ComponentType.Illumination;
            }
            else if (typeGuid.EqualByGuid(ConstPlumpingFittingFamilyTypeInstance.Instance.Guid))
            {
                return ComponentType.Plumping;
            }
            else if (typeGuid.EqualByGuid(ConstPipeCurveTypeInstance.Instance.Guid))
            {
                // The pipe GUID cannot tell Pipeline from Drainage, so the category passed in is
                // returned unchanged.
                return generalType;
            }

            // Reached only when the GUID matches none of the three singleton GUIDs.
            throw new ArgumentException();
        }
    }
}
