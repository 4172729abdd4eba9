/*
 * Computes how much of a host component is taken out by the components that meet it, and subtracts
 * that from a calculation result. The DedcutCompoent overloads either deduct the one component
 * named in the options, or fetch the intersecting components from the current model and deduct
 * each in turn. DeductOne gates each pair through ShouldDedcuct, measures the overlap as a volume
 * or a facing area via GetDeductSolid, and records it with DeductionDicVal. The Option property
 * holds the options of the call in progress, so Compoent and CalculatePropertyValue only work
 * after an entry point has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// 扣减计算器的基类：宿主构件（CalculatorOptions.BaseComponent）的量减去与它相交的构件
    /// （CalculatorOptions.DeductComponent）所占的量。相交的构件取自当前模型的相交构件管理器；
    /// 扣减量是两者实体的交（宿主中的洞口为洞口自身的实体），面类构件（装饰）扣面积，其余扣体积，
    /// 面积以平方毫米、体积以立方毫米计，与初始化计算器的结果同一单位。
    /// </summary>
    public abstract partial class AbstractInstanceCalculator : IDeductionCalculator
    {
        /// <summary>
        /// Scales lengths from the geometry's units to millimetres. Volumes use its cube and areas
        /// its square.
        /// </summary>
        private const double MmPerFoot = GeometryUtils.Feet2MilliMeter;

        /// <summary>
        /// 装饰（面）类的构件类型：它们的量是面积。
        /// </summary>
        private static readonly ComponentType[] FaceComponentTypes =
        {
            ComponentType.DiMian, ComponentType.TianPeng, ComponentType.TiJiao, ComponentType.QiangQun,
            ComponentType.QiangMian, ComponentType.QiTaMian, ComponentType.WuMian, ComponentType.ZiDingYiMian
        };

        /// <summary>
        /// 正在计算的扣减的选项（DedcutCompoent 进入时设定）。
        /// </summary>
        protected CalculatorOptions Option { get; set; }

        /// <summary>
        /// 被扣减的构件（宿主）。
        /// </summary>
        protected ModelInstance Compoent
        {
            // Follows Option, so it is null until GetDeductComponents, DedcutCompoent or
            // GetDefaultDeductComponents has stored options.
            get { return Option == null ? null : Option.BaseComponent; }
        }

        /// <summary>
        /// 本次扣减找到的扣减构件。
        /// </summary>
        protected IList<ModelInstance> Components { get; set; }

        #region IDeductionCalculator

        /// <summary>
        /// 与宿主相交且应扣减的构件。
        /// </summary>
        public virtual IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            // Stored before filtering so that overrides of IsDeductComponent can read the current
            // options.
            Option = options;
            return GetIntersectComponents(options).Where(IsDeductComponent).ToList();
        }

        /// <summary>
        /// 宿主减去扣减构件的量；没有指定扣减构件时逐个扣减 GetDeductComponents 的构件。
        /// </summary>
        public virtual void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            DedcutCompoent(options, result, null, false);
        }

        #endregion

        /// <summary>
        /// 按扣减规则（SqlDefind 的键，记入结果）扣减；byArea 为真时扣构件在宿主面上的面积，
        /// 否则面类宿主扣面积、其余扣体积。
        /// </summary>
        public virtual void DedcutCompoent(CalculatorOptions options, InterResult result, string deductionKey, bool byArea = false)
        {
            Option = options;
            // A component already named in the options means a single-pair deduction. No
            // intersection lookup happens in that case.
            if (options.DeductComponent != null)
            {
                DeductOne(options, result, deductionKey, byArea);
                return;
            }

            // Iterates a copy, so Components can be replaced during the loop without breaking
            // enumeration.
            Components = GetDeductComponents(options) ?? new List<ModelInstance>();
            foreach (var component in Components.ToList())
            {
                // The shared options object carries the current pair into DeductOne and any
                // overrides it reaches.
                options.DeductComponent = component;
                try
                {
                    DeductOne(options, result, deductionKey, byArea);
                }
                finally
                {
                    // Reset even on an exception, so the options do not stay on the
                    // single-component path for the next call.
                    options.DeductComponent = null;
                }
            }
        }

        private void DeductOne(CalculatorOptions options, InterResult result, string deductionKey, bool byArea)
        {
            if (!ShouldDedcuct(options))
            {
                return;
            }
            // Area is used when the caller asks for it or when the host is a finish type, because
            // finish quantities are areas. All other hosts give volume.
            var quantity = byArea || IsFaceComponent(options.BaseComponent)
                ? GetDeductArea(options.BaseComponent, options.DeductComponent)
                : GetDeductVolume(options.BaseComponent, options.DeductComponent);
            // An explicit rule key wins. Otherwise the amount is recorded under the component
            // type's number.
            DeductionDicVal(deductionKey ?? GetDeductionKey(options.DeductComponent), quantity, result);
        }

        /// <summary>
        /// 扣减构件是否要从宿主中扣除：两者都在、不是同一构件、构件可扣，且扣减规则（有规则时）
        /// 标明扣减这一类构件。
        /// </summary>
        protected virtual bool ShouldDedcuct(CalculatorOptions options)
        {
            var host = options.BaseComponent;
            var component = options.DeductComponent;
            // Comparing ids stops a component from deducting itself.
            if (host == null || component == null || host.Id == component.Id || !IsDeductComponent(component))
            {
                return false;
            }
            // A single DeductionRuleItem takes precedence, and the list is consulted only when it
            // is null. Null entries in the list are ignored.
            var rules = new List<Core.DB.Rules.DeductionRuleItem>();
            if (options.DeductionRuleItem != null)
            {
                rules.Add(options.DeductionRuleItem);
            }
            else if (options.DeductionRuleItemList != null)
            {
                rules.AddRange(options.DeductionRuleItemList.Where(rule => rule != null));
            }
            // With no rules every valid pair is deducted. Otherwise a rule must have a mode other
            // than Normal and a type that is either Null (any type) or the component's own.
            // Example: one rule of mode Normal means nothing is deducted; one non-Normal rule with
            // type Null deducts every component.
            return rules.Count == 0 || rules.Any(rule => rule.DeductMode != DeductMode.Normal
                                                         && (rule.DeductTypeId == ComponentType.Null || rule.DeductTypeId == component.ComponentType));
        }

        /// <summary>
        /// 构件可否扣减：有图元（有实体可量）。
        /// </summary>
        protected virtual bool IsDeductComponent(ModelInstance component)
        {
            return component != null && component.Instance != null;
        }

        /// <summary>
        /// 从结果中减去一项扣减量，并按名称记下累计的扣减量。
        /// </summary>
        protected void DeductionDicVal(string key, double value, InterResult result)
        {
            // Zero amounts are skipped entirely. They create no key and do not switch DeductMode
            // to Deduction.
            if (result == null || value == 0.0)
            {
                return;
            }
            result.Value -= value;
            result.DeductMode = DeductMode.Deduction;
            if (!string.IsNullOrEmpty(key))
            {
                // Amounts accumulate per key. Two components of the same type taking 1000 each
                // leave 2000 under that key and lower Value by 2000.
                var before = result[key] as double?;
                result[key] = (before ?? 0.0) + value;
            }
        }

        /// <summary>
        /// 结果中名为 targetName 的量（初值为宿主已算出的该量）减去宿主已算出的 sourceName 的量。
        /// </summary>
        protected void CalculatePropertyValue(InterResult result, string targetName, string sourceName)
        {
            if (result == null || Option == null || Option.BaseComponent == null)
            {
                return;
            }
            // The first call seeds the target from the host's computed value, and later calls
            // subtract from the stored result. Example: target 10 and source 3 give 7, then 4 on
            // the next call.
            var before = result[targetName] as double?;
            result[targetName] = (before ?? Option.GetPropertyValue(targetName)) - Option.GetPropertyValue(sourceName);
        }

        #region 相交构件

        /// <summary>
        /// 与宿主相交的构件（当前模型的相交构件管理器给出；没有模型时为空）。
        /// </summary>
        protected IList<ModelInstance> GetIntersectComponents(CalculatorOptions options)
        {
            var host = options == null ? null : options.BaseComponent;
            var manager = GetIntersectComponentManager();
            // Without a host or a loaded model there is nothing to deduct, so an empty list is
            // returned rather than null.
            if (host == null || manager == null)
            {
                return new List<ModelInstance>();
            }
            var components = manager.GetIntersectComponents(host) ?? new List<ModelInstance>();
            // Removes null entries and the host itself from the manager's answer.
            return components.Where(c => c != null && c.Id != host.Id).ToList();
        }

        /// <summary>
        /// 缺省的扣减构件：与宿主相交且可扣的构件。
        /// </summary>
        protected IList<ModelInstance> GetDefaultDeductComponents(CalculatorOptions options)
        {
            Option = options;
            return GetIntersectComponents(options).Where(IsDeductComponent).ToList();
        }

        /// <summary>
        /// 与宿主相交的某一类构件。
        /// </summary>
        protected IList<ModelInstance> GetIntersectComponents(CalculatorOptions options, params ComponentType[] componentTypes)
        {
            // A component is kept only if its type is one of the arguments, so calling with no
            // types gives an empty list.
            return GetIntersectComponents(options).Where(c => componentTypes.Contains(c.ComponentType)).ToList();
        }

        /// <summary>
        /// 构件所属的上级构件：选项中的宿主，以及与它相交的构件中它的父构件。
        /// </summary>
        protected IList<ModelInstance> GetParentEntities(CalculatorOptions options)
        {
            var parents = new List<ModelInstance>();
            if (options.Host != null)
            {
                parents.Add(options.Host);
            }
            var component = options.BaseComponent;
            // Guid.Empty means no parent, so the intersection lookup is skipped.
            if (component != null && component.ParentId != Guid.Empty)
            {
                // The parent counts only if it also intersects the component, and it is not added
                // twice when it is already the options' Host.
                parents.AddRange(GetIntersectComponents(options).Where(c => c.Id == component.ParentId && parents.All(p => p.Id != c.Id)));
            }
            return parents;
        }

        private static IIntersectComponentManager GetIntersectComponentManager()
        {
            // Each link of the MEF container, model manager and current model may be missing. Any
            // gap yields null.
            var modelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = modelManager == null ? null : modelManager.CurrentModel;
            return model == null ? null : model.IntersectComponentManager;
        }

        #endregion

        #region 扣减量

        /// <summary>
        /// 构件从宿主中扣去的实体：宿主中的洞口（以宿主为主体的门窗）为洞口自身的实体，其余为两者
        /// 实体的交；没有实体或布尔运算失败时为 null。
        /// </summary>
        protected ISolid GetDeductSolid(ModelInstance host, ModelInstance component)
        {
            // A component without a solid deducts nothing, whatever the host looks like.
            var componentSolid = GetSolid(component);
            if (componentSolid == null)
            {
                return null;
            }
            // An opening hosted by this host has already cut the host's geometry, so its whole
            // solid is used without a boolean intersection.
            if (IsHostedBy(component, host))
            {
                return componentSolid;
            }
            var hostSolid = GetSolid(host);
            var booleanUtils = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IBooleanOperationsUtils>();
            if (hostSolid == null || booleanUtils == null)
            {
                return null;
            }
            try
            {
                // Only InvalidOperationException is caught. A failed intersection then counts as
                // no overlap, and the pair deducts zero.
                return booleanUtils.ExecuteBooleanOperation(hostSolid, componentSolid, BooleanOperationsType.Intersect);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// 扣减的体积（立方毫米）。
        /// </summary>
        protected double GetDeductVolume(ModelInstance host, ModelInstance component)
        {
            var solid = GetDeductSolid(host, component);
            // For example, an overlap of volume V becomes V × MmPerFoot³ cubic millimetres, and a
            // missing overlap gives 0.
            return solid == null ? 0.0 : solid.Volume * MmPerFoot * MmPerFoot * MmPerFoot;
        }

        /// <summary>
        /// 扣减的面积（平方毫米）：扣去的实体在宿主主面（最大的平面）方向上的面的面积。
        /// </summary>
        protected double GetDeductArea(ModelInstance host, ModelInstance component)
        {
            var solid = GetDeductSolid(host, component);
            // The reference direction comes from the host's largest face, not from the overlap.
            var normal = GetMainNormal(GetSolid(host));
            if (solid == null || normal == null || solid.Faces == null)
            {
                return 0.0;
            }
            var area = solid.Faces.Cast<IFace>()
                .Where(face =>
                {
                    var faceNormal = FaceUtils.GetFaceCenterPointNormal(face);
                    // Only faces pointing the same way as the main normal, within AngleTolerance,
                    // are summed. Opposite faces have a dot product near −1 and are left out, so a
                    // box cut through a slab counts one side, not both.
                    return faceNormal != null && faceNormal.DotProduct(normal) > 1.0 - GeometryUtils.AngleTolerance;
                })
                .Sum(face => face.Area);
            // Squared, not cubed: the sum is an area.
            return area * MmPerFoot * MmPerFoot;
        }

        /// <summary>
        /// 构件的实体：几何管理器分析出的原始实体，没有时为图元的实体。
        /// </summary>
        protected virtual ISolid GetSolid(ModelInstance instance)
        {
            if (instance == null)
            {
                return null;
            }
            var geometryManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            var geometry = geometryManager == null ? null : geometryManager.GetGeometry(instance);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            // The element's own Solid is a fallback, used only when the geometry manager gives no
            // original solid and an element exists.
            return solid ?? (instance.Instance == null ? null : instance.Solid);
        }

        /// <summary>
        /// 构件是否是以宿主为主体的族实例（宿主上的洞口）。
        /// </summary>
        protected static bool IsHostedBy(ModelInstance component, ModelInstance host)
        {
            var familyInstance = component == null ? null : component.Instance as IFamilyInstance;
            var hostElement = familyInstance == null ? null : familyInstance.Host;
            // Hosts are matched by element id, so the component must be hosted by this exact
            // element.
            return hostElement != null && host != null && host.Instance != null
                   && hostElement.Id.IntegerValue == host.Instance.Id.IntegerValue;
        }

        /// <summary>
        /// 面类（装饰）构件。
        /// </summary>
        protected static bool IsFaceComponent(ModelInstance instance)
        {
            return instance != null && FaceComponentTypes.Contains(instance.ComponentType);
        }

        private static XYZ GetMainNormal(ISolid solid)
        {
            if (solid == null || solid.Faces == null)
            {
                return null;
            }
            // The face with the largest area decides the direction. On equal areas the first in
            // face order wins.
            var face = solid.Faces.Cast<IFace>().OrderByDescending(f => f.Area).FirstOrDefault();
            return face == null ? null : FaceUtils.GetFaceCenterPointNormal(face);
        }

        private static string GetDeductionKey(ModelInstance component)
        {
            // The key is the type's enum number as text, for example "5" for a type whose value is
            // 5.
            return component == null ? null : ((int)component.ComponentType).ToString();
        }

        #endregion
    }
}
