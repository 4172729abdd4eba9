using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    /// <summary>
    /// The entry the commands use (Init, Calculate, GetProgress), the grouping and ordering of the
    /// instances, the retries after a calculation and the rules applied to the values.
    /// </summary>
    public partial class CalculationManager : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Instances whose bounding boxes come closer than this (in feet) are calculated in one group.
        /// </summary>
        private const double GroupingTolerance = 1.0 / 304.8;

        /// <summary>
        /// How often a group is calculated at most: once, then again while properties lack results.
        /// </summary>
        private const int DefaultMaxCalculationTimes = 3;

        private readonly IDictionary<ComponentType, int> _typePriorities = new Dictionary<ComponentType, int>();
        private readonly HashSet<ModelInstance> _isolatedModelInstances = new HashSet<ModelInstance>();
        private int _priorityCounter = int.MaxValue;
        private IDictionary<ComponentType, IList<ModelInstance>> _modelInstances;
        private int _progressSteps;
        private int _progressTotal;
        private bool _calculating;

        [Import]
        internal IParameterCalculatorFactory ParameterCalculatorFactory { get; set; }

        /// <summary>
        /// The instance whose property is being calculated: a Boolean operation failing meanwhile failed on it.
        /// </summary>
        private ModelInstance _calculatingInstance;

        /// <summary>
        /// The engine starts listening to the Boolean operations (one per container, which every calculator and
        /// geometry uses): a failed one is recorded in the failed-solid manager.
        /// </summary>
        public void OnImportsSatisfied()
        {
            BooleanOperationsUtils.BooleanOperationsFailed += OnBooleanOperationsFailed;
        }

        /// <summary>
        /// Records the failed operation and, during an instance's calculation, the solid it failed on as that
        /// instance's; the instances recorded are calculated again on their own (PriorityJudgerIsolations).
        /// </summary>
        private void OnBooleanOperationsFailed(ISolid current, ISolid outputer, BooleanOperationsType type)
        {
            BooleanFailedSolidManager.AddBooleanOperationsInfo(current, outputer, type);
            var instance = _calculatingInstance;
            if (instance == null)
                return;
            IList<ISolid> solids;
            if (!BooleanFailedSolidManager.Solids.TryGetValue(instance, out solids))
                BooleanFailedSolidManager.Solids[instance] = solids = new List<ISolid>();
            if (!solids.Contains(current))
                solids.Add(current);
        }

        /// <summary>
        /// Times the run: counts the groups calculated.
        /// </summary>
        private CalculationGroupTimer InitializedTimer { get; set; } = new CalculationGroupTimer();

        public IEnumerable<ComponentType> ComponentTypesCalculated
        {
            get { return _modelInstances == null ? Enumerable.Empty<ComponentType>() : _modelInstances.Keys; }
        }

        public void Init(IDictionary<ComponentType, IList<ModelInstance>> modelInstances)
        {
            _modelInstances = modelInstances;
            foreach (var modelInstance in modelInstances.Values.SelectMany(l => l))
            {
                if (modelInstance.AnalysisStatus == null)
                    modelInstance.AnalysisStatus = new AnalysisStatus(modelInstance, ComponentGroupManager.GetProperties(modelInstance.ComponentType));
            }

            // Every property item of the instances is calculated.
            BriraLinDevContext.SetSettings(modelInstances.Values.SelectMany(l => l)
                .SelectMany(m => m.AnalysisStatus.PropertyItems)
                .Select(p => p.Name).Where(n => n != null).Distinct()
                .Select(n => new PointedElementSetting { RelatedPropertyItemName = n, IsChecked = false })
                .ToArray());
            BriraLinDevContext.CurrentModel = RevitModelManager.CurrentModel;

            CalculationTimerManager.InitialTimers();
            InitializedTimer = new CalculationGroupTimer { Name = "Calculation" };
            CalculationTimerManager.AddTimer(InitializedTimer);

            _progressSteps = 0;
            _progressTotal = modelInstances.Values.Sum(l => l.Count);
        }

        public void Calculate()
        {
            var modelInstances = _modelInstances ?? new Dictionary<ComponentType, IList<ModelInstance>>();
            _calculating = true;
            try
            {
                InitializedTimer.Start();
                CalculateModelInstances(modelInstances, (total, step, text, kind) => Interlocked.Add(ref _progressSteps, step));
            }
            finally
            {
                InitializedTimer.Stop();
                _calculating = false;
            }
        }

        public CalculationProgress GetProgress()
        {
            // Every instance reports twice: once calculated, once finished.
            var done = Math.Min(_progressTotal, _progressSteps / 2);
            var last = _calculating ? CalculationTimerManager.CurrentTimer.LastModelInstance : null;
            return new CalculationProgress
            {
                Completed = Tuple.Create(done, _progressTotal,
                    last == null ? ComponentType.Unspecified : last.ComponentType,
                    last == null ? string.Empty : last.Name)
            };
        }

        public bool CalParameterRule(InterResult result, string parameterName, CalculatorOptions options)
        {
            var instance = options.CurrentInstance;
            var rules = RevitModelManager.CurrentModel == null ? null : RevitModelManager.CurrentModel.ProjParameterRuleMgr;
            var ruleItem = rules == null || instance == null ? null : rules.GetParameterRuleItem(instance, parameterName, options.IsQd);
            if (ruleItem == null)
                return false;

            IParameterCalculator calculator;
            try
            {
                calculator = ParameterCalculatorFactory.GetProduct(instance.ComponentType, parameterName);
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
            // The rule is applied to this instance (the face-range calculators read its faces); what
            // they count face by face into the rule becomes the result's value and ranges.
            ruleItem.Component = instance;
            var applied = calculator.Calculate(ruleItem, result, options);
            if (ruleItem.RangeResult.Count > 0)
            {
                result.Value = ruleItem.RuleParaValue;
                result.RangeResult.AddRange(ruleItem.RangeResult);
            }
            return applied;
        }

        public bool CalParameterRule(ComponentType componentType, string parameterName, bool isInstance)
        {
            // The project rules are kept per bill and quota, not per instance or type parameter, so
            // a rule of either applies.
            var rules = RevitModelManager.CurrentModel == null ? null : RevitModelManager.CurrentModel.ProjParameterRuleMgr;
            return rules != null && (rules.GetParameterRuleItem(componentType, parameterName, true) != null
                                     || rules.GetParameterRuleItem(componentType, parameterName, false) != null);
        }

        public bool CalParentParameterRule(ModelInstance modelInstance, InterResult result, string parameterName, CalculatorOptions options)
        {
            var model = RevitModelManager.CurrentModel;
            var parent = model == null || modelInstance == null || modelInstance.ParentId == Guid.Empty
                ? null
                : model.ModelComponentManager.GetComponentInstance(modelInstance.ParentId);
            if (parent == null)
                return false;

            var parentOptions = new CalculatorOptions(parent, options.LastModelInstance, options.PropertyItem) { IsQd = options.IsQd };
            return CalParameterRule(result, parameterName, parentOptions);
        }

        /// <summary>
        /// Splits the instances into groups that lie apart: instances whose boxes come near each
        /// other, directly or through others, share a group; instances without a box share one.
        /// </summary>
        private IEnumerable<IDictionary<ComponentType, IList<ModelInstance>>> GroupByDistance(IDictionary<ComponentType, IList<ModelInstance>> modelInstances)
        {
            var instances = modelInstances.SelectMany(p => p.Value.Select(m => new { Type = p.Key, Instance = m, Outline = m.GetOutline() })).ToList();
            var parents = Enumerable.Range(0, instances.Count).ToArray();
            Func<int, int> find = null;
            find = i => parents[i] == i ? i : (parents[i] = find(parents[i]));

            var withoutOutline = -1;
            for (var i = 0; i < instances.Count; i++)
            {
                if (instances[i].Outline == null)
                {
                    if (withoutOutline < 0) withoutOutline = i;
                    else parents[find(i)] = find(withoutOutline);
                    continue;
                }
                for (var j = 0; j < i; j++)
                {
                    if (instances[j].Outline != null && AreNear(instances[i].Outline, instances[j].Outline))
                        parents[find(i)] = find(j);
                }
            }

            var groups = new List<IDictionary<ComponentType, IList<ModelInstance>>>();
            var groupOfRoot = new Dictionary<int, IDictionary<ComponentType, IList<ModelInstance>>>();
            for (var i = 0; i < instances.Count; i++)
            {
                IDictionary<ComponentType, IList<ModelInstance>> group;
                if (!groupOfRoot.TryGetValue(find(i), out group))
                {
                    groupOfRoot[find(i)] = group = new Dictionary<ComponentType, IList<ModelInstance>>();
                    groups.Add(group);
                }
                IList<ModelInstance> list;
                if (!group.TryGetValue(instances[i].Type, out list))
                    group[instances[i].Type] = list = new List<ModelInstance>();
                list.Add(instances[i].Instance);
            }
            return groups;
        }

        private static bool AreNear(RangeBox box1, RangeBox box2)
        {
            return AreNear(box1.XExtend, box2.XExtend) && AreNear(box1.YExtend, box2.YExtend) && AreNear(box1.ZExtend, box2.ZExtend);
        }

        private static bool AreNear(Range range1, Range range2)
        {
            return range1.MinValue <= range2.MaxValue + GroupingTolerance && range2.MinValue <= range1.MaxValue + GroupingTolerance;
        }

        /// <summary>
        /// Calculates again, in a new pass, the instances of the group whose properties still lack a
        /// result, until all have one or the group was calculated maxCalculationTimes times.
        /// </summary>
        private void PostTreatmentCalculation(IDictionary<ComponentType, IList<ModelInstance>> modelInstanceGroup, int maxCalculationTimes)
        {
            for (var times = 1; times < maxCalculationTimes && !IsCanceled; times++)
            {
                var unfinished = modelInstanceGroup
                    .Select(p => new KeyValuePair<ComponentType, IList<ModelInstance>>(p.Key, p.Value.Where(HasPropertyWithoutResult).ToList()))
                    .Where(p => p.Value.Count > 0)
                    .ToDictionary(p => p.Key, p => p.Value);
                if (unfinished.Count == 0)
                    return;

                CalculationTimerManager.NextTimer();
                CalculateModelInstanceGroup(unfinished);
            }
        }

        private static bool HasPropertyWithoutResult(ModelInstance modelInstance)
        {
            if (modelInstance.AnalysisStatus == null)
                return false;
            var calculated = BriraLinDevContext.GetSettings<PointedElementSetting[]>().Where(p => !p.IsChecked).Select(p => p.RelatedPropertyItemName);
            return modelInstance.AnalysisStatus.PropertyItems.Any(p => calculated.Contains(p.Name) && modelInstance.AnalysisStatus.GetResult(p.Name) == null);
        }

        private int MaxCalculationTimes()
        {
            return DefaultMaxCalculationTimes;
        }

        /// <summary>
        /// The priorities count down, so what gets one first is calculated first.
        /// </summary>
        private int GetNextPriority()
        {
            return Interlocked.Decrement(ref _priorityCounter);
        }

        private int GetPriority(ComponentType componentType)
        {
            lock (_typePriorities)
            {
                int priority;
                return _typePriorities.TryGetValue(componentType, out priority) ? priority : 0;
            }
        }

        private void SetPriority(ComponentType componentType, int priority)
        {
            lock (_typePriorities)
            {
                _typePriorities[componentType] = priority;
            }
        }

        /// <summary>
        /// Restarts the priority count and hands the judgers to the ordering of instances.
        /// </summary>
        private void InitPriorityJudger()
        {
            Interlocked.Exchange(ref _priorityCounter, int.MaxValue);
            ModelInstancePriorities.PriorityJudgerManager = PriorityJudgerManager;
        }

        /// <summary>
        /// Picks the deduction rule of the property (one that lists its quantity code, in the type's
        /// quantity rules) that deducts in the mode calculated; false when none does.
        /// </summary>
        private bool IsDeductionEnabled(CalculatorOptions options)
        {
            options.DeductionRuleItemList = GetDeductionRuleItems(options.ModelInstance.ComponentType, options.PropertyItem);
            options.DeductionRuleItem = options.DeductionRuleItemList.FirstOrDefault(r => Deducts(r, options.IsQd));
            return options.DeductionRuleItem != null;
        }

        /// <summary>
        /// The value the deduction starts from: the property's initialization result, or its stored
        /// value; null when no deduction rule was picked.
        /// </summary>
        private AnalysisProperty ApplyDeductionByProperty(CalculatorOptions options)
        {
            if (options.DeductionRuleItem == null)
                return null;

            var result = options.InterResult ?? options.ModelInstance.AnalysisStatus.GetResult(options.PropertyItem.Name);
            if (result == null)
                return null;

            return new AnalysisProperty
            {
                ModelInstance = options.ModelInstance,
                Name = options.PropertyItem.Name,
                Value = result.Value,
                WhoDecide = WhoDecideFlag.AECHED,
            };
        }

        /// <summary>
        /// A deduction rule of the property that does not deduct (bill rule) gives back the
        /// quantities it names, results of the same instance.
        /// </summary>
        private AnalysisProperty ApplyDelObjsRuls(AnalysisProperty property, IDictionary<string, InterResult> results)
        {
            foreach (var rule in GetDeductionRuleItems(property).Where(r => !Deducts(r, true)))
                property.Value += SumResults(property.ModelInstance, rule, results);
            return property;
        }

        /// <summary>
        /// A deduction rule of the property that deducts (bill rule) takes off the quantities it
        /// names, results of the same instance.
        /// </summary>
        private AnalysisProperty ApplyDeductRuls(AnalysisProperty property, IDictionary<string, InterResult> results)
        {
            foreach (var rule in GetDeductionRuleItems(property).Where(r => Deducts(r, true)))
                property.Value -= SumResults(property.ModelInstance, rule, results);
            return property;
        }

        private static bool Deducts(DeductionRuleItem rule, bool isQd)
        {
            return (isQd ? rule.BillRuleVal : rule.RationRuleVal) != 0;
        }

        private IList<DeductionRuleItem> GetDeductionRuleItems(AnalysisProperty property)
        {
            var modelInstance = property.ModelInstance;
            var propertyItem = modelInstance == null || modelInstance.AnalysisStatus == null
                ? null
                : modelInstance.AnalysisStatus.PropertyItems.FirstOrDefault(p => p.Name == property.Name);
            return propertyItem == null ? new List<DeductionRuleItem>() : GetDeductionRuleItems(modelInstance.ComponentType, propertyItem);
        }

        private IList<DeductionRuleItem> GetDeductionRuleItems(ComponentType componentType, PropertyItem propertyItem)
        {
            var quantityRule = RuleManager.QtyRule == null ? null : RuleManager.GetQuantityRule(componentType);
            if (quantityRule == null || RuleManager.DedRule == null || propertyItem == null)
                return new List<DeductionRuleItem>();

            return RuleManager.DedRule.Items.Values
                .Where(r => quantityRule.Items.ContainsKey(r.ItemId) && r.QtyCodeList != null && r.QtyCodeList.Contains(propertyItem.Code))
                .OrderBy(r => r.Order)
                .ToList();
        }

        /// <summary>
        /// The sum of the instance's results for the deduction quantity the rule names.
        /// </summary>
        private static double SumResults(ModelInstance modelInstance, DeductionRuleItem rule, IDictionary<string, InterResult> results)
        {
            if (results == null || rule.InterQtyCode == null || modelInstance == null || modelInstance.AnalysisStatus == null)
                return 0;
            return modelInstance.AnalysisStatus.PropertyItems
                .Where(p => p.Code == rule.InterQtyCode && results.ContainsKey(p.Name))
                .Sum(p => results[p.Name].Value);
        }

        /// <summary>
        /// The points where the grid crosses the other grids.
        /// </summary>
        private static IEnumerable<XYZ> CalculateGridNodes(IGrid grid, IEnumerable<IGrid> grids)
        {
            var nodes = new List<XYZ>();
            foreach (var other in grids.Where(g => !ReferenceEquals(g, grid) && g.Curve != null))
            {
                IIntersectionResultArray results;
                if (grid.Curve == null || grid.Curve.Intersect(other.Curve, out results) != SetComparisonResult.Overlap || results == null)
                    continue;
                for (var i = 0; i < results.Size; i++)
                    nodes.Add(results.get_Item(i).XYZPoint);
            }
            return nodes;
        }

        /// <summary>
        /// Times a calculation run and counts the groups calculated in it.
        /// </summary>
        private class CalculationGroupTimer : BaseTimer
        {
            public int GroupCount { get; set; }
        }
    }

    /// <summary>
    /// Orders the instances of one component type by the priority judgers.
    /// </summary>
    internal static class ModelInstancePriorities
    {
        internal static IPriorityJudgerManager PriorityJudgerManager { get; set; }

        /// <summary>
        /// Each instance goes before the first one it outranks; without judgers the order stays.
        /// </summary>
        public static IList<ModelInstance> SortByPriorities(this IList<ModelInstance> modelInstances)
        {
            var judger = PriorityJudgerManager;
            var sorted = new List<ModelInstance>();
            foreach (var modelInstance in modelInstances)
            {
                var index = judger == null ? -1 : sorted.FindIndex(other => judger.Judge(modelInstance, other));
                sorted.Insert(index < 0 ? sorted.Count : index, modelInstance);
            }
            return sorted;
        }

        /// <summary>
        /// The box around the instance's element; null without an element or a box.
        /// </summary>
        public static RangeBox GetOutline(this ModelInstance modelInstance)
        {
            return modelInstance == null || modelInstance.Instance == null ? null : RangeBox.FromBoundingBox(modelInstance.Instance.get_BoundingBox(null));
        }
    }
}
