/*
 * Runs the component calculation and holds its caches, as a single shared MEF export. A run builds
 * the grid intersection nodes, clears the geometry and result caches, gives each component type a
 * priority and groups the instances by distance. Each group is calculated in priority order:
 * collect intersection solids, calculate each instance's properties, recalculate elements whose
 * boolean step failed as their own groups, then fill in missing back-of-column and back-of-wall
 * values. A single property runs an initialization calculator, optionally a deduction calculator,
 * and then the self-deduction rules. State shared across calls includes IsCanceled, the
 * GeometryManager and BooleanFailedSolidManager caches, _isolatedModelInstances and the timer
 * records that later groups read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;


namespace BriraLin.RAC.Impl.CalculateEngine
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICalculationManager))]
    public partial class CalculationManager : ICalculationManager
    {
        /// <summary>
        /// MEF fills these imports after construction, and the constructor sets none of them, so no
        /// method can run before composition.
        /// </summary>
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        [Import]
        internal IComponentGroupManager ComponentGroupManager { get; set; }

        [Import]
        internal IRuleManager RuleManager { get; set; }

        [Import]
        internal IInitializationCalculatorFactory InitializationCalculatorFactory { get; set; }

        [Import]
        internal IDeductionCalculatorFactory DeductionCalculatorFactory { get; set; }

        [Import]
        internal IPriorityJudgerManager PriorityJudgerManager { get; set; }

        [Import]
        internal IBooleanOperationsUtils BooleanOperationsUtils { get; set; }

        [Import]
        internal IBooleanFailedSolidManager BooleanFailedSolidManager { get; set; }

        [Import]
        internal IGeometryManager GeometryManager { get; set; }

        [Import]
        internal IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// Set by Cancel and read between instances in CalculateModelInstanceGroup; only the
        /// overload of CalculateModelInstances that takes a callback sets it back to false.
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Maps each grid intersection point to the grids that pass through it. It is rebuilt at
        /// the start of every run and read by InitCalcilatorSettings when opening protection is on.
        /// </summary>
        public IDictionary<XYZ, IList<IGrid>> GridsNodes { get; private set; }

        /// <summary>
        /// Records which instances each timer entry has calculated; InitIntersectionCollect reads
        /// the last entry of the current timer to decide which instances get intersection solids.
        /// </summary>
        [Import]
        public ICalculationTimerManager CalculationTimerManager { get; private set; }



        public CalculationManager()
        {

        }

        /// <summary>
        /// Calculation stops only where the flag is checked: after a group's intersections are
        /// built, and before each instance is calculated.
        /// </summary>
        public void Cancel()
        {
            this.IsCanceled = true;
        }



        /// <summary>
        /// 计算模型实例
        /// </summary>
        public IDictionary<Guid, IList<AnalysisPropertyInterSolids>> CalculateModelInstances
        (IDictionary<ComponentType, IList<ModelInstance>> modelInstances)
        {
            // 计算项目中的轴网节点
            CreateGridsNodes();

            // Runs after CreateGridsNodes and before any priority or grouping work, so solids,
            // failed-boolean records and results from an earlier run cannot leak into this one.
            ClearAll();

            // 设置柱子和主墙的优先级
            SetPrimaryElementPriority(modelInstances);

            // 按间距对构件进行分組,比如：相互将全部的柱子做布尔优先级分組
            var modelInstanceGroups = GroupByDistance(modelInstances);

            // 并行处理组与组之间的关系
            foreach (var modelInstanceGroup in modelInstanceGroups.AsParallel())
            {
                // 执行计算引擎的构件组
                CalculateModelInstanceGroup(modelInstanceGroup);

                // 计算后对构件组信息的整理处理
                PostTreatmentCalculation(modelInstanceGroup, MaxCalculationTimes());
            }

            // Results stay on each instance's AnalysisStatus, and this overload returns no
            // dictionary.
            return null;
        }


        /// <summary>
        /// 带进度参数重载方法
        /// </summary>
        public void CalculateModelInstances
        (IDictionary<ComponentType, IList<ModelInstance>> modelInstances, Action<int, int, string, string> callback)
        {
            // 计算项目中的轴网节点
            CreateGridsNodes();

            ClearAll();

            // 设置柱子和主墙的优先级
            SetPrimaryElementPriority(modelInstances);

            // 按间距对构件进行分組,比如：相互将全部的柱子做布尔优先级分組
            var modelInstanceGroups = GroupByDistance(modelInstances);

            // 并行处理组与组之间的关系
            foreach (var modelInstanceGroup in modelInstanceGroups.AsParallel())
            {
                // 执行计算引擎的构件组
                CalculateModelInstanceGroup(modelInstanceGroup, callback);

                // 计算后对构件组信息的整理处理
                PostTreatmentCalculation(modelInstanceGroup, MaxCalculationTimes());
            }

            // The flag is reset here, so a calculation that was cancelled does not block the next
            // call.
            IsCanceled = false;
        }


        /// <summary>
        /// 获取属性值(附带当前构件信息)
        /// </summary>
        /// <param name="instance">构件实例</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="applyRule">是否考虑抵扣规则施加后的属性值</param>
        /// <returns>返回属性值</returns>
        public ComponentProperty GetProperty(ModelInstance instance, string propertyName, bool applyRule)
        {
            // 获取构件属性值对象
            var property = instance?.AnalysisStatus?.GetProperty(propertyName)?.Clone();

            // 初始化pointed_libs属性值
            if (propertyName == AnlaysisPropertyConst.POINTED_LIBS && property == null)
            {
                // A missing POINTED_LIBS property is treated as an initialized count of zero rather
                // than null, so callers can always read it.
                property = new AnalysisProperty
                {
                    ModelInstance = instance,
                    WhoDecide = WhoDecideFlag.INITIALIZED,
                    Value = 0
                };
            }

            // 获取不考虑抵扣规则作用后的原始属性值
            if (property != null) property.ModelInstance = instance;
            // With applyRule false the stored property is returned, with ModelInstance set to the
            // given instance; a missing property (other than POINTED_LIBS) gives null.
            if (!applyRule || property == null) return property;

            // 获取考虑抵扣规则作用后的实际属性值
            var propertyAdditions = property.Clone();
            // Results is null when the instance has no AnalysisStatus, and the two rule steps then
            // receive null.
            var results = instance?.AnalysisStatus?.Results;

            // Deletion rules run first and deduction rules run on their outcome, so the deduction
            // step sees the value after any deletion.
            propertyAdditions = ApplyDelObjsRuls(propertyAdditions, results);
            propertyAdditions = ApplyDeductRuls(propertyAdditions, results);

            return propertyAdditions;
        }


        /// <summary>
        /// 清除几何缓存
        /// </summary>
        public void ClearGeometry()
        {
            // This cache is keyed by instance id and read first by
            // CalculateInterSolidsForModelInstance, so clearing it forces the solids to be built
            // again.
            GeometryManager.SolidsForIntersection.Clear();
            // PriorityJudgerIsolations builds its isolated groups from this collection, so
            // clearing it stops failures from an earlier run from being recalculated.
            BooleanFailedSolidManager.Solids.Clear();
            // The components' geometry is analysed anew from their elements as they are now.
            GeometryManager.Clear();
        }


        /// <summary>
        /// 清除属性计算结果
        /// </summary>
        public void ClearPropertyResult()
        {
            // The results of the instances given to Init, and the record of which failed elements
            // were already taken apart.
            if (_modelInstances != null)
                foreach (var modelInstance in _modelInstances.Values.SelectMany(mi => mi).Where(mi => mi.AnalysisStatus != null))
                    modelInstance.AnalysisStatus.Results.Clear();
            // This runs even when _modelInstances is null, so every failed element can be isolated
            // once again in the next run.
            _isolatedModelInstances.Clear();
        }


        /// <summary>
        /// 清除全部缓存
        /// </summary>
        public void ClearAll()
        {
            // Geometry is cleared first, then results; both are needed before a repeat calculation
            // gives fresh values.
            ClearGeometry();
            ClearPropertyResult();
        }


        #region Private Methods




        #region Runtime Method ==> For Calculate Engine

        /// <summary>
        /// 计算引擎组
        /// </summary>
        private void CalculateModelInstanceGroup(IDictionary<ComponentType, IList<ModelInstance>> modelInstances, Action<int, int, string, string> callback = null)
        {
            // The count also rises for each isolated group that PriorityJudgerIsolations
            // calculates through this same method.
            ++InitializedTimer.GroupCount;
            // This is the total passed to the progress callback, and each report adds a step of 1.
            // For example, 3 columns and 2 walls give 5.
            var singleCount = modelInstances.Sum(p => p.Value.Count);

            // 存储构件间相交实体几何信息
            var intersections = InitIntersectionCollect(modelInstances);

            // If cancelled while intersections were being built, nothing in the group is
            // calculated and the remaining-property pass is skipped.
            if (IsCanceled)
                return;

            // 按构件组中的优先级最高的构件首先开始进行计算,接着按照优先级次按顺序进行计算
            foreach (var modelInstancePair in modelInstances.ToList().OrderByDescending(mi => GetPriority(mi.Key)))
            {
                // Works on a copy of the type's list, so the loop does not enumerate the stored
                // list itself.
                var modelInstanceList = modelInstancePair.Value.ToList();

                // Cancelling only breaks this inner loop. Each later type then breaks at its first
                // instance, and the isolation step and the remaining-property pass still run
                // afterwards.
                foreach (var modelInstance in modelInstanceList.ToList().SortByPriorities())
                {
                    if (IsCanceled)
                        break;

                    // Every instance is calculated with its own type's property items, with
                    // recursion on and the intersections collected for the whole group.
                    CalculateModelInstanceWithinGroup(modelInstance, ComponentGroupManager.GetProperties(modelInstance.ComponentType), true, intersections);

                    // Reports the group total, a step of 1, the progress message and a fixed tag.
                    callback?.Invoke(singleCount, 1, string.Format(AnlaysisPropertyConst.STEP_CALCULATE_PROGRESS), "construction");

                }
            }

            // 计算布尔的优先级
            PriorityJudgerIsolations();

            // 再次处理构件实例属性（跑尾处理）
            foreach (var modelInstancePair in modelInstances)
            {
                var modelInstanceList = modelInstancePair.Value.ToList();

                foreach (var modelInstance in modelInstanceList.ToList())
                {
                    // 更新进度条
                    callback?.Invoke(singleCount, 1, string.Format(AnlaysisPropertyConst.STEP_CALCULATE_PROGRESS), "construction");

                    // Runs after the isolation step, so instances recalculated there are also
                    // checked for missing values.
                    ProcessModelInstanceRemainProperty(modelInstance);
                }
            }
        }


        /// <summary>
        /// 判别优先级
        /// </summary>
        private void PriorityJudgerIsolations()
        {
            // 如果实体在图元替换时发生问题，那么拆分成该构件为单独的组进行计算
            // An element is taken apart once per run: if it fails again it stays recorded, and the
            // recalculation does not start over.
            var modelInstances = BooleanFailedSolidManager.Solids
                .Where(s => _isolatedModelInstances.Add(s.Key))
                .Select(s =>
                    new KeyValuePair<ComponentType, List<ModelInstance>>(
                        s.Key.ComponentType, new List<ModelInstance> { s.Key })).ToList();

            // Each isolated element's component type gets a fresh priority, taken once per
            // element. The elements are then grouped by distance and each group is calculated like
            // a normal group, which can isolate further failures.
            foreach (var modelInstance in modelInstances)
            {
                // 设置优先级
                SetPriority(modelInstance.Key, GetNextPriority());
            }

            // 按间距对构件进行分組,比如：相互将全部的柱子做布尔优先级分組
            var modelInstanceGroups =
                GroupByDistance(modelInstances.GroupBy(mi => mi.Key).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.SelectMany(mi => mi.Value).ToList()));

            // 并行处理组与组之间的关系
            foreach (var modelInstanceGroup in modelInstanceGroups.AsParallel())
                CalculateModelInstanceGroup(modelInstanceGroup);
        }


        /// <summary>
        /// 初始化构件间相交实体几何信息
        /// </summary>
        private IDictionary<Guid, IList<AnalysisPropertyInterSolids>> InitIntersectionCollect
        (IDictionary<ComponentType, IList<ModelInstance>> modelInstances)
        {
            // Starts empty. On the first timer the method returns this empty map, so every
            // property in that group runs with an empty intersection list.
            var intersections = new Dictionary<Guid, IList<AnalysisPropertyInterSolids>>();

            // 获取当前组中的所有构件信息
            var modelInstancesWithinGroup = modelInstances.Values.SelectMany(mi => mi);

            // 获取上一级组中的构件信息并进行会授处理
            if (CalculationTimerManager.CurrentTimer == CalculationTimerManager.FirstTimer)
                return intersections;

            // The instances recorded by the last entry of the current timer, which
            // CalculateModelInstanceWithinGroup adds to after each instance.
            var previousModelInstancesWithinGroup = CalculationTimerManager.CurrentTimer.Last().ModelInstances;
            // Keeps the current group's instances whose Id, type and Name all match a previously
            // recorded instance, and yields the current instance, not the recorded one.
            var matchingPreviousModelInstancesWithinGroup =
                modelInstancesWithinGroup.Join(
                    previousModelInstancesWithinGroup.SelectMany(mi => mi.Value),
                    m => new { m.Id, m.ComponentType, m.Name },
                    p => new { p.Id, p.ComponentType, p.Name },
                    (m, p) => m);

            // 计算构件组内构件相交实体几何信息
            var interSolids = CalculateInterSolidsForModelInstances(matchingPreviousModelInstancesWithinGroup);

            // 合并相交实体几何信息
            intersections = intersections.Concat(interSolids).ToDictionary(s => s.Key, s => s.Value);
            // Concatenating onto an empty map yields just the solids computed for the matched
            // instances.
            return intersections;
        }


        /// <summary>
        /// 计算构件实例（组内）
        /// </summary>
        /// <param name="modelInstance">构件实例</param>
        /// <returns>返回计算过的构件实例</returns>
        [HandleProcessCorruptedStateExceptions]
        public AnalysisProperty CalculateModelInstanceProperty
        (ModelInstance modelInstance, PropertyItem propertyItem, bool recursive, IList<AnalysisPropertyInterSolids> propertyInterSolids)
        {
            // Options are built before the try block, so a failure in InitCalculatorOptions is not
            // turned into a PROCESS_FAILED result.
            var calculatorOptions = InitCalculatorOptions(modelInstance, propertyItem, recursive, propertyInterSolids);

            // The timer record is looked up by the current MD5. It is only used when that MD5 is
            // set, as the checks below require.
            var timerManager = CalculationTimerManager.GetTimersByMd5(CalculationTimerManager.CurrentMd5);
            var propertyTimer = new PropertyTimer
            {
                ModelInstance = modelInstance,
                PropertyItem = propertyItem,
                HostSystemTypeSettings = BriraLinDevContext.GetSettings<HostSystemTypeSettings>(),
            };

            try
            {
                if (CalculationTimerManager.CurrentMd5 != null)
                {
                    // The timer is added before it starts, so it is recorded even if the
                    // calculation throws.
                    timerManager.PropertyTimers.Add(propertyTimer);
                    propertyTimer.Start();
                }

                // Marks the instance being calculated for the length of this call; the finally
                // block clears it on success and on failure.
                _calculatingInstance = modelInstance;
                return InternalCalculateModelInstance(modelInstance, calculatorOptions);
            }
            catch (Exception ex)
            {
                // A failure becomes a PROCESS_FAILED property only when no result exists yet for
                // this property. If a result is already stored, the method falls through and
                // returns null.
                if (modelInstance?.AnalysisStatus?.GetResult(propertyItem.Name) == null)
                {
                    return new AnalysisProperty
                    {
                        WhoDecide = WhoDecideFlag.PROCESS_FAILED,
                        Exception = ex,
                        ModelInstance = modelInstance,
                    };
                }
            }
            finally
            {
                _calculatingInstance = null;
                if (CalculationTimerManager.CurrentMd5 != null)
                    propertyTimer.Stop();
            }

            return null;
        }


        /// <summary>
        /// 初始化计算器设置
        /// </summary>
        private void InitCalcilatorSettings(CalculatorOptions options, AnalysisPropertyInterSolids propertyInterSolids)
        {
            // Outlines are used for the intersection filter and rangeBoxes for face filtering;
            // rangeBoxes stays empty unless opening protection is on.
            var outlines = new List<RangeBox>();
            var rangeBoxes = new List<RangeBox>();

            // 构件原始包围盒
            var outlineOriginal = options.ModelInstance.GetOutline();

            // The overlap setting is read per component type and adds the outlines of the
            // intersecting control solids.
            if (BriraLinDevContext.GetSettingsByType<OverlapConsiderationSettings>(options.ModelInstance.ComponentType).IsChecked)
                outlines.AddRange(propertyInterSolids.ControlSolidsOutlines); // 相交构件的包围盒

            // 设置用于过滤跳出循环的包围盒
            outlines.Insert(0, outlineOriginal);
            // Every outline, including the original one inserted at index 0, gets its Y extent
            // moved by -20 cm converted to feet.
            outlines.ForEach(outline => outline.SetRangeYExtend(outline.YExtend.Move(FeetUtils.CMToFeet(-20))));

            if (BriraLinDevContext.GetSettingsByType<OpeningProtectionSettings>(options.ModelInstance.ComponentType).IsChecked)
            {
                // Keeps the nodes inside the original X extent and not below the lowest outline Y.
                // The second OrderBy is stable, so the final order is by X, with ties kept in Y
                // order.
                var filteredGridsNodes = GridsNodes
                    .Where(p => !(p.Key.X < outlineOriginal.XExtend.MinValue || p.Key.X > outlineOriginal.XExtend.MaxValue))
                    .Where(p => !(p.Key.Y < outlines.Min(p1 => p1.YExtend.MinValue)))
                    .OrderBy(p => p.Key.Y)
                    .OrderBy(p => p.Key.X);

                // 生成包围盒选项
                rangeBoxes = ConstructionSolidOutlineSelectionOption(outlineOriginal, filteredGridsNodes);

                // 构件包围盒直接加入计算（用于增加计算精度，切记），否则会出现过滤到构件原始包围盒外的面
                rangeBoxes.Add(outlineOriginal);
            }

            // Each call replaces the settings of any earlier call. When InitCalculatorOptions
            // passes several inter-solid entries, the settings of the last call remain.
            options.ModelInstance.AnalysisStatus.CalculatorSettings = new CalculatorSettings
            {
                IntersectionForControlSolidOutlines = outlines.ToList(),
                FilterRangeBoxes = rangeBoxes,
            };
        }


        /// <summary>
        /// 计算构件实例（组外）
        /// </summary>
        /// <param name="modelInstance">构件实例</param>
        private void CalculateModelInstanceWithinGroup
        (ModelInstance modelInstance, IEnumerable<PropertyItem> rules, bool recursive, IDictionary<Guid, IList<AnalysisPropertyInterSolids>> intersections)
        {
            // Only property items named by an unchecked pointed-element setting are calculated;
            // items with no such setting are not run here.
            var pointedElementsFlags = BriraLinDevContext.GetSettings<PointedElementSetting[]>();
            var propertyItemsUnstored =
                modelInstance.AnalysisStatus.PropertyItems.Where(p => pointedElementsFlags.Where(pv => !pv.IsChecked).Select(pv => pv.RelatedPropertyItemName).Contains(p.Name));

            foreach (var propertyItem in propertyItemsUnstored.AsParallel())
            {
                // 如果相交列表中不存储任何数据，则直接置当前引穿属性值为“未引穿”状态，不进行运算
                IList<AnalysisPropertyInterSolids> instanceInterSolids;
                // The POINTED_LIBS entry of the instance's intersection list is used for every
                // property item in this loop. When no entry exists, the calculation runs with an
                // empty list.
                var propertyInterSolids = intersections.TryGetValue(modelInstance.Id, out instanceInterSolids) ? instanceInterSolids?.FirstOrDefault(i => i.AnalysisProperty.Name == AnlaysisPropertyConst.POINTED_LIBS) : null;
                // An existing POINTED_LIBS count of zero means nothing intersects, so the result
                // is stored directly as a zero INTERSECTION_RESULT without running a calculator.
                if (propertyInterSolids != null && propertyInterSolids.AnalysisProperty.Value == 0)
                {
                    var result = new InterResult
                    {
                        Value = 0,
                        WhoDecide = WhoDecideFlag.INTERSECTION_RESULT,
                        DeductMode = DeductMode.Normal,
                    };

                    // Only POINTED_LIBS is set to zero here, whichever property item the loop is
                    // on.
                    modelInstance.AnalysisStatus.SetResult(AnlaysisPropertyConst.POINTED_LIBS, result);
                    continue;
                }

                (propertyInterSolids != null ? (Action)(() => CalculateModelInstanceProperty(modelInstance, propertyItem, recursive, new[] { propertyInterSolids })) : () => CalculateModelInstanceProperty(modelInstance, propertyItem, recursive, new List<AnalysisPropertyInterSolids>()))();
            }

            // Recording the instance here is what lets InitIntersectionCollect match it through
            // CurrentTimer.Last() when later groups are calculated.
            CalculationTimerManager.CurrentTimer.Add(modelInstance);
        }


        /// <summary>
        /// 判断抵扣和抵扣
        /// </summary>
        private BriraLin.RAC.Core.DB.Property.InterResult RunCalculation(CalculatorOptions options)
        {
            // 如果构件实例中的构件与至少一构件相交，则仍用相交算法
            var calculatorOptions = new CalculatorOptions { ModelInstance = options.ModelInstance, Host = options.ModelInstance.Model.GetValue<ModelInstance>("HOST", null) };
            // The calculator receives fresh options that carry the model instance and its host; settings,
            // intersection solids and recursion flags on the incoming options are not passed to
            // it.
            // The entry of the code reads as asked for (a node-style calculator computes only then); a calculator
            // that answers nothing leaves its value in that entry.
            var calculator = InitializationCalculatorFactory.New(options.PropertyItem.CalculatorAssemblyQualifiedName);
            calculatorOptions.Node[options.PropertyItem.Code].IsAsked = true;
            // A calculator that returns null falls back to the value held in the asked node entry.
            var interResult = calculator.Calculate(calculatorOptions) ?? calculatorOptions.Node[options.PropertyItem.Code].ToResult();
            // The initial result is stored on the options before IsDeductionEnabled and
            // ApplyDeductionByProperty run, because both read the options.
            options.InterResult = interResult;
            if (!IsDeductionEnabled(options)) return interResult;

            // 获取抵扣后的属性值及计算器的修正模式
            var prop = ApplyDeductionByProperty(options);
            // With no deduction property, the initialization result is returned unchanged.
            if (prop == null) return interResult;

            // The deduction calculator is the one exported for the deduction the rule names, given the rule.
            calculatorOptions = new CalculatorOptions { ModelInstance = options.ModelInstance, Host = calculatorOptions.Host, DeductionRuleItem = options.DeductionRuleItem, DeductionRuleItemList = options.DeductionRuleItemList };
            // The deduction calculator is chosen by the property item's type id together with the
            // rule's InterQtyCode.
            var deductionCalculator = DeductionCalculatorFactory.GetProduct(options.PropertyItem.TypeId, options.DeductionRuleItem.InterQtyCode);
            var interResult1 = deductionCalculator.Calculate(calculatorOptions, prop.Value);
            // The initial result object is updated in place. Its DeductMode is kept from the
            // initialization calculator, and options.InterResult refers to this same object, so it
            // sees the new value.
            interResult.Value = interResult1.Value;
            interResult.WhoDecide = interResult1.WhoDecide;

            return interResult;
        }


        /// <summary>
        /// Used when the AddOrSubtract setting is on. In the Revit host the previous and current
        /// instances are used directly; otherwise their runtime Context or SelfContext is used.
        /// </summary>
        private void ApplyDeductionByAlwaysDeduct(CalculatorOptions options, PropertyItem prop)
        {
            // 获取上级构件的上一级构件
            var previousCandidateModelInstance = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.LastModelInstance : options.LastModelInstance?.MyRuntimeProperties.Context;
            var previousCandidateModelInstance1 = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.LastModelInstance : options.LastModelInstance?.MyRuntimeProperties.SelfContext;
            var candidateModelInstance = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.ModelInstance : options.ModelInstance?.MyRuntimeProperties.Context;
            var candidateModelInstance1 = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.ModelInstance : options.ModelInstance?.MyRuntimeProperties.SelfContext;
            // Nothing happens unless both a previous instance and a candidate exist.
            if (previousCandidateModelInstance == null || candidateModelInstance == null) return;

            // 一定要比上级构件已运算过的属性值多1，这样保证了上级构件必须引穿本构件才会被加上当前构件抵扣值
            // (属性值大于2，总之大于在运算前已存在的属性值)
            var analysisStatusCandidate = ((ICloneable)candidateModelInstance.AnalysisStatus).Clone() as AnalysisStatus;
            // Only four pairs go on: beam or wall with IS_BACK_OF_COLUMN, and column or wall with
            // IS_BACK_OF_WALL. In each, the candidate's cloned status gets the value 1 for that
            // property; any other pair returns.
            if (candidateModelInstance.ComponentType == ComponentType.Beam && prop.Name == AnlaysisPropertyConst.IS_BACK_OF_COLUMN)
            {
                analysisStatusCandidate.Results[prop.Name] = new InterResult { Value = 1 };
            }
            else if (candidateModelInstance.ComponentType == ComponentType.Wall && prop.Name == AnlaysisPropertyConst.IS_BACK_OF_COLUMN)
            {
                analysisStatusCandidate.Results[prop.Name] = new InterResult { Value = 1 };
            }
            else if (candidateModelInstance.ComponentType == ComponentType.Column && prop.Name == AnlaysisPropertyConst.IS_BACK_OF_WALL)
            {
                analysisStatusCandidate.Results[prop.Name] = new InterResult { Value = 1 };
            }
            else if (candidateModelInstance.ComponentType == ComponentType.Wall && prop.Name == AnlaysisPropertyConst.IS_BACK_OF_WALL)
            {
                analysisStatusCandidate.Results[prop.Name] = new InterResult { Value = 1 };
            }
            else
            {
                return;
            }

            // Starts with the previous instance mapped to a clone of its status, taken before that
            // status is replaced below.
            var candidates = new Dictionary<ModelInstance, AnalysisStatus>
            {
                { previousCandidateModelInstance, ((ICloneable)previousCandidateModelInstance.AnalysisStatus).Clone() as AnalysisStatus }
            };

            if (BriraLinDevContext.IsHost(ModuleType.REVIT))
            {
                candidates.Add(candidateModelInstance, analysisStatusCandidate);

                options.ModelInstance = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.ModelInstance : options.ModelInstance?.MyRuntimeProperties.Context;
                // The options now point at the candidate, whose status carries the value 1 that
                // RunCalculation will read.
                options.ModelInstance.AnalysisStatus = analysisStatusCandidate;
            }
            else
            {
                candidates.Add(candidateModelInstance1, analysisStatusCandidate);

                options.ModelInstance = BriraLinDevContext.IsHost(ModuleType.REVIT) ? options.ModelInstance : options.ModelInstance?.MyRuntimeProperties.SelfContext;
                options.ModelInstance.AnalysisStatus = analysisStatusCandidate;
            }

            // The previous instance gets a fresh clone, and the recalculated value is set on that
            // clone rather than on the status captured in candidates.
            previousCandidateModelInstance.AnalysisStatus = ((ICloneable)previousCandidateModelInstance.AnalysisStatus).Clone() as AnalysisStatus;
            previousCandidateModelInstance.AnalysisStatus.SetResult(prop.Name, RunCalculation(options));

            // Each candidate's status is assigned in turn, and a model update is run for each one.
            candidates.ToList().ForEach(candidate =>
            {
                previousCandidateModelInstance1.AnalysisStatus = candidate.Value;
                BriraLinDevContext.CurrentModel.UpdateModelInstanceProperties(new[] { previousCandidateModelInstance }).Run();
            });
        }


        /// <summary>
        /// 处理内存构件退出后计算过程中未处理的属性
        /// 比如，只有当前构建作为上级构件时才会进行判断累加抵扣，因此
        /// 当上级构件退出后若未对当前构件的累加抵扣判断赋值的话，则当前
        /// 构件属性的退去后不能再次加运算，需要进行最后的属性处理
        /// </summary>
        private void ProcessModelInstanceRemainProperty(ModelInstance modelInstance)
        {
            // Only the first matching branch runs. A wall missing both values gets only
            // IS_BACK_OF_COLUMN set to 0 on this pass; IS_BACK_OF_WALL is filled for a wall only
            // when IS_BACK_OF_COLUMN is already present.
            if (modelInstance.ComponentType == ComponentType.Beam && modelInstance.AnalysisStatus.GetProperty(AnlaysisPropertyConst.IS_BACK_OF_COLUMN) == null)
            {
                modelInstance.AnalysisStatus.SetResult(AnlaysisPropertyConst.IS_BACK_OF_COLUMN, new InterResult { Value = 0 });
            }
            else if (modelInstance.ComponentType == ComponentType.Wall && modelInstance.AnalysisStatus.GetProperty(AnlaysisPropertyConst.IS_BACK_OF_COLUMN) == null)
            {
                modelInstance.AnalysisStatus.SetResult(AnlaysisPropertyConst.IS_BACK_OF_COLUMN, new InterResult { Value = 0 });
            }
            else if (modelInstance.ComponentType == ComponentType.Column && modelInstance.AnalysisStatus.GetProperty(AnlaysisPropertyConst.IS_BACK_OF_WALL) == null)
            {
                modelInstance.AnalysisStatus.SetResult(AnlaysisPropertyConst.IS_BACK_OF_WALL, new InterResult { Value = 0 });
            }
            else if (modelInstance.ComponentType == ComponentType.Wall && modelInstance.AnalysisStatus.GetProperty(AnlaysisPropertyConst.IS_BACK_OF_WALL) == null)
            {
                modelInstance.AnalysisStatus.SetResult(AnlaysisPropertyConst.IS_BACK_OF_WALL, new InterResult { Value = 0 });
            }
        }

        #endregion


        #region Calculate Property ==> Self

        /// <summary>
        /// 初始化计算器选项
        /// </summary>
        private CalculatorOptions InitCalculatorOptions
        (ModelInstance modelInstance, PropertyItem propertyItem, bool recursive, IList<AnalysisPropertyInterSolids> propertyInterSolids)
        {
            // 获取计算器设置
            var options = new CalculatorOptions(modelInstance, null, propertyItem)
            {
                Recursive = recursive
            };

            // 初始化计算器设置
            foreach (var propertyInterSolid in propertyInterSolids.AsParallel())
                InitCalcilatorSettings(options, propertyInterSolid);

            // With an empty propertyInterSolids list, InitCalcilatorSettings never runs and the
            // instance keeps the CalculatorSettings it already had.
            return options;
        }


        /// <summary>
        /// 内部计算器计算
        /// </summary>
        private AnalysisProperty InternalCalculateModelInstance
        (ModelInstance modelInstance, CalculatorOptions options)
        {
            // The calculator result is stored only when the property has no result yet, so a value
            // already set by an earlier rule is kept.
            var interResult = RunCalculation(options);

            // this modelinstance have calculated also result other properties
            // when that results appeared in rules
            if (modelInstance.AnalysisStatus.GetResult(options.PropertyItem.Name) == null)
                modelInstance.AnalysisStatus.SetResult(options.PropertyItem.Name, interResult);

            // Need apply next rule by result
            options.InterResult = interResult;
            // The deduct mode is carried on the options so the later deduction steps follow the
            // calculator's choice.
            options.DeductMode = interResult.DeductMode;

            // 需要进行所有属性值的判断抵扣，即使当前的结果值为“在链表中”，它原始、累加、总体核算也需要进行判断抵扣
            // 因为由它自身产生的抵扣会影响下级构件的抵扣

            if (options.PropertyItem.Name == AnlaysisPropertyConst.POINTED_LIBS && BriraLinDevContext.GetSettingsByType<AddOrSubtractSettings>(modelInstance.ComponentType).IsChecked)
            {
                // 应用累加抵扣/累加抵扣会将上一次的引穿情况合并到现有的状态中
                ApplyDeductionByAlwaysDeduct(options, options.PropertyItem);
            }

            // 将抵扣规则施加于属性值并返回新的属性值
            return ApplyDeductionBySelfCalculatorOption(options);
        }


        /// <summary>
        /// 以自我抵扣形式应用抵扣规则
        /// </summary>
        ///
        ///   8.1 begin 实体自身判断抵扣
        ///
        private AnalysisProperty ApplyDeductionBySelfCalculatorOption(CalculatorOptions options)
        {
            // If either a result or a valued property is already stored, the stored property is
            // returned, which avoids applying the deduction twice.
            var result = options.ModelInstance?.AnalysisStatus?.GetResult(options.PropertyItem.Name);
            var oldValue = options.ModelInstance?.AnalysisStatus?.GetProperty(options.PropertyItem.Name)?.Clone();

            // 避免属性值已存在时，把抵扣结果二次加上去
            if (result != null || oldValue?.Value != null)
                return oldValue?.Clone();

            // A fresh INITIALIZED property with no value stands for the pre-deduction state.
            oldValue = new AnalysisProperty
            {
                ModelInstance = options.ModelInstance,
                Name = options.PropertyItem.Name,
                WhoDecide = WhoDecideFlag.INITIALIZED,
                Exception = null,
            };

            // A null result means no deduction applies, and the initialized property is returned.
            var newValue = ApplyDeductionByProperty(options);
            // Convert.ToInt16 turns a null value into 0. For example, old null and new 1 give 0
            // versus 1, which is logged as a deduction; a new value of null compares 0 with 0 and
            // is logged as no deduction.
            var daType = Convert.ToInt16(oldValue.Value) == Convert.ToInt16(newValue?.Value) ? "不抵扣" : "抵扣：同时实行的抵扣属性名：" + options.DeductionRuleItem?.InterQtyCode + "、抵扣值：" + options.DeductionRuleItem?.BillRuleVal + "";
            options.ModelInstance?.MyRuntimeProperties?.Log($"{oldValue.Name}属性由{oldValue.Value}变为{newValue?.Value}，原因是{daType}");

            // A deducted value is returned as a new AECHED property carrying only the deducted
            // value.
            return newValue == null ? oldValue : new AnalysisProperty { ModelInstance = options.ModelInstance, Name = options.PropertyItem.Name, WhoDecide = WhoDecideFlag.AECHED, Value = newValue.Value };
        }

        #endregion


        /// <summary>
        /// Every type except ElevatorLift gets the next priority in the dictionary's order; the
        /// priority judger is then reinitialized.
        /// </summary>
        private void SetPrimaryElementPriority(IDictionary<ComponentType, IList<ModelInstance>> modelInstances)
        {
            // 电梯最后计算   
            // Ordered, so the types keep the caller's order: the first type is calculated first.
            modelInstances.Where(mi => mi.Key != ComponentType.ElevatorLift)
                .AsParallel()
                .AsOrdered()
                .ToList()
                .ForEach(mi => SetPriority(mi.Key, GetNextPriority()));

            // 重新初始化计数器
            InitPriorityJudger();
        }


        /// <summary>
        /// Solids are built once per instance id and then served from the GeometryManager cache
        /// until ClearGeometry runs.
        /// </summary>
        private IList<AnalysisPropertyInterSolids> CalculateInterSolidsForModelInstance(ModelInstance modelInstance, IEnumerable<PropertyItem> rules)
        {
            if (GeometryManager.SolidsForIntersection.ContainsKey(modelInstance.Id))
                return GeometryManager.SolidsForIntersection[modelInstance.Id];

            var solids = GeometryManager.GetSolidsSetForIntersection(modelInstance);

            // An instance without a status gets one built from its type's property items, so the
            // names below can be read.
            if (modelInstance?.AnalysisStatus == null)
                modelInstance.AnalysisStatus = new AnalysisStatus(modelInstance, rules);

            var relatedItemNames = modelInstance.AnalysisStatus.PropertyItems.Select(p => p.Name);
            var pointedElementsFlags = BriraLinDevContext.GetSettings<PointedElementSetting[]>();


            // Unchecked settings with a related property name select which properties get
            // inter-solid entries.
            var unstoredPrimaryElements = pointedElementsFlags.Where(p => !p.IsChecked && p.RelatedPropertyItemName != null);
            // Of those names, only the ones that are among the instance's own property items are
            // kept.
            var propertyItems = unstoredPrimaryElements.Where(p => relatedItemNames.Contains(p.RelatedPropertyItemName)).Select(p => p.RelatedPropertyItemName).ToArray();

            // Each entry starts at 0. While the POINTED_LIBS entry still holds 0,
            // CalculateModelInstanceWithinGroup stores a zero result and runs no calculator.
            var analysisProperties =
                propertyItems.Select(
                    p =>
                        new AnalysisProperty
                        {
                            ModelInstance = modelInstance,
                            Name = p,
                            Value = 0,
                            WhoDecide = WhoDecideFlag.INITIALIZED,
                            Exception = null,
                        })
                    .ToList();


            var interSolids = new List<AnalysisPropertyInterSolids>();
            foreach (var ap in analysisProperties)
            {
                var analysisPropertyInterSolids =
                    new AnalysisPropertyInterSolids(ap, solids);

                interSolids.Add(analysisPropertyInterSolids);
            }

            // All entries of one instance share the same solids set.
            GeometryManager.SolidsForIntersection.Add(modelInstance.Id, interSolids);

            return GeometryManager.SolidsForIntersection[modelInstance.Id];
        }


        private IDictionary<Guid, IList<AnalysisPropertyInterSolids>> CalculateInterSolidsForModelInstances(IEnumerable<ModelInstance> modelInstances)
        {
            // The result is keyed by instance id, and each value is the cached inter-solid list of
            // that instance.
            var intersectionSolids = new Dictionary<Guid, IList<AnalysisPropertyInterSolids>>();
            foreach (var modelInstance in modelInstances.AsParallel())
            {
                intersectionSolids.Add(
                    modelInstance.Id, CalculateInterSolidsForModelInstance(modelInstance, ComponentGroupManager.GetProperties(modelInstance.ComponentType)));
            }

            return intersectionSolids;
        }


        private void CreateGridsNodes()
        {
            // The project's storeys; a grid crosses every storey, so the grids of the document
            // stand on them once the project has one.
            var storyTypes = RevitModelManager.CurrentModel.ProjLayerMgr.Layers;
            var storeyTypeIds = storyTypes.Select(st => st.Id);

            // All elements are read, and only grids are kept, and only when the project has at
            // least one storey; with no storeys GridsNodes ends up empty.
            var storyInstances = RevitModelManager.Document.GetAllElements();
            var storyInstanceGrids =
                storyInstances.AsParallel()
                    .Where(si => storeyTypeIds.Any() && si is IGrid)
                    .Select(si => (IGrid)si);

            // Rebuilt on every call, so grids removed since the last run leave no nodes behind.
            GridsNodes = new Dictionary<XYZ, IList<IGrid>>();
            foreach (var item in storyInstanceGrids)
            {
                // Each point returned for a grid collects that grid. For example, if grids A and B
                // both return P, the node P ends up holding A and then B.
                var xyzs = CalculateGridNodes(item, storyInstanceGrids);
                foreach (var xyz in xyzs.AsParallel())
                    if (!GridsNodes.ContainsKey(xyz))
                        GridsNodes.Add(xyz, new List<IGrid> { item });
                    else
                        GridsNodes[xyz].Add(item);
            }
        }


        /// <summary>
        /// Pairs nodes that share an X value, differ in Y and hold the same grids in the same
        /// order. Each pair gives a box spanning the instance's X extent and the two nodes' Y and Z
        /// values; pairs are taken in both orders, so one matching pair yields two boxes.
        /// </summary>
        private List<RangeBox> ConstructionSolidOutlineSelectionOption(RangeBox outlineOriginal, IEnumerable<KeyValuePair<XYZ, IList<IGrid>>> filteredGridsNodes)
        {
            return (from gridNode1 in filteredGridsNodes
                    from gridNode2 in filteredGridsNodes
                    where
                        gridNode1.Key.X == gridNode2.Key.X
                        && gridNode1.Key.Y != gridNode2.Key.Y
                        && Enumerable.SequenceEqual(gridNode1.Value, gridNode2.Value)
                    select new RangeBox(
                               new Range { MinValue = outlineOriginal.XExtend.MinValue, MaxValue = outlineOriginal.XExtend.MaxValue },
                               new Range { MinValue = gridNode1.Key.Y, MaxValue = gridNode2.Key.Y },
                               new Range { MinValue = gridNode1.Key.Z, MaxValue = gridNode2.Key.Z })).ToList();
        }

        #endregion
    }
}
