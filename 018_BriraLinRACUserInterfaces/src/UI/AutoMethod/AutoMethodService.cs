/*
 * Runs the automatic method assignment over a filtered set of the active model's components, one
 * component at a time. Initialize stores the option and the id and class filters, and clears the
 * cancel flag and the statistics. ApplyMethod then reads the active model and picks the template
 * source. For each component it tries the bill side and the quota side separately: it chooses a
 * template, makes room according to the option's mode and builds a fresh automatic method from the
 * template's items. GetMessage and DoStatistics read the counters and the done list that the last
 * ApplyMethod left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// 自动套做法: gives the current model's components the methods (做法) of their component type's
    /// templates. A component takes the first template (in the templates' order, the default one first)
    /// whose judge condition its calculated results meet: the bill (清单) template's bill items with their
    /// quota items and features go to the model's bill methods, the quota (定额) template's quota items to
    /// its quota methods, each as an automatic method. The templates are the model's own when it has any,
    /// else the rule database's. Components no template fits are the model's failed instances.
    /// </summary>
    [Export(typeof(IAutoMethodService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoMethodService : IAutoMethodService
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly ICalDbDataManager calDbDataManager;
        private readonly IComponentGroupManager componentGroupManager;

        private IList<Guid> instanceIds;
        private IList<string> componentFilters;
        /// <summary>
        /// Replaced by a new list at the start of each run, so a list taken from DoneInstances
        /// earlier keeps the older run's components.
        /// </summary>
        private IList<ModelInstance> doneInstances = new List<ModelInstance>();
        /// <summary>
        /// These tallies are zeroed by ApplyMethod. A component can count once in qdCount and once
        /// in deCount, and skippedCount counts each side that refused it, so one component can add
        /// up to two.
        /// </summary>
        private int qdCount;
        private int deCount;
        private int skippedCount;
        private StatisticsHelper statistics;

        [ImportingConstructor]
        public AutoMethodService(IRevitModelManager revitModelManager, ICalDbDataManager calDbDataManager, IComponentGroupManager componentGroupManager)
        {
            this.revitModelManager = revitModelManager;
            this.calDbDataManager = calDbDataManager;
            this.componentGroupManager = componentGroupManager;
            // The default mode keeps hand-set methods and replaces only earlier automatic ones
            // (see MakeRoom).
            AutoMethodOption = new AutoMethodOption { Mode = AutoMethodMode.CoverAutoMethod };
        }

        public bool IsCanceled { get; private set; }

        public ProgressPara ProgressPara { get; set; }

        public AutoMethodOption AutoMethodOption { get; private set; }

        /// <summary>
        /// The components the last run gave a method.
        /// </summary>
        public IList<ModelInstance> DoneInstances
        {
            get { return doneInstances; }
        }

        /// <summary>
        /// The statistics of the last run's components (DoStatistics), or null.
        /// </summary>
        public StatisticsHelper Statistics
        {
            get { return statistics; }
        }

        public void Initialize(UIApplication revitApplication)
        {
            // This overload applies no id filter and no class filter.
            Initialize(revitApplication, new AutoMethodOption { Mode = AutoMethodMode.CoverAutoMethod }, null, null);
        }

        /// <summary>
        /// ids: the components to give methods (all of the model's when none); filters: the names of the
        /// component classes to give methods (all when none).
        /// </summary>
        public void Initialize(UIApplication revitApplication, AutoMethodOption option, IList<Guid> ids, IList<string> filters)
        {
            // A null option falls back to the constructor's mode. IsCanceled is cleared here and
            // nowhere else, so a cancelled service stays cancelled, and later runs do nothing,
            // until Initialize is called again.
            AutoMethodOption = option ?? new AutoMethodOption { Mode = AutoMethodMode.CoverAutoMethod };
            instanceIds = ids;
            componentFilters = filters;
            IsCanceled = false;
            statistics = null;
        }

        public void ApplyMethod(Action<int, StatusWithStep> action = null)
        {
            var model = revitModelManager.ActiveRevitModel;
            var templates = GetTemplateManager(model);
            var instances = GetInstances(model);
            doneInstances = new List<ModelInstance>();
            qdCount = deCount = skippedCount = 0;
            // Only the failed lists are cleared before the loop, so after a run they hold just
            // this run's components; existing methods are handled by MakeRoom, one component at a
            // time.
            model.QdMethodManager.FailedInstances.Clear();
            model.DeMethodManager.FailedInstances.Clear();

            // Cancel is checked before each component, so the component in progress finishes both
            // sides, and statistics still run afterwards over the components already done.
            for (int i = 0; i < instances.Count && !IsCanceled; i++)
            {
                var instance = instances[i];
                bool done = false;
                if (templates != null)
                {
                    // The |= operator, rather than ||, makes sure the quota side is tried even
                    // when the bill side succeeded; a component counts as done when either side
                    // gave it a method.
                    done |= ApplyQdMethod(model.QdMethodManager, templates, instance);
                    done |= ApplyDeMethod(model.DeMethodManager, templates, instance);
                }
                if (done)
                {
                    doneInstances.Add(instance);
                }
                if (action != null)
                {
                    // Progress is reported 1-based after every component, even when nothing was
                    // applied: the third component reports 3.
                    action(i + 1, StatusWithStep.BaseEnum);
                }
                if (ProgressPara != null && ProgressPara.Report != null)
                {
                    ProgressPara.Report(i + 1);
                }
            }
            if (AutoMethodOption.DoStatistics)
            {
                DoStatistics();
            }
        }

        public void Cancel()
        {
            // A second call does nothing, so ProgressPara.Cancel runs at most once per Initialize.
            if (IsCanceled) return;
            IsCanceled = true;
            if (ProgressPara != null && ProgressPara.Cancel != null)
            {
                ProgressPara.Cancel();
            }
        }

        public void ShowMessage()
        {
            MessageWindow.ShowMessage(GetMessage());
        }

        /// <summary>
        /// The outcome of the last run as the message tells it.
        /// </summary>
        public string GetMessage()
        {
            var model = revitModelManager.ActiveRevitModel;
            // A component that failed on both sides is in both lists, and the union counts it
            // once.
            int failed = model.QdMethodManager.FailedInstances.Union(model.DeMethodManager.FailedInstances).Distinct().Count();
            var message = string.Format("自动套做法完成：{0}个构件套用了清单做法，{1}个构件套用了定额做法，{2}个构件已有做法未覆盖，{3}个构件没有符合条件的做法。",
                qdCount, deCount, skippedCount, failed);
            if (IsCanceled)
            {
                // A cancelled run gets a prefix but still reports its partial counts.
                message = "自动套做法已取消。" + message;
            }
            if (statistics != null)
            {
                message += string.Format("\n统计：{0}个构件，{1}条清单，{2}条定额。", statistics.StatisticsInstances.Count, statistics.QdWorks.Count, statistics.DeWorks.Count);
            }
            return message;
        }

        public void DoStatistics()
        {
            statistics = new StatisticsHelper(revitModelManager, componentGroupManager);
            statistics.Statistics(doneInstances);
        }

        /// <summary>
        /// The model's own templates when it has any, else the rule database's.
        /// </summary>
        private IMethodTemplateManager GetTemplateManager(IRevitModel model)
        {
            var own = model.MethodTemplateManager;
            // The model's own templates win only when it has at least one bill or quota template.
            // If it has none, the database's templates are used, and if the database has none
            // either, the model's manager is returned anyway.
            if (own != null && (own.GetAllQdMethodTemplates().Any() || own.GetAllDeMethodTemplates().Any()))
            {
                return own;
            }
            return calDbDataManager.MethodTemplateManager ?? own;
        }

        private IList<ModelInstance> GetInstances(IRevitModel model)
        {
            IEnumerable<ModelInstance> instances = model.ModelComponentManager.GetAllComponentInstances();
            // An empty id list means every component, the same as null; ids not found in the model
            // simply match nothing.
            if (instanceIds != null && instanceIds.Count > 0)
            {
                var ids = new HashSet<Guid>(instanceIds);
                instances = instances.Where(instance => ids.Contains(instance.Guid));
            }
            if (componentFilters != null && componentFilters.Count > 0)
            {
                instances = instances.Where(instance =>
                {
                    // When a class filter is given, components whose type has no known class are
                    // dropped.
                    var componentClass = componentGroupManager.GetComponent(instance.ComponentType);
                    return componentClass != null && componentFilters.Contains(componentClass.Name);
                });
            }
            return instances.ToList();
        }

        /// <summary>
        /// Whether the option lets the component take a new automatic method; its automatic method (and its
        /// own one, when all are covered) is removed first.
        /// </summary>
        private bool MakeRoom(IMethodManager manager, ModelInstance instance)
        {
            // A false argument selects the hand-set method and true the automatic one.
            // CoverNothing refuses a side that has any method, CoverAutoMethod refuses only a
            // hand-set one, and any other mode removes the hand-set one. Every path that continues
            // removes the old automatic method, so each side keeps at most one automatic method.
            bool hasOwn = manager.GetMethodInstance(instance.Guid, false) != null;
            bool hasAuto = manager.GetMethodInstance(instance.Guid, true) != null;
            switch (AutoMethodOption.Mode)
            {
                case AutoMethodMode.CoverNothing:
                    if (hasOwn || hasAuto) return false;
                    break;
                case AutoMethodMode.CoverAutoMethod:
                    if (hasOwn) return false;
                    break;
                default:
                    if (hasOwn) manager.RemoveMethodInstance(instance.Guid, false);
                    break;
            }
            if (hasAuto)
            {
                manager.RemoveMethodInstance(instance.Guid, true);
            }
            return true;
        }

        private bool ApplyQdMethod(IMethodManager manager, IMethodTemplateManager templates, ModelInstance instance)
        {
            var candidates = templates.GetQdMethodTemplate(instance.ComponentType);
            // A component type with no templates on this side is neither failed nor skipped; it
            // just gets nothing on this side.
            if (candidates.Count == 0)
            {
                return false;
            }
            var template = Choose(candidates, instance);
            if (template == null)
            {
                // Failure is recorded before MakeRoom, so a component with no matching template
                // counts as failed even when it already has a method that the option would keep.
                manager.FailedInstances.Add(instance);
                return false;
            }
            // MakeRoom runs only after a template is found, so an existing method is never removed
            // when nothing will replace it.
            if (!MakeRoom(manager, instance))
            {
                skippedCount++;
                return false;
            }
            var method = NewMethod(instance);
            // Ids that resolve to no bill item are skipped. A template whose ids are all unknown
            // still adds an empty automatic method and still counts.
            foreach (var id in template.Ids ?? new List<int>())
            {
                var qd = templates.GetQdMethodQdItem(id);
                if (qd == null) continue;
                var item = new MethodItemQd { NumberText = qd.NumberText, Name = qd.Name, Unit = qd.Unit, Expression = qd.Expression, IsCs = qd.IsCs };
                // The bill item is numbered before its quota items, so items take the manager's
                // next ids in the order they are built.
                Number(manager, item);
                foreach (var de in templates.GetQdMethodDeItem(id))
                {
                    var deItem = new MethodItemDe
                    {
                        NumberText = de.NumberText, Name = de.Name, Unit = de.Unit, Expression = de.Expression,
                        CodeConversions = de.CodeConversions, AssignedConversion = de.AssignedConversion, IsFromFriend = de.IsFromFriend, IsCs = de.IsCs
                    };
                    Number(manager, deItem);
                    item.DeItems.Add(deItem);
                }
                foreach (var feature in templates.GetQdMethodFeature(id))
                {
                    // Features are keyed by their id, so a repeated id keeps the last feature.
                    item.Features[feature.Id] = new MethodItemFeature
                    {
                        Id = feature.Id, Feature = feature.Feature, Variable = feature.Variable, MergeCondition = feature.MergeCondition, FeatureId = feature.FeatureId, IsOut = feature.IsOut
                    };
                }
                method.AddMethodItem(item);
            }
            manager.AddMethodInstance(method, true);
            qdCount++;
            return true;
        }

        private bool ApplyDeMethod(IMethodManager manager, IMethodTemplateManager templates, ModelInstance instance)
        {
            var candidates = templates.GetDeMethodTemplate(instance.ComponentType);
            if (candidates.Count == 0)
            {
                return false;
            }
            var template = Choose(candidates, instance);
            if (template == null)
            {
                manager.FailedInstances.Add(instance);
                return false;
            }
            if (!MakeRoom(manager, instance))
            {
                skippedCount++;
                return false;
            }
            var method = NewMethod(instance);
            foreach (var id in template.Ids ?? new List<int>())
            {
                // As on the bill side, unknown ids are skipped, but here each quota item goes
                // straight into the method.
                var de = templates.GetDeMethodDeItem(id);
                if (de == null) continue;
                var item = new MethodItemDe
                {
                    NumberText = de.NumberText, Name = de.Name, Unit = de.Unit, Expression = de.Expression,
                    CodeConversions = de.CodeConversions, AssignedConversion = de.AssignedConversion, IsFromFriend = de.IsFromFriend, IsCs = de.IsCs
                };
                Number(manager, item);
                method.AddMethodItem(item);
            }
            manager.AddMethodInstance(method, true);
            deCount++;
            return true;
        }

        /// <summary>
        /// The first template whose judge condition the component meets, the default ones first.
        /// </summary>
        private T Choose<T>(IEnumerable<T> templates, ModelInstance instance) where T : MethodTemplateBase
        {
            // OrderBy is stable, so defaults come first and each group keeps the manager's order.
            // For example, templates A (not default), B (default) and C (default) are tried as B,
            // C, A.
            return templates.OrderBy(t => t.IsDefault ? 0 : 1)
                .FirstOrDefault(t => JudgeCondition.IsSatisfied(t.JudgeCondition, name => GetResult(instance, name)));
        }

        /// <summary>
        /// The component's calculated result of a property, by the property's name or code.
        /// </summary>
        private InterResult GetResult(ModelInstance instance, string name)
        {
            // Without analysis results every property reads as null; whether the condition then
            // holds is decided by JudgeCondition.
            if (instance.AnalysisStatus == null)
            {
                return null;
            }
            var result = instance.AnalysisStatus.GetResult(name);
            if (result != null)
            {
                return result;
            }
            // When the name itself has no result, it is matched against a property's name or code
            // and retried with the other one. For example, asked for a code whose property is
            // named Length, this returns the result stored under Length.
            var property = (componentGroupManager.GetProperties(instance.ComponentType) ?? new List<PropertyItem>())
                .FirstOrDefault(p => p.Name == name || p.Code == name);
            return property == null ? null : instance.AnalysisStatus.GetResult(property.Name == name ? property.Code : property.Name);
        }

        private static MethodInstance NewMethod(ModelInstance instance)
        {
            // Each method takes its id from the component's own id dispatcher and is flagged as
            // automatic.
            return new MethodInstance { Id = instance.IdDispatcher.GetId<MethodInstance>(), InstanceGuid = instance.Guid, IsAuto = true };
        }

        private static void Number(IMethodManager manager, MethodItemBase item)
        {
            item.Id = manager.GetNextMethodItemId();
            item.ShowId = manager.GetNextMethodItemShowId();
            // Every copied item gets a new UniqueId and is marked in use, so items made from the
            // same template stay distinct.
            item.UniqueId = Guid.NewGuid();
            item.IsInUse = true;
        }
    }
}
