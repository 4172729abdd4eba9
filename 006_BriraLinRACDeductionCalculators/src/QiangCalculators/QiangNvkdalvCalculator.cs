/*
 * Chooses which ComponentType.墙体 components the component in the options should deduct. It keeps
 * only those that meet it with a positive cached intersection distance and a non-empty intersect
 * face. All other deduction behaviour is inherited from BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;
    using BriraLin.RAC.Geometry;


    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVKDALV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkdalvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Queries 墙体 components scoped by i.ProjectID and i.GetBelongItem(), then filters them.
        /// The result is always a new list, and it is empty when no component passes the filter.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            {
                List<ModelInstance> components = new List<ModelInstance>();
                components.AddRange(QueryComponents(i.ProjectID, ComponentType.墙体, i.GetBelongItem())
                            .FindAll(delegate(ModelInstance component)
                            {
                                double distance = GetInterResultUtils.GetInterResultIntersectDistanceDBCache(new List<object> { i.Component.Component }, component.Component);
                                // The && short-circuits, so IntersectFace runs only for components
                                // whose cached distance is above zero. A distance of exactly 0
                                // excludes the component even if it touches.
                                return distance > 0 && !(GetInterResultUtils.IntersectFace(i.Component.Component, component.Component).IsEmpty());
                            }));
                return components;
            }
        }
    }
}
