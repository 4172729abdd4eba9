/*
 * Registers deduction calculators for stair components with MEF, one class per deduction code in
 * its ComponentExport attribute, each created fresh per import because of the NonShared policy.
 * Most classes add nothing and take all their behaviour from BaseDeductionCalculator. The SKLV,
 * SKWQV and SKNQV calculators override GetDeductComponents: they pick candidate instances from the
 * stair's floor area according to the option's InstanceType, drop members not flagged as stand
 * components, then apply a further filter of their own. The SBLS calculator lets the base
 * deduction run first and then narrows the inherited deductComponents list by height.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Core;


namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    /// <summary>
    /// 楼梯和楼梯扣洞口高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKLV")]
    public class LouTiSklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取扣减几何对象集合，对于这些对象进行扣减
        /// </summary>
        /// <param name="i">扣减算法选项</param>
        /// <returns>扣减几何对象集合</returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            IPropertyManager propertyManager = i.PropertyManager;

            //构件分组，区域组合，三种情况
            IList<ModelInstance> results = i.OptionComponent.InstanceType == ModelInstanceType.FIXALLAREACOMPONENTSSTARTROOOMFORALLSTOREY
                                ? i.Component.Location.FloorArea.GetEntitiesStartRoom(i.Component)
                                : (i.OptionComponent.InstanceType == ModelInstanceType.FIXSIGLEAREACOMPONENTSTART
                                                       ? i.Component.Location.FloorArea.GetEntitiesStart(i.Component)
                                                       : i.Component.Location.FloorArea.GetEntitiesStartExceptCommitRemove(i.Component));
            // Instances that are not members pass unchanged; a member passes only when its
            // IsStandComponent property value reads as true, so ordinary members never take part
            // in this deduction.
            results =
                results.Where(
                    ins =>
                        ins.ComponentType != ComponentType.MEMBER ||
                        ins.GetPropertyValue(MyConnectSolutionConstance.IsStandComponent).GetValue<bool>()).ToList();
            // This second pass keeps each instance whose IsLayout attribute is absent or false and
            // drops those marked true.
            return results.Where(ins =>
            {
                //为满足次级别扣减使用;
                if (ins.GetAttribute(MyConnectSolutionConstance.IsLayout) == null)
                {
                    // An instance with no IsLayout attribute at all counts as not laid out, so it
                    // stays in the result.
                    return true;
                }

                // The unboxing cast expects the stored attribute to be a boolean; a value of any
                // other type would throw here instead of being filtered out.
                var isLayout = (bool?)ins.GetAttribute(MyConnectSolutionConstance.IsLayout);
                // Only an explicit false keeps the instance; true drops it.
                return isLayout == false;
            }).ToList();
        }
    }

    /// <summary>
    /// 楼梯扣洞口面
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKQLV")]
    public class LouTiSkqlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣改造线
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKGZV")]
    public class LouTiSkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣保温层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣其他构件(并砖)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKBTCB")]
    public class LouTiSkbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣外墙踢脚线
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKWQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取扣减几何对象集合，对于这些对象进行扣减
        /// </summary>
        /// <param name="i">扣减算法选项</param>
        /// <returns>扣减几何对象集合</returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // With FIXALLAREACOMPONENTSSTART the candidates come from GetEntitiesStartRoom, and
            // every other InstanceType falls back to GetEntitiesStart; unlike the SKLV calculator
            // there is no third branch.
            var results = i.OptionComponent.InstanceType == ModelInstanceType.FIXALLAREACOMPONENTSSTART
                              ? i.Component.Location.FloorArea.GetEntitiesStartRoom(i.Component)
                              : i.Component.Location.FloorArea.GetEntitiesStart(i.Component);

            // The as-cast yields null when the IsStandComponent attribute is missing or not a
            // boolean, and null never equals true, so such members are dropped just like members
            // flagged false.
            results =
                results.Where(
                    ins =>
                    ins.ComponentType != ComponentType.MEMBER ||
                    ins.GetAttribute(MyConnectSolutionConstance.IsStandComponent) as bool? == true).ToList();

            // Every survivor must also pass IsIntersectTranscendence, which removes
            // non-components, generic models and walls that cannot be calculated.
            return results.Where(this.IsIntersectTranscendence).ToList();
        }

        /// <summary>
        /// 筛选参与扣减的构件
        /// </summary>
        /// <param name="i">构件实例</param>
        /// <returns>是否参与计算</returns>
        private bool IsIntersectTranscendence(ModelInstance i)
        {
            // Instances that do not implement IComponent carry no component type to check and are
            // excluded outright.
            var com = i as IComponent;
            if (com == null)
            {
                return false;
            }

            // Generic models never take part in this deduction.
            if (com.ComponentType == ComponentType.GENERICMODEL)
            {
                return false;
            }

            // Walls are kept only when IfCanCalculate is not false; other component types skip
            // this check.
            if ((com.ComponentType == ComponentType.WALL) && (com.IfCanCalculate == false))
            {
                return false;
            }

            // Anything reaching here, including members already admitted as stand components,
            // takes part in the deduction.
            return true;
        }
    }

    /// <summary>
    /// 楼梯扣减计算器(SKZV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKZV")]
    public class LouTiSkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣减计算器(SKZTV)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKZTV")]
    public class LouTiSkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 楼梯扣非外墙踢脚线
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKNQV")]
    public class LouTiSknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取扣减几何对象集合，对于这些对象进行扣减
        /// </summary>
        /// <param name="i">扣减算法选项</param>
        /// <returns>扣减几何对象集合</returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Candidate selection and the member filter follow the same rules as the SKWQV
            // calculator, so the two calculators return the same set for the same options.
            var results = i.OptionComponent.InstanceType == ModelInstanceType.FIXALLAREACOMPONENTSSTART
                              ? i.Component.Location.FloorArea.GetEntitiesStartRoom(i.Component)
                              : i.Component.Location.FloorArea.GetEntitiesStart(i.Component);

            results =
                results.Where(
                    ins =>
                    ins.ComponentType != ComponentType.MEMBER ||
                    ins.GetAttribute(MyConnectSolutionConstance.IsStandComponent) as bool? == true).ToList();

            return results.Where(this.IsIntersectTranscendence).ToList();
        }

        /// <summary>
        /// 筛选参与扣减的构件
        /// </summary>
        /// <param name="i">构件实例</param>
        /// <returns>是否参与计算</returns>
        private bool IsIntersectTranscendence(ModelInstance i)
        {
            // Same exclusion rules as the SKWQV filter: non-components, generic models, and walls
            // whose IfCanCalculate is false.
            var com = i as IComponent;
            if (com == null)
            {
                return false;
            }

            if (com.ComponentType == ComponentType.GENERICMODEL)
            {
                return false;
            }

            if ((com.ComponentType == ComponentType.WALL) && (com.IfCanCalculate == false))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 楼梯扣压顶
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 台阶扣台阶
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STAIR, "SBLS")]
    public class LouTiSblsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 对几何对象进行扣减计算得到扣减后结果
        /// </summary>
        /// <param name="i">扣减算法选项</param>
        /// <param name="o">扣减算法输出</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The base deduction runs first; the loop below then reads and narrows
            // this.deductComponents as it stands after that call.
            base.DedcutCompoent(i, o);

            // foreach evaluates this.deductComponents once, so reassigning the field inside the
            // loop does not change what is iterated: every component in the list present at loop
            // start is visited, even ones already filtered out, and each narrowing applies to the
            // result of the previous one.
            foreach (var component in this.deductComponents)
            {
                // This is the top point of the component's geometry; a component without one
                // (null) sets no height limit and is skipped.
                var max = GeometryMath.GetGeometryMaxZ(component as Geometry, new LeaveOutHelper("geometry", null));

                if (max == null)
                {
                    continue;
                }

                // ZPosition offsets the top height, so the cut-off used below is max.Z plus this
                // value.
                var zposition = RAC.CalculateBase.PropertyAdapter.ComponentExtension.ZPosition(component as Geometry);
                // Keeps instances whose lowest point is no more than 0.01 below the cut-off: with
                // max.Z 3.0 and zposition 0.5 the cut-off is 3.5, so a min Z of 3.495 gives -0.005
                // and stays, while 3.2 gives -0.3 and is removed.
                this.deductComponents =
                    this.deductComponents.Where(
                        ins => (GeometryMath.GetGeometryMinZ(ins as Geometry).Z - (max.Z + zposition)) > -0.01).ToList();
            }
        }
    }
}
