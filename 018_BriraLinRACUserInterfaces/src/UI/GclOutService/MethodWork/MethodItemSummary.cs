/*
 * Builds and filters the method-of-work summary tables the UI shows for model components. It keeps
 * two caches: Qd collections per component, keyed by component UniqueId, and one flat list of De
 * collections. Initialization either rebuilds both from every matching component (InitializeWork,
 * InitializeDbgzWork), reporting progress and checking IsCancel, or, in InitializeUndo, refreshes
 * only components on layers that ModelChangedData marks as changed. The link-layer SetFilter must
 * run before the four-list SetFilter, which reads filterLinkLayer and the hide maps to set
 * IsDefault, IsShown and Layer on each row and trims the row lists. The Get methods then read or
 * further trim the cached collections.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.LayerLinker;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enums;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.Rule;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.Rule.Part;
using BriraLin.RAC.Modeling.Core.UI;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Cache;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Events;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Properties;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Service;
using BriraLin.Work.RAC.Extension;
using common = BriraLin.RAC.UserInterfaces.Properties;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork
{
    /// <summary>
    /// 工法清单汇总
    /// </summary>
    [Export(typeof (IMethodItemSummary))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class MethodItemSummary : IMethodItemSummary
    {
        #region property

        /// <summary>
        /// 获取项目图层管理器
        /// </summary>
        private IProjLayerManager ProjLayerManager
        {
            // Resolved from RevitModelManager on every read rather than stored, so it always
            // reflects whatever manager the model manager returns at that moment.
            get { return RevitModelManager.GetManager<IProjLayerManager>(); }
        }

        /// <summary>
        /// 获取模型构件管理器
        /// </summary>
        private IModelComponentManager ComponentManager
        {
            // Like ProjLayerManager, this is looked up on each access rather than kept in a field.
            get { return RevitModelManager.GetManager<IModelComponentManager>(); }
        }

        /// <summary>
        /// 定额规则数据集合
        /// </summary>
        private IDictionary<string, IList<MethodItemQdModelCollection>> _qdgzData;

        /// <summary>
        /// 清单规则数据集合
        /// </summary>
        private IList<MethodItemDeModelCollection> _dbgzData;

        /// <summary>
        /// 定额隐藏过滤
        /// </summary>
        private IDictionary<string, bool> qdHideFilter;

        /// <summary>
        /// 定额构件过滤
        /// </summary>
        private IDictionary<string, IDictionary<string, IDictionary<string, bool>>> qdComponentFilter;

        /// <summary>
        /// 清单隐藏过滤
        /// </summary>
        private IDictionary<string, bool> deHideFilter;

        /// <summary>
        /// 清单构件过滤
        /// </summary>
        private IDictionary<string, IDictionary<string, IDictionary<string, bool>>> deComponentFilter;

        /// <summary>
        /// 构件rule包含过滤
        /// </summary>
        private readonly IRuleStatisticser defaultRulesIncludeComponent;

        /// <summary>
        /// 构件rule排除过滤
        /// </summary>
        private readonly IRuleStatisticser defaultRulesExcludeComponent;

        /// <summary>
        /// Revit模型管理器
        /// </summary>
        private readonly IRevitModelManager RevitModelManager;

        /// <summary>
        /// Static, so every instance shares this one lock. It guards only the isCancel flag, which
        /// range callbacks read while Cancel may set it from another thread.
        /// </summary>
        private static readonly object SyncObj = new object();
        private bool isCancel;

        /// <summary>
        /// 获取构件组管理器
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }


        /// <summary>
        /// 构件
        /// </summary>
        private IEnumerable<ModelInstance> componentInstances;

        /// <summary>
        /// 是否已初始化
        /// </summary>
        private bool hasInitialized;

        private bool IsQd { get; set; }

        /// <summary>
        /// MEF builds the single shared instance through this constructor. The imported
        /// ComponentGroupManager property is filled in only after construction, so it is still null
        /// while this body runs.
        /// </summary>
        [ImportingConstructor]
        public MethodItemSummary(IRevitModelManager revitModelManager)
        {
            RevitModelManager = revitModelManager;
        }

        #endregion

        #region Method

        /// <summary>
        /// 获取构件集合
        /// </summary>
        public IList<ModelInstance> GetStatisticsInstances()
        {
            // Returns a new list on each call, holding instances whose category is selectable and
            // whose parameters are not flagged as suspicious.
            return
                RevitModelManager.GetEntities<ModelInstance>(eo => eo.IsSelectableCategory && !eo.EntityParam.Suspicious)
                .ToList();
        }

        /// <summary>
        /// 构造汇总表（GroupNumber为*集合）
        /// </summary>
        /// <param name="modelInstances"></param>
        public void InitializeWithoutProgress(IList<ModelInstance> modelInstances)
        {
            // Clearing the flag first means an earlier Cancel does not stop this run. StartWork
            // then either rebuilds on this thread or, when ComponentGroupManager is null, hands
            // LoadUndo to ThreadPoolUtility.StartNew instead.
            IsCancel = false;
            StartWork(null); //阻塞方式开始
            // Reports the cache-reading step at 50 before the incremental refresh, since this path
            // has no progress window of its own.
            RaiseProgressChangedEvent(Resources.WorkSummaryProgressReadCache, 50);
            //清除隐藏标志
            Clear();
            // The refresh runs on the caller's thread after StartWork returns, and it uses the
            // given instances rather than componentInstances.
            InitializeUndo(modelInstances);
        }


        /// <summary>
        /// 构造汇总表（GroupNumber为*集合）（使用进度条）
        /// </summary>
        /// <param name="modelInstances"></param>
        public void InitializeWithProgress(IList<ModelInstance> modelInstances)
        {
            //更新详单
            ModelChangedData.Instance.doorEntOfdoorParams = null;
            // Nulling these shared door, window and floor entries before the run leaves nothing
            // from an earlier summary in them.
            ModelChangedData.Instance.windowEntOfwindowParams = null;
            ModelChangedData.Instance.FloorOfFloorInfo = null;

            //标志为未取消
            IsCancel = false;
            //获取进度条
            var progressProcess = RevitModelManager.GetEntity<ProgressProcessingTaskWindow>();
            // The progress window is optional. Without it the run proceeds the same way, just with
            // no UI updates.
            if (progressProcess != null)
            {
                progressProcess.UIProgressBar.IsIndeterminate = true;
                //启动一个子进度窗口
                var window = progressProcess.StartSubProgressing();
                window.UIProgressBar.IsIndeterminate = true;
                // The sub-window is given this summary so it can follow its cancel state. A press
                // on its cancel button then reaches the IsCancel flag that the range loops poll.
                window.TrackCancelStatus(this);
                window.StartProgressing(Resources.WorkSummaryProgressReadCache, 50);
            }
            //开启异步线程
            StartWork((c, t, m) =>
            {
                // The callback receives the current count, the total and a message, and forwards
                // them in the order message, count, total. On the first report it also takes the
                // main bar out of indeterminate mode.
                if (progressProcess != null)
                {
                    progressProcess.UIProgressBar.IsIndeterminate = false;
                    //自动执行的进度条，不需要人为控制
                    progressProcess.SetCurrentSubProgress(m, c, t);
                }
            });
            //如果点击了取消按钮
            if (IsCancel)
            {
                //将取消状态设置为正常完成
                if (progressProcess != null)
                    progressProcess.CancelState = CancelStatus.Completed;
            }
            else
            {
                //清除隐藏标志
                Clear();
                // Only a run that was not canceled goes on to the incremental refresh. A canceled
                // run keeps the caches as StartWork left them, and the window is told the run
                // completed rather than was canceled.
                InitializeUndo(modelInstances);
            }
        }

        #endregion

        #region 判断是否进行了构件增删的操作

        /// <summary>
        /// 更新规则数据
        /// </summary>
        /// <param name="statistics"></param>
        /// <returns></returns>
        private bool UpdataQdgzData(ModelInstance statistics)
        {
            // The field is read once into a local. Without an existing Qd map the method returns
            // false and does nothing; InitializeUndo creates the map before calling it.
            var qdgzData = _qdgzData;
            //取消状态为正常并且该集合已存在
            if (qdgzData == null)
                return false;

            // Any earlier entry for this component is replaced with an empty list. A component
            // whose rules are now gone therefore ends with no collections rather than stale ones.
            qdgzData[statistics.UniqueId.StringValue] = new List<MethodItemQdModelCollection>();
            var list = qdgzData[statistics.UniqueId.StringValue];

            //获取工法清单的所有数据
            var methodItemQdService = new MethodItemQdService();
            // Items are ordered by RuleIndex so the collections follow rule order. One helper
            // built from the component serves every expression of that component.
            var methodItemQds = methodItemQdService.GetByModelInstance(statistics.UniqueId.StringValue, true)
                .OrderBy(obj => obj.RuleIndex).ToList();

            var helper = new StatisticsHelper(statistics);

            foreach (var methodItemQd in methodItemQds)
            {
                var str = CalculateQdgzWork(statistics, methodItemQd, helper);

                var modelCollection = MethodItemModelCollection.Create<MethodItemQdModelCollection>(methodItemQd, str);
                list.Add(modelCollection);
            }
            return true;
        }

        /// <summary>
        /// 更新规则数据
        /// </summary>
        /// <param name="statistics"></param>
        /// <returns></returns>
        private bool UpdataDbgzData(ModelInstance statistics)
        {
            // Returns false when the De list has not been created yet.
            var list = _dbgzData;
            //取消状态为正常并且该集合已存在
            if (list == null)
                return false;
            //如果集合里面含有这个构建的时候，判断 他的工程量 是否与原始的工程量一样 ，如果不是 就退出
            if (list.Any(c => c.MethodItemModels.Any(m => m.ForeignKey == statistics.UniqueId.StringValue)))
                if (list.Where(c => c.MethodItemModels.Any(m => m.ForeignKey == statistics.UniqueId.StringValue))
                    .FirstOrDefault().MethodItemModels.Where(m => m.ForeignKey == statistics.UniqueId.StringValue)
                    .FirstOrDefault().GclQd.ToString() != ReturnModelGCL(statistics.ModelParam))
                {
                    // Reached when the component already has a row and that row's GclQd, as text,
                    // differs from the text ReturnModelGCL derives from the component's current
                    // parameters. The list is then left untouched.
                    return false;
                }

            // Finds the first collection holding a row whose ForeignKey equals this component's
            // id. A null result means the component has no De row yet.
            var collection = (from methodItemModelCollection in list
                              from methodItemModel in methodItemModelCollection.MethodItemModels
                              where methodItemModel.ForeignKey == statistics.UniqueId.StringValue
                              select methodItemModelCollection).FirstOrDefault();
            // New component: a collection is built from the first De item the service returns,
            // using the default quantity expression with the component's values substituted. If
            // there is no item, nothing is added.
            if (collection == null)
            {
                var methodItemDeService = new MethodItemDeService();
                var methodItemDe = methodItemDeService.GetByModelInstance(statistics.UniqueId.StringValue, true)
                    .FirstOrDefault();
                if (methodItemDe != null)
                {
                    var helper = new StatisticsHelper(statistics);
                    var methodItemSummaryCache = new MethodItemSummaryCache();
                    //默认工程量表达式工程量
                    var defaultGclqd = methodItemSummaryCache.GetDeDefaultGclqd(methodItemDe);
                    var str = StatisticsHelper.ReplaceExpression(defaultGclqd, ref helper);
                    var itemModelCollection =
                        MethodItemModelCollection.Create<MethodItemDeModelCollection>(methodItemDe, str);
                    list.Add(itemModelCollection);
                }
            }
            else
            {
                // Existing component: its old collection is taken out of the list, and its
                // matching row is deleted through the service. The current De item is then
                // inserted again, and a fresh collection is built from the inserted entity.
                var methodItemDeService = new MethodItemDeService();
                //已有的归类先删掉，等下再重新计算添加
                list.Remove(collection);
                var firstOrDefault = collection.MethodItemModels.FirstOrDefault(obj => obj.ForeignKey == statistics.UniqueId.StringValue);
                if (firstOrDefault != null)
                {
                    var deleteEntity = methodItemDeService.DeleteEntity(firstOrDefault.UniqueId);
                }

                //先删后插

                var methodItemDe = methodItemDeService.GetByModelInstance(statistics.UniqueId.StringValue, true).FirstOrDefault();
                // If the lookup finds no De item, the collection removed above is not replaced, so
                // the component drops out of the list.
                if (methodItemDe != null)
                {
                    //先删后插
                    var methodItemDeOutter = methodItemDeService.InsertEntity(methodItemDe);

                    var helper = new StatisticsHelper(statistics);
                    var methodItemSummaryCache = new MethodItemSummaryCache();
                    //默认工程量表达式工程量
                    var defaultGclqd = methodItemSummaryCache.GetDeDefaultGclqd(methodItemDe);
                    var str = StatisticsHelper.ReplaceExpression(defaultGclqd, ref helper);
                    var itemModelCollection =
                        MethodItemModelCollection.Create<MethodItemDeModelCollection>(methodItemDeOutter, str);
                    list.Add(itemModelCollection);
                }
            }
            // True means the list was processed for this component, whether or not it now holds a
            // collection for it.
            return true;
        }

        #endregion

        #region IMethodItemSummary

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel
        {
            // Reads and writes both go through the static SyncObj lock. Only this class sets the
            // flag: Cancel sets it, and the start of each Initialize run clears it.
            get
            {
                lock (SyncObj)
                    return isCancel;
            }
            private set
            {
                lock (SyncObj)
                    isCancel = value;
            }
        }


        /// <summary>
        /// Set by the link-layer SetFilter overload and read by SetQdFilter and SetDeFilter. Those
        /// filters treat an entry whose value has exactly one key, equal to DefaultQdLayerText, as
        /// the default layer.
        /// </summary>
        private IDictionary<string, IDictionary<string, IList<string>>> filterLinkLayer;

        /// <summary>
        /// 取消当前正在执行的读取工法清单操作
        /// </summary>
        public void Cancel()
        {
            // This only raises the flag. Work already running stops the next time a range loop or
            // a pass checks IsCancel.
            IsCancel = true;
        }

        /// <summary>
        /// 开始工作（生成工法的材料汇总表）
        /// </summary>
        /// <param name="progressChangedAction">进度回调</param>
        public void StartWork(Action<int, int, string> progressChangedAction = null)
        {
            // Branches on whether MEF has supplied ComponentGroupManager. Without it, the full
            // load goes to the thread pool and this method returns at once. With it, the rebuild
            // runs on the calling thread over componentInstances, which LoadUndo fills.
            if (ComponentGroupManager == null)
            {
                 ThreadPoolUtility.StartNew(LoadUndo);   
            }
            else
            {
                InitializeDo(componentInstances, progressChangedAction);
            }
        }


        /// <summary>
        /// 加载未完的任务
        /// </summary>
        private void LoadUndo()
        {
            // FilterHelper is given a predicate that accepts everything, so every component it
            // yields is kept. The result is stored in componentInstances for later StartWork and
            // SetFilter calls.
            componentInstances = new FilterHelper(RevitModelManager).FilterComponent(pg => true).ToList();

            InitializeUndo(componentInstances);

            //由于过滤信息保存在了ComponentTreeViewData中,所以relayout下
            ModelChangedData.Instance.NotifyRelayout();

            // Polls every 50 ms until hasInitialized is true. InitializeUndo sets it at its end,
            // so the initset event is raised only after the caches are built.
            while (!hasInitialized)
                System.Threading.Thread.Sleep(50);

            RaiseInitsettedEvent();
        }

        /// <summary>
        ///  生成工法的材料汇总表
        /// </summary>
        private void InitializeDo(IEnumerable<ModelInstance> modelInstances, Action<int, int, string> progressChangedAction = null)
        {
            // Returns without doing anything while both caches are null, so a full rebuild needs
            // InitializeUndo to have created them first. The type and layer-rule filter below is a
            // deferred query, and each of the three passes re-evaluates it; a null LayerRule
            // matches every layer.
            if (_qdgzData == null && _dbgzData == null)
                return;

            //未开始
            hasInitialized = false;

            //指示构件类型
            var typeCategory = ModelChangedData.Instance.TypeCategory;
            //指示图层规则
            var layerRule = ModelChangedData.Instance.LayerRule;
            //过滤构件
            var filterComponentCaches = modelInstances.Where(c => (c.TypeName == typeCategory.StringValue) &&
                                ((layerRule == null) || (layerRule == c.Layer.RuleCategory)));

            //初始化工参数据
            InitializeWork(filterComponentCaches, progressChangedAction);

            //初始化定额数据
            InitializeQdgzWork(filterComponentCaches, progressChangedAction);

            //初始化清单数据
            InitializeDbgzWork(filterComponentCaches, progressChangedAction);

            //完毕
            hasInitialized = true;
        }

        /// <summary>
        /// Incremental refresh. When ModelChangedData lists changed layers, only components on
        /// those layers are recomputed. With no changed layers, both caches are reset and every
        /// matching component is recomputed. It ends by clearing the recorded changes and setting
        /// hasInitialized.
        /// </summary>
        private void InitializeUndo(IEnumerable<ModelInstance> modelInstances)
        {
            var start = DateTime.Now;

            //指示图层规则
            var layerRule = ModelChangedData.Instance.LayerRule;
            //指示修改的layer
            var changedLayers = ModelChangedData.Instance.ChangedLayers;
            // Example: with ChangedLayers holding "A", a component on layer "B" is left out. A
            // component on "A" of the current type category, and matching LayerRule when one is
            // set, is refreshed.
            var typeName = ModelChangedData.Instance.TypeCategory.StringValue;
            //修改过的构件
            var maybeChangedModels = (changedLayers.Count == 0) ?
                    modelInstances :
                    modelInstances.Where(s => changedLayers.Contains(s.LayerUniqueId.StringValue));

            var filterComponentCaches = maybeChangedModels.Where(c => (typeName == c.TypeName) &&
                                ((layerRule == null) || (layerRule == c.Layer.RuleCategory)) &&
                                (changedLayers.Count == 0 || changedLayers.Contains(c.LayerUniqueId.StringValue))).ToList();

            //初始化定额数据
            if (_qdgzData == null || changedLayers.Count == 0)
            {
                // A reset clears the rules cache and replaces the Qd map. The full InitializeWork
                // pass over all given instances runs only when no LayerRule is set; otherwise only
                // the per-component updates below fill the map.
                _rulesCache.Clear();

                _qdgzData = new Dictionary<string, IList<MethodItemQdModelCollection>>();
                if (layerRule == null)
                    InitializeWork(modelInstances, null);
            }

            // Each filtered component's entry is rebuilt here, overwriting whatever InitializeWork
            // stored for it.
            foreach (var statistics in filterComponentCaches)
            {
                UpdataQdgzData(statistics);
            }

            if (_dbgzData == null || changedLayers.Count == 0)
            {
                // The De list follows the same reset rule: a new list, filled by
                // InitializeDbgzWork only when no LayerRule is set.
                _dbgzData = new List<MethodItemDeModelCollection>();
                if (layerRule == null)
                    InitializeDbgzWork(modelInstances, null);
            }
            
            // For components InitializeDbgzWork just added, UpdataDbgzData's quantity comparison
            // decides between leaving the row or deleting and re-inserting it. Components with no
            // row yet are added.
            foreach (var statistics in filterComponentCaches)
            {
                UpdataDbgzData(statistics);
            }

            //完毕后指示所有变化都已处理
            ModelChangedData.Instance.ClearChanges();
            hasInitialized = true;

            // The elapsed time is written only to the debug output.
            System.Diagnostics.Debug.WriteLine("InitializeUndo Time:" + (DateTime.Now - start));
        }

        /// <summary>
        /// Full Qd pass. One list per component, tagged with the component, is created before any
        /// range runs. The callbacks then only add to existing lists and never insert keys into the
        /// shared dictionary.
        /// </summary>
        private void InitializeWork(IEnumerable<ModelInstance> filterComponentCaches, Action<int, int, string> progressChangedAction)
        {
            //构建结合
            var qdModelCollections = new Dictionary<string, ConcurrentCanceledList<MethodItemQdModelCollection>>();
            //clear缓存
            _rulesCache.Clear();
            //替换构件规则缓存
            foreach (var instance in filterComponentCaches)
            {
                qdModelCollections[instance.UniqueId.StringValue] = new ConcurrentCanceledList<MethodItemQdModelCollection>()
                {
                    Tag = instance
                };
            }
            //指示进度百分比1-50
            var filterList = filterComponentCaches as IList<ModelInstance> ?? filterComponentCaches.ToList();
            // Progress for this pass spans 0 to 50; the De pass covers 50 to 100.
            RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 0, filterList.Count());
            int progress = 0;
            // The callback receives a start index and a length and processes that range. Progress
            // is counted with Interlocked because ranges may run at the same time.
            ThreadPoolUtility.Excute(0, filterList.Count(), (index, length) =>
            {
                //计算定额规则
                //执行一部分cache
                for (int i = index; i < index + length; i++)
                {
                    var statistics = filterList[i];
                    var caches = new MethodItemSummaryCache();
                    var methodItemQds = caches.QdItemStrategyService.GetByModelInstance(statistics.UniqueId.StringValue, true)
                        .OrderBy(obj => obj.RuleIndex).ToList();
                    // A component is skipped when every GclExp is empty once its '0' characters
                    // are removed, such as "0" or "000", while "10" counts as real. A component
                    // with no items also matches, since both counts are zero. Skipped components
                    // keep their empty list and do not advance progress.
                    if (methodItemQds.Count(m => m.GclExp.Replace("0", string.Empty) == string.Empty) == methodItemQds.Count())
                    {
                        continue;
                    }
                    //process
                    var helper = new StatisticsHelper(statistics);
                    foreach (var methodItemQd in methodItemQds)
                    {
                        // Each expression is evaluated against the shared helper and wrapped in a
                        // collection, which is added to that component's list.
                        var str = CalculateQdgzWork(statistics, methodItemQd, helper);

                        var modelCollection = MethodItemModelCollection.Create<MethodItemQdModelCollection>(methodItemQd, str);
                        qdModelCollections[statistics.UniqueId.StringValue].Add(modelCollection);
                    }
                    //指示progress
                    Interlocked.Add(ref progress,1);
                    // A report is sent every 200 counted components, and only when a callback
                    // exists. For example, 400 of 1000 done gives 400 * 50 / 1000 = 20.
                    if (progress % 200 == 0 && progressChangedAction != null)
                    {
                        RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, progress * 50 / filterList.Count(), null, progressChangedAction);
                    }
                    // Returning ends only the current range. Other ranges stop when they check the
                    // flag themselves.
                    if (IsCancel)
                        return;
                }
            });

            // On cancel, the recorded changes are cleared and the bar is set to 50. _qdgzData
            // keeps its previous contents, because the copy below is skipped.
            if (IsCancel)
            {
                ModelChangedData.Instance.ClearChanges();
                RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 50, null, progressChangedAction);
                return;
            }
            //最后再 单个赋值

            foreach (var qdModelCollection in qdModelCollections)
            {
                // Entries are written by key, so components outside this pass keep their existing
                // entries. This requires _qdgzData to be non-null.
                _qdgzData[qdModelCollection.Key] = qdModelCollection.Value;   
            }
        }

        /// <summary>
        /// Full De pass. Each range gathers its collections in a private list and adds them to the
        /// shared ConcurrentCanceledList in one call. The result then replaces _dbgzData as a
        /// whole.
        /// </summary>
        private void InitializeDbgzWork(IEnumerable<ModelInstance> filterComponentCaches, Action<int, int, string> progressChangedAction)
        {
            //处理构件缓存
            var cachedModels = new ConcurrentCanceledList<MethodItemDeModelCollection>();
            //指示进度，rule打酱油
            RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 50);

            //构建结合
            var deModelCollections = new List<MethodItemDeModelCollection>();

            var filterList = filterComponentCaches as IList<ModelInstance> ?? filterComponentCaches.ToList();
            // Progress for this pass starts at 50 and runs to 100.
            RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 50);
            int progress = 0;
            //多线程处理
            ThreadPoolUtility.Excute(0, filterList.Count(), (index, length) =>
            {
                //只有一个executor，可以直接剪切
                var tmpArray = new List<MethodItemDeModelCollection>();
                //计算定额规则
                //执行一部分cache
                for (int i = index; i < index + length; i++)
                {
                    var statistics = filterList[i];
                    var caches = new MethodItemSummaryCache();
                    //为了计算rule面积，所以所有工法素材都要计算
                    var methodItemDe = caches.DeItemService.GetByModelInstance(statistics.UniqueId.StringValue, true)
                        .FirstOrDefault();

                    // Only the first De item per component is used. A component without one adds
                    // nothing but still counts toward progress.
                    if (methodItemDe != null)
                    {
                        var helper = new StatisticsHelper(statistics);
                        //默认工程量表达式工程量
                        var defaultGclqd = caches.GetDeDefaultGclqd(methodItemDe);
                        // The default quantity expression comes from the cache object and is
                        // filled in from the component's values through the helper.
                        var str = StatisticsHelper.ReplaceExpression(defaultGclqd, ref helper);
                        var itemModelCollection =
                            MethodItemModelCollection.Create<MethodItemDeModelCollection>(methodItemDe, str);
                        tmpArray.Add(itemModelCollection);
                    }
                    //指示progress
                    Interlocked.Add(ref progress, 1);
                    if (progress % 200 == 0 && progressChangedAction != null)
                    {
                        // Maps the count into the range 50 to 100. For example, 600 of 1000 done
                        // gives 50 + 600 * 50 / 1000 = 80.
                        RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 50 + progress * 50 / filterList.Count, null, progressChangedAction);
                    }
                    // A canceled range returns before its AddRange, so the collections it already
                    // finished are discarded.
                    if (IsCancel)
                        return;
                }
                cachedModels.AddRange(tmpArray);
            });

            // On cancel, _dbgzData is left as it was, the changes are cleared and the bar is set
            // to 100.
            if (IsCancel)
            {
                ModelChangedData.Instance.ClearChanges();
                //指示进度条的进度
                RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 100, null, progressChangedAction);
                return;
            }

            //预处理，防止AccessDataBase串行化
            deModelCollections.AddRange(cachedModels);

            // The whole list is replaced, unlike the keyed merge in InitializeWork, so components
            // outside this pass no longer have De collections.
            _dbgzData = deModelCollections.ToList();
            //指示进度条的进度
            RaiseProgressChangedEvent(Resources.WorkSummaryProgressCache, 100, null, progressChangedAction);
        }

        /// <summary>
        /// 计算定额工作量
        /// </summary>
        /// <param name="statistics"></param>
        /// <param name="methodItemQd"></param>
        /// <param name="helper"></param>
        private string CalculateQdgzWork(ModelInstance statistics, MethodItemQd methodItemQd, StatisticsHelper helper)
        {
            // Evaluates the item's GclExp through the helper's QdPart, so all expressions of one
            // component share the values the helper holds.
            return helper.QdPart.ReplaceExpression(methodItemQd.GclExp);
        }

        /// <summary>
        /// 计算清单工程量
        /// </summary>
        /// <param name="statistics"></param>
        /// <param name="methodItemDe"></param>
        /// <param name="ruleInstance"></param>
        /// <param name="helper"></param>
        private string CalculateDbgzWork(ModelInstance statistics, MethodItemDe methodItemDe,
            IRuleStatisticser ruleInstance, StatisticsHelper helper)
        {
            // The De counterpart evaluates GclExp through the helper's DePart.
            return helper.DePart.ReplaceExpression(methodItemDe.GclExp);
        }

        #endregion

        #region Filter

        /// <summary>
        /// 更新Filter
        /// </summary>
        /// <param name="linkLayerFilter">链接图层过滤器</param>
        /// <param name="hideFilter">项过滤器</param>
        public void SetFilter(
            IDictionary<string, IDictionary<string, IList<string>>> linkLayerFilter,
            IList<string> hideFilter)
        {
            // Stores the link-layer map that SetQdFilter and SetDeFilter read. linkLayerFilter
            // must not be null, because its Values are read below.
            filterLinkLayer = linkLayerFilter;

            // Every default item starts as true, and a name listed in hideFilter turns the
            // matching entry false in whichever map holds it. For example, hideFilter ["QD_JLDW"]
            // leaves both Qd entries true and sets only the De entry "QD_JLDW" false. Names found
            // in neither map are ignored.
            var defaultQdHideItems =
                new[]
                {
                    "QDGCLHJ",
                    "DBGCLHJ",
                };
            var defaultDeHideItems =
                new[]
                {
                    "QD_XMMC",
                    "QD_JLDW",
                    "QD_GCLHJ",
                    "DB_GCLHJ",
                    "DB_OVER_5PERCENT",
                };

            qdHideFilter = defaultQdHideItems.ToDictionary(k => k, v => true);
            deHideFilter = defaultDeHideItems.ToDictionary(k => k, v => true);

            if (hideFilter != null)
            {
                hideFilter.ToList().ForEach(a =>
                {
                    if (qdHideFilter.ContainsKey(a))
                    {
                        qdHideFilter[a] = false;
                    }
                    if (deHideFilter.ContainsKey(a))
                    {
                        deHideFilter[a] = false;
                    }
                });
            }

            var dfQdComponentFilter =
                new[]
                {
                    Resources.PictureLabel,
                    Resources.TitleLabel,
                    Resources.RegionLabel
                };
            var dbDeComponentFilter =
                new[]
                {
                    Resources.PictureLabel,
                    Resources.TitleLabel,
                    Resources.RegionLabel
                };

            // Each label maps to a one-entry dictionary keyed by the same label. Its names come
            // from GetGcmc for Qd and from GetQdmc for De, taken over all link-layer values.
            qdComponentFilter = dfQdComponentFilter.ToDictionary(k => k, v => new Dictionary<string, IDictionary<string, bool>>() as IDictionary<string, IDictionary<string, bool>>);
            deComponentFilter = dbDeComponentFilter.ToDictionary(k => k, v => new Dictionary<string, IDictionary<string, bool>>() as IDictionary<string, IDictionary<string, bool>>);

            qdComponentFilter[Resources.PictureLabel].Add(Resources.PictureLabel, GetGcmc(Resources.PictureLabel, linkLayerFilter.Values));
            qdComponentFilter[Resources.TitleLabel].Add(Resources.TitleLabel, GetGcmc(Resources.TitleLabel, linkLayerFilter.Values));
            qdComponentFilter[Resources.RegionLabel].Add(Resources.RegionLabel, GetGcmc(Resources.RegionLabel, linkLayerFilter.Values));

            deComponentFilter[Resources.PictureLabel].Add(Resources.PictureLabel, GetQdmc(linkLayerFilter.Values));
            deComponentFilter[Resources.TitleLabel].Add(Resources.TitleLabel, GetQdmc(linkLayerFilter.Values));
            deComponentFilter[Resources.RegionLabel].Add(Resources.RegionLabel, GetQdmc(linkLayerFilter.Values));
        }

        /// <summary>
        /// 更新Filter
        /// </summary>
        /// <param name="groupNumberFilter">组过滤器</param>
        /// <param name="qdCategoryFilter">清单类别过滤器</param>
        /// <param name="qdLayerFilter">清单图层过滤器</param>
        /// <param name="displayFilter">项过滤器</param>
        public void SetFilter(
            IList<string> groupNumberFilter,
            IList<string> qdCategoryFilter,
            IList<string> qdLayerFilter,
            IList<string> displayFilter)
        {
            // Builds the caches on first use from componentInstances, which LoadUndo fills. Both
            // filters then run over the current caches.
            if (_qdgzData == null || _qdgzData.Count == 0)
            {
                InitializeWithoutProgress(componentInstances.ToList());
            }

            SetQdFilter(groupNumberFilter, qdCategoryFilter, qdLayerFilter, displayFilter);

            SetDeFilter(groupNumberFilter, qdCategoryFilter, qdLayerFilter, displayFilter);
        }

        private void SetQdFilter(IList<string> groupNumberFilter, IList<string> qdCategoryFilter,
            IList<string> qdLayerFilter, IList<string> displayFilter)
        {
            // Each collection is first reset from groupNumberDictionary, where every group is
            // true. It is then narrowed by groups, layers and label categories, and finally the
            // sum-row visibility flags are set. Several steps replace MethodItemModels, so rows
            // dropped here are gone from the cache until it is rebuilt.
            var groupNumberDictionary = GetGroupNumberFilter();
            foreach (var qdgzData in _qdgzData.SelectMany(obj => obj.Value))
            {
                IsDefault(groupNumberDictionary, qdgzData, true);

                // Groups left out of a non-empty groupNumberFilter are applied with their
                // dictionary value. With no group filter, only rows of the default group are
                // marked default.
                if (groupNumberFilter != null && groupNumberFilter.Count() != 0)
                {
                    groupNumberDictionary.Where(d => !groupNumberFilter.Contains(d.Key))
                        .ToList()
                        .ForEach(d => IsDefault(d.Key, d.Value, qdgzData, true));
                }
                else
                {
                    qdgzData.MethodItemModels.Where(m => m.MgroupNumber == Resources.DefaultGroupLabelText)
                        .ToList().ForEach(m => m.IsDefault = true);
                }

                if (qdLayerFilter != null && qdLayerFilter.Count != 0)
                {
                    // When the first selected layer is DefaultQdLayerText, rows whose Layer is
                    // selected are kept only if some link entry has exactly one key equal to that
                    // text. That link test does not look at the row, so it keeps either all such
                    // rows or none.
                    if (Resources.DefaultQdLayerText == qdLayerFilter.First())
                    {
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => qdLayerFilter.Contains(m.Layer) && filterLinkLayer.Any(a => a.Value.Count == 1 && a.Value.Keys.First() == Resources.DefaultQdLayerText)).ToList();
                    }
                    else
                    {
                        // Otherwise default-layer marks are removed. A row is kept when its Layer
                        // is selected and at least one link entry other than the single-default
                        // one has a selected first key.
                        RemoveLayerDefault(qdgzData);
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => qdLayerFilter.Contains(m.Layer) && filterLinkLayer.Where(a => a.Value.Count != 1 || a.Value.Keys.First() != Resources.DefaultQdLayerText).Any(l => qdLayerFilter.Contains(l.Value.Keys.First()))).ToList();
                    }
                }
                else
                {
                    // With no layer filter, every row is moved to DefaultQdLayerText. Then either
                    // all rows stay or all go, depending on whether a single-default link entry
                    // exists.
                    qdgzData.MethodItemModels.ForEach(m => m.Layer = Resources.DefaultQdLayerText);
                    qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => filterLinkLayer.Any(a => a.Value.Count == 1 && a.Value.Keys.First() == Resources.DefaultQdLayerText)).ToList();
                }

                if (qdCategoryFilter != null && qdCategoryFilter.Count() != 0)
                {
                    // When the picture label is selected, picture rows are applied with the
                    // picture names; otherwise they are simply marked default.
                    if (qdCategoryFilter.Any(q => q == Resources.PictureLabel))
                    {
                        IsDefault(Resources.PictureLabel, GetGcmc(Resources.PictureLabel, filterLinkLayer.Values), qdgzData, true);
                    }
                    else
                    {
                        qdgzData.MethodItemModels.Where(m => m.IsPictureLabel).ToList().ForEach(m => m.IsDefault = true);
                    }

                    var labels = qdCategoryFilter.Where(l => l != Resources.PictureLabel).ToList();
                    // With exactly one non-picture label, its names are applied without dropping
                    // rows. With zero or several labels, rows are first cut down to picture, title
                    // and region rows whose label is selected.
                    if (labels.Count == 1)
                    {
                        var label = labels.First();
                        var dictionary = new Dictionary<string, IList<string>>();
                        // Title and region labels take their names from GetGcmc; any other label
                        // takes them from GetIgnoreCaseDefaultLayer.
                        if (label == Resources.TitleLabel || label == Resources.RegionLabel)
                        {
                            dictionary.Add(label, GetGcmc(label, filterLinkLayer.Values));
                        }
                        else
                        {
                            dictionary.Add(label, GetIgnoreCaseDefaultLayer(label, filterLinkLayer.Values));
                        }
                        IsDefault(label, dictionary, qdgzData, true);
                    }
                    else
                    {
                        // Example: a filter of picture, title and region keeps picture, title and
                        // region rows. A filter naming only two other labels drops every row.
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => (m.IsPictureLabel && qdCategoryFilter.Contains(Resources.PictureLabel)) || (m.IsTitleLabel && labels.Contains(Resources.TitleLabel)) || (m.IsRegionLabel && labels.Contains(Resources.RegionLabel))).ToList();

                        foreach (var label in labels)
                        {
                            var dictionary = new Dictionary<string, IList<string>>();
                            if (label == Resources.TitleLabel || label == Resources.RegionLabel)
                            {
                                dictionary.Add(label, GetGcmc(label, filterLinkLayer.Values));
                            }
                            else
                            {
                                dictionary.Add(label, GetIgnoreCaseDefaultLayer(label, filterLinkLayer.Values));
                            }
                            IsDefault(label, dictionary, qdgzData, true);
                        }
                    }
                }
                else
                {
                    // With no category filter, picture rows are marked default. Title and region
                    // names are applied once per such row, and those rows are moved to the default
                    // layer.
                    qdgzData.MethodItemModels.Where(m => m.IsPictureLabel).ToList().ForEach(m => m.IsDefault = true);
                    qdgzData.MethodItemModels.Where(m => m.IsTitleLabel)
                        .ToList()
                        .ForEach(m => IsDefault(Resources.TitleLabel, GetGcmc(Resources.TitleLabel, filterLinkLayer.Values), qdgzData, true));
                    qdgzData.MethodItemModels.Where(m => m.IsRegionLabel)
                        .ToList()
                        .ForEach(m => IsDefault(Resources.RegionLabel, GetGcmc(Resources.RegionLabel, filterLinkLayer.Values), qdgzData, true));
                    qdgzData.MethodItemModels.Where(m => m.IsTitleLabel || m.IsRegionLabel)
                        .ToList()
                        .ForEach(m => m.Layer = Resources.DefaultQdLayerText);
                }

                // Each quota sum key gives matching Gcmc rows the key's value and all non-sum rows
                // the opposite value. Because the keys are applied in turn, the last key in the
                // map decides the non-sum rows.
                foreach (var key in qdHideFilter.Keys)
                {
                    bool value = qdHideFilter[key];
                    switch (key)
                    {
                        case "QDGCLHJ":
                            IsShown(m => m.Gcmc == key, qdgzData.MethodItemModels, value);
                            IsShown(m => m.Gcmc != "QDGCLHJ" && m.Gcmc != "DBGCLHJ", qdgzData.MethodItemModels, !value);
                            break;
                        case "DBGCLHJ":
                            IsShown(m => m.Gcmc == key, qdgzData.MethodItemModels, value);
                            IsShown(m => m.Gcmc != "QDGCLHJ" && m.Gcmc != "DBGCLHJ", qdgzData.MethodItemModels, !value);
                            break;
                    }
                }
            }
        }

        private void SetDeFilter(IList<string> groupNumberFilter, IList<string> qdCategoryFilter,
            IList<string> qdLayerFilter, IList<string> displayFilter)
        {
            // Follows the same sequence as SetQdFilter, but for De collections and with the Qd
            // flag false. GetQdmc supplies the names for every label, and the hide keys differ.
            var groupNumberDictionary = GetGroupNumberFilter();
            foreach (var qdgzData in _dbgzData)
            {
                IsDefault(groupNumberDictionary, qdgzData, false);

                if (groupNumberFilter != null && groupNumberFilter.Count() != 0)
                {
                    groupNumberDictionary.Where(d => !groupNumberFilter.Contains(d.Key))
                        .ToList()
                        .ForEach(d => IsDefault(d.Key, d.Value, qdgzData, false));
                }
                else
                {
                    qdgzData.MethodItemModels.Where(m => m.MgroupNumber == Resources.DefaultGroupLabelText)
                        .ToList().ForEach(m => m.IsDefault = true);
                }

                if (qdLayerFilter != null && qdLayerFilter.Count != 0)
                {
                    if (Resources.DefaultQdLayerText == qdLayerFilter.First())
                    {
                        // Unlike the Qd branch, the default-layer case here does not test the
                        // row's Layer. The link-entry check alone keeps all rows or none.
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => filterLinkLayer.Any(a => a.Value.Count == 1 && a.Value.Keys.First() == Resources.DefaultQdLayerText)).ToList();
                    }
                    else
                    {
                        RemoveLayerDefault(qdgzData);
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => qdLayerFilter.Contains(m.Layer) && filterLinkLayer.Where(a => a.Value.Count != 1 || a.Value.Keys.First() != Resources.DefaultQdLayerText).Any(l => qdLayerFilter.Contains(l.Value.Keys.First()))).ToList();
                    }
                }
                else
                {
                    qdgzData.MethodItemModels.ForEach(m => m.Layer = Resources.DefaultQdLayerText);
                    qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => filterLinkLayer.Any(a => a.Value.Count == 1 && a.Value.Keys.First() == Resources.DefaultQdLayerText)).ToList();
                }

                if (qdCategoryFilter != null && qdCategoryFilter.Count() != 0)
                {
                    if (qdCategoryFilter.Any(q => q == Resources.PictureLabel))
                    {
                        IsDefault(Resources.PictureLabel, GetQdmc(filterLinkLayer.Values), qdgzData, false);
                    }
                    else
                    {
                        qdgzData.MethodItemModels.Where(m => m.IsPictureLabel).ToList().ForEach(m => m.IsDefault = true);
                    }

                    var labels = qdCategoryFilter.Where(l => l != Resources.PictureLabel).ToList();
                    if (labels.Count == 1)
                    {
                        var label = labels.First();
                        var dictionary = new Dictionary<string, IList<string>>();
                        dictionary.Add(label, GetQdmc(filterLinkLayer.Values));
                        IsDefault(label, dictionary, qdgzData, false);
                    }
                    else
                    {
                        qdgzData.MethodItemModels = qdgzData.MethodItemModels.Where(m => (m.IsPictureLabel && qdCategoryFilter.Contains(Resources.PictureLabel)) || (m.IsTitleLabel && labels.Contains(Resources.TitleLabel)) || (m.IsRegionLabel && labels.Contains(Resources.RegionLabel))).ToList();

                        foreach (var label in labels)
                        {
                            var dictionary = new Dictionary<string, IList<string>>();
                            dictionary.Add(label, GetQdmc(filterLinkLayer.Values));
                            IsDefault(label, dictionary, qdgzData, false);
                        }
                    }
                }
                else
                {
                    qdgzData.MethodItemModels.Where(m => m.IsPictureLabel).ToList().ForEach(m => m.IsDefault = true);
                    qdgzData.MethodItemModels.Where(m => m.IsTitleLabel)
                        .ToList()
                        .ForEach(m => IsDefault(Resources.TitleLabel, GetQdmc(filterLinkLayer.Values), qdgzData, false));
                    qdgzData.MethodItemModels.Where(m => m.IsRegionLabel)
                        .ToList()
                        .ForEach(m => IsDefault(Resources.RegionLabel, GetQdmc(filterLinkLayer.Values), qdgzData, false));
                    qdgzData.MethodItemModels.Where(m => m.IsTitleLabel || m.IsRegionLabel)
                        .ToList()
                        .ForEach(m => m.Layer = Resources.DefaultQdLayerText);
                }

                foreach (var key in deHideFilter.Keys)
                {
                    bool value = deHideFilter[key];
                    switch (key)
                    {
                        case "DB_GCLHJ":
                            // The DB_GCLHJ key targets rows whose Gcmc is "DBGCLHJ" and gives all
                            // other rows the opposite flag.
                            IsShown(m => m.Gcmc == "DBGCLHJ", qdgzData.MethodItemModels, value);
                            IsShown(m => m.Gcmc != "DBGCLHJ", qdgzData.MethodItemModels, !value);
                            break;
                        case "DB_OVER_5PERCENT":
                            // The inspector is found by a key built from the UniqueIds in this
                            // collection's CacheData. Rows it flagged get IsDefault set to the
                            // DB_OVER_5PERCENT value.
                            var keyCache = OverlappingInspector.GetCacheKey(qdgzData.CacheData.Select(d => d.UniqueId.StringValue));
                            var overlappingInspector = OverlappingInspector.Instances[keyCache];
                            if (overlappingInspector.Value.Messages != null)
                            {
                                foreach (var message in overlappingInspector.Value.Messages)
                                {
                                    var model =
                                        qdgzData.MethodItemModels.FirstOrDefault(m => m.UniqueId == message.BeCheckID);

                                    if (model != null)
                                        model.IsDefault = value;
                                }
                            }
                            break;
                        default:
                            // Any other key, including the QD columns, is applied as a column
                            // flag by name.
                            IsShown(key, deHideFilter[key], qdgzData.MethodItemModels);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// 获取定额项filter状态Dictionary
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, bool> GetGroupNumberFilter()
        {
            // Collects the distinct group numbers from both caches with every "<>" removed, so
            // "<>G1" becomes "G1", and maps each to true. De keys then overwrite or add entries.
            // Both caches must exist.
            var resultA = _qdgzData.SelectMany(obj => obj.Value).SelectMany(obj => obj.MethodItemModels)
                .Select(m => m.MgroupNumber.Replace("<>", ""))
                .Distinct()
                .ToDictionary(k => k, v => true);

            var resultB = _dbgzData.SelectMany(obj => obj.MethodItemModels)
                .Select(m => m.MgroupNumber.Replace("<>", ""))
                .Distinct()
                .ToDictionary(k => k, v => true);

            var result = new Dictionary<string, bool>();
            foreach (var res in resultA)
            {
                result.Add(res.Key, res.Value);
            }

            foreach (var res in resultB)
            {
                result[res.Key] = res.Value;
            }

            return result;
        }

        /// <summary>
        /// 获取定额项构件filter状态Dictionary
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IDictionary<string, IDictionary<string, bool>>> GetComponentFilter()
        {
            // Builds group, then layer, then name flags, all true. The name is the text after the
            // last '=' in Gcmc: "A=B" gives "B", and a Gcmc without '=' is used whole.
            IDictionary<string, IDictionary<string, IDictionary<string, bool>>> result =
                _qdgzData.SelectMany(obj => obj.Value)
                    .SelectMany(obj => obj.MethodItemModels)
                    .GroupBy(k => k.MgroupNumber.Replace("<>", ""))
                    .ToDictionary(k => k.Key,
                        v => (IDictionary<string, IDictionary<string, bool>>) v.GroupBy(k => k.Layer).ToDictionary(k => k.Key,
                            l => (IDictionary<string, bool>) l.GroupBy(k => k.Gcmc.Split('=').Last()).ToDictionary(k => k.Key, g => true)));

            // De rows are merged in with ContainsKey checks, so a repeated key adds nothing. Their
            // group number is used as is, with no "<>" removed, so it can form a separate key from
            // the Qd side.
            foreach (var qdmm in _dbgzData.SelectMany(obj => obj.MethodItemModels))
            {
                if (!result.ContainsKey(qdmm.MgroupNumber))
                {
                    result.Add(qdmm.MgroupNumber, new Dictionary<string, IDictionary<string, bool>>());
                }
                var d = result[qdmm.MgroupNumber];
                if (!d.ContainsKey(qdmm.Layer))
                {
                    d.Add(qdmm.Layer, new Dictionary<string, bool>());
                }
                var names = d[qdmm.Layer];
                if (!names.ContainsKey(qdmm.Gcmc.Split('=').Last()))
                {
                    names.Add(qdmm.Gcmc.Split('=').Last(), true);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// 获取定额项
        /// </summary>
        public IList<MethodItemModelCollection> GetAllMethodItemModels()
        {
            // Returns the cached collection objects themselves, Qd first and then De, so changes a
            // caller makes to them affect the caches.
            IList<MethodItemModelCollection> alldata = new List<MethodItemModelCollection>();
            foreach (var qdgzData in _qdgzData.SelectMany(obj => obj.Value))
            {
                alldata.Add(qdgzData);
            }
            foreach (var dbgzData in _dbgzData)
            {
                alldata.Add(dbgzData);
            }
            return alldata;
        }

        /// <summary>
        /// 获取定额项
        /// </summary>
        public IList<MethodItemModelCollection> GetCurrentMethodItemModels()
        {
            // Keeps rows that are both shown and default, and writes that trimmed list back into
            // the cached collection. The cut is permanent: later filter or Get calls see only the
            // surviving rows. Collections with no such rows stay in the cache unchanged but are
            // not returned.
            IList<MethodItemModelCollection> currentdata = new List<MethodItemModelCollection>();
            foreach (var qdgzData in _qdgzData.SelectMany(obj => obj.Value))
            {
                var qdmc = qdgzData.MethodItemModels.Where(m => m.IsShown && m.IsDefault);
                if (qdmc != null && qdmc.Count() > 0)
                {

                    qdgzData.MethodItemModels = qdmc.ToList();
                    currentdata.Add(qdgzData);
                }
            }
            foreach (var dbgzData in _dbgzData)
            {
                var dbmc = dbgzData.MethodItemModels.Where(m => m.IsShown && m.IsDefault);
                if (dbmc != null && dbmc.Count() > 0)
                {
                    dbgzData.MethodItemModels = dbmc.ToList();
                    currentdata.Add(dbgzData);
                }
            }
            return currentdata;
        }

        /// <summary>
        /// 获取当前项中不含零工程量的项
        /// </summary>
        /// <returns></returns>
        public IList<MethodItemModelCollection> GetCurrentNonZeroMethodItemModels()
        {
            // Starts from GetCurrentMethodItemModels and also removes rows whose GclQd is null or
            // zero, again by replacing the cached row lists. Collections left empty are dropped
            // from the result.
            var datas = GetCurrentMethodItemModels();

            foreach (var qdgzData in datas)
            {
                qdgzData.MethodItemModels =
                    qdgzData.MethodItemModels.Where(m => m.GclQd != null && (double) m.GclQd != 0).ToList();
            }
            return datas.Where(m => m.MethodItemModels.Count != 0).ToList();
        }

        /// <summary>
        /// Derives a component's quantity from its parameters by rule category and returns it as
        /// text. UpdataDbgzData compares this text with a stored GclQd's ToString, so only an exact
        /// text match counts as equal.
        /// </summary>
        private string ReturnModelGCL(ModelParam mp)
        {
            switch (mp.Layer.RuleCategory)
            {
                case "梁":
                    return mp.SpecialLength.ToString();
                case "柱":
                    // Width times height is divided by 1000*1000 here. Later cases divide by
                    // 1000*1000*1000, which still fits in an int.
                    return (mp.SectionWidth * mp.SectionHeight /(1000*1000)).ToString();
                case "随机墙":
                    return mp.Gjmmj.ToString();
                case "幕墙":
                    return mp.Tenonmj.ToString();
                case "独立基础":
                    return (mp.SectionLength * mp.SectionWidth * mp.SectionHeight / (1000 * 1000 * 1000)).ToString();
                case "筏板基础":
                    return (mp.Volume / (1000 * 1000 * 1000)).ToString();
                case "基础梁":
                    // Cases that divide by SectionHeight return "0" when it is zero rather than
                    // dividing.
                    return mp.SectionHeight == 0
                        ? "0"
                        : (mp.Volume / (mp.SectionWidth * mp.SectionHeight)).ToString();
                case "砌体墙":
                case "轻质墙":
                case "叠合墙":
                case "预制墙":
                    return mp.SectionHeight == 0
                        ? "0"
                        : (mp.Volume / mp.SectionHeight).ToString();
                case "板":
                case "桩承台":
                case "室外地坪":
                case "坡道":
                case "台阶":
                case "散水":
                case "栏板":
                case "压顶":
                case "现浇板":
                case "后浇带":
                case "预制板":
                case "预制楼梯":
                case "雨棚":
                case "阳台":
                case "飘窗":
                    // These categories use the Gclqd parameter directly.
                    return mp.Gclqd.ToString();
                case "砖石基础":
                case "地沟":
                    return (mp.Volume / mp.SectionLength).ToString();
                case "楼板":
                    // When Gclqd is zero, only the hole term is returned: thickness over 1000
                    // times HoleArea. Otherwise that hole term is subtracted from length times
                    // width times thickness, each divided by 1000.
                    return mp.Gclqd == 0
                        ? (mp.ThicknessMm / 1000 * mp.HoleArea).ToString()
                        : (((mp.Length / 1000 * mp.Width / 1000) * mp.ThicknessMm / 1000) -
                           (mp.ThicknessMm / 1000 * mp.HoleArea)).ToString();
                case "墙":
                    return mp.SectionHeight == 0
                        ? "0"
                        : (mp.Volume / mp.SectionHeight).ToString();
                default:
                    // Any category not listed falls back to SpecialLength, the same value the
                    // first case returns.
                    return mp.SpecialLength.ToString();
            }
        }
    }
}
