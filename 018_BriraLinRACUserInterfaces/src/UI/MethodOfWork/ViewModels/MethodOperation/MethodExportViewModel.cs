/*
 * A MEF-exported, non-shared Prism view model for a dialog that builds a two-level tree of export
 * nodes from component definitions and lets the user select, filter and queue them for copying.
 * Initialize must run first. It records the work ID, shows the handler's popup and a control
 * picked by its result, and syncs components. It then loads the floors, builds the tree, restores
 * saved filter keys and synchronizes the group manager. The selection commands act only on each
 * top node's child nodes. DialogResult is a tri-state value that the exit and copy-exit commands
 * move between false, true and null.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodExportViewModel : NotificationObject
    {
        #region 字段
        private ComponentDefine _ModelDefine;
        private string _ModelName;
        private bool _IsMergeUpper = false;
        private ObservableCollection<CExportNode> _ExportNodes;
        #endregion

        #region imports
        [Import]
        public  IComponentGroupManager GroupManager { get; set; }
        [Import]
        public  IRevitModelManager RevitModelManager { get; set; }

        #endregion

        #region 属性
        /// <summary>
        /// 获取过滤列表
        /// </summary>
        public ObservableCollection<string> FilterKeys { get; protected set; }
        /// <summary>
        /// Top-level nodes of the tree; the selection and expand commands never touch these, only
        /// the nodes in each one's ModelsColletion.
        /// </summary>
        private ObservableCollection<CExportNode> _TreeItems;
        /// <summary>
        /// 获取或设置模
        /// </summary>
        public ObservableCollection<CExportNode> TreeItems
        {
            get { return _TreeItems; }
            set { _TreeItems = value; this.RaisePropertyChanged(() => TreeItems); }
        }

        /// <summary>
        /// Guid.Empty makes LoadTreeItems build groups from the model view list instead of from a
        /// method work.
        /// </summary>
        private Guid _ID;
        /// <summary>
        /// 获取或设置导出的成果的id
        /// </summary>
        public Guid ID
        {
            get { return _ID; }
            set { _ID = value; this.RaisePropertyChanged(() => ID); }
        }

        /// <summary>
        /// Filled by SetFloors from the group manager's body collection as an array, so it is
        /// fixed-size and cannot be added to.
        /// </summary>
        private IList<Layer> _Floors;

        public IList<Layer> Floors
        {
            get { return _Floors; }
            set { _Floors = value; RaisePropertyChanged(() => Floors); }
        }
        /// <summary>
        /// Initialize sets this to false before synchronizing, true on success and null when local
        /// synchronization fails.
        /// </summary>
        private bool? _DialogResult;

        public bool? DialogResult
        {
            get { return _DialogResult; }
            set { _DialogResult = value; this.RaisePropertyChanged(() => DialogResult); }
        }

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public MethodExportViewModel()
        {
            FilterKeys = new ObservableCollection<string>();
            TreeItems = new ObservableCollection<CExportNode>();
            // "All" sits at index 0, and FilterCommand inserts recent keys at index 1, so it stays
            // first.
            FilterKeys.Add("All");
            DisplayPropertyCommand = new DelegateCommand(DisplayPropertyCommandExecute);
            AllSelectCommand = new DelegateCommand(AllSelectCommandExecute);
            ReverseSelectCommand = new DelegateCommand(ReverseSelectCommandExecute);
            AllClearCommand = new DelegateCommand(AllClearCommandExecute);
            AllExpandCommand = new DelegateCommand(AllExpandCommandExecute);
            AllCollapseCommand = new DelegateCommand(AllCollapseCommandExecute);
            CopyCommand = new DelegateCommand(CopyCommandExecute);
            CopyExitCommand = new DelegateCommand(CopyExitCommandExecute);
            ExitCommand = new DelegateCommand(ExitCommandExecute);
            SelectCommand = new DelegateCommand<object>(SelectCommandExecute);
            FilterCommand = new DelegateCommand<string>(FilterCommandExecute);
        }

        #region 方法
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="ht"></param>
        public void Initialize(IMethodHandler ht, bool IsForUpdate = false)
        {
            // With no handler nothing is loaded, and DialogResult keeps its default of null.
            if (ht == null) return;

            // Set before LoadTreeItems, which branches on whether this is Guid.Empty.
            this.ID = ht.MethodWork.ID;

            var work = ActionManager<MethodWorkCheckAction>.GetInstance().DoAction(ht.MethodWork);

            ht.Result = true;

            ht.PopUp();

            // Only the first matching key shows a control; a result matching none of these four
            // shows nothing.
            if (ht.Result.KeyEquals("层前"))
            {
                ModelsVisiableControl.GetInstance().ShowForLayer();
            }
            else if (ht.Result.KeyEquals("任务一列"))
            {
                TaskOneColumnModelControl.GetInstance().ShowForTaskOne();
            }
            else if (ht.Result.KeyEquals("专业"))
            {
                SpecialModelCheckControl.GetInstance().ShowControl(eCollectionReverse.Ins);
            }
            else if (ht.Result.KeyEquals("阶段一列"))
            {
                StageOneModelControl.GetInstance().ShowForStageOne();
            }

            // Runs before SetFloors and LoadTreeItems read the group manager's collections.
            this.RevitModelManager.SynchronizeComponentsToLocal();
            //标注要导出的楼层
            SetFloors();
            //将结构层设置为可导出的层级
            if (this.Floors != null)
            {
                this.Floors.ForEach(x =>
                {
                    x.IsSelect = true;
                });
            }
            //初始化树形结构对象数据
            LoadTreeItems();
            //加入过用过的筛选容器
            if (!string.IsNullOrEmpty(cfg.TempWorkFilterKeys))
            {
                // Splitting drops empty entries and skips keys already present, so a saved
                // "A,,B,A" adds A and B once each.
                cfg.TempWorkFilterKeys.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ForEach(x =>
                {
                    if (!FilterKeys.Contains(x)) FilterKeys.Add(x);
                });
            }
            DialogResult = false;
            // Without a related method the local state must synchronize or the dialog result
            // becomes null. With one, the relation is explained and the local code is updated from
            // the parent method's G_Code when a parent is returned.
            if (ht.RelationMethodD == null)
            {
                if (false == this.GroupManager.SynchronizeLocal())
                {
                    DialogResult = null;
                    return;
                }
            }
            else this.GroupManager.ExplainRelate(ht.RelationMethodD.GroupMan)
                .GetParMethod((_mt) => { if (_mt != null) this.GroupManager.CodeMan.UpdateLocal(_mt.G_Code); });

            DialogResult = true;
        }

        private void SetFloors()
        {
            // A missing group manager leaves Floors unchanged, possibly null, which is why
            // Initialize checks it before marking floors selected.
            if (this.GroupManager == null) return;
            var body = this.GroupManager.LocalBodyOfProofCol;
            if (body == null) { this.Floors = new List<Layer>(); return; }
            var objs = body.Children;
            if (objs == null) { this.Floors = new List<Layer>(); return; }
            // Cast throws InvalidCastException if any child is not a Layer.
            this.Floors = objs.Cast<Layer>().ToArray();
        }
        /// <summary>
        /// 获取模型的名称
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        public string GetDefineName(ModelDefine cd)
        {
            // The first define in TmpModCol with the same ID wins. For key "05" and name "Wall"
            // the result is "05_ Wall"; with no match the define's own name is returned.
            var xc = this.GroupManager.TmpModCol.Where(m => m.ID == cd.ID).FirstOrDefault();
            return xc != null ? xc.GetKey() + "_ " + xc.Name : cd.Name;
        }
        #endregion

        #region 命令
       /// <summary>
        /// 属性展示
       /// </summary>
        public DelegateCommand DisplayPropertyCommand { get; set; }
        /// <summary>
        /// 全选
        /// </summary>
        public DelegateCommand AllSelectCommand { get; set; }
        /// <summary>
        /// 反选
        /// </summary>
        public DelegateCommand ReverseSelectCommand { get; set; }
        /// <summary>
        /// 全清
        /// </summary>
        public DelegateCommand AllClearCommand { get; set; }
        /// <summary>
        /// 全开
        /// </summary>
        public DelegateCommand AllExpandCommand { get; set; }
        /// <summary>
        /// 全闭
        /// </summary>
        public DelegateCommand AllCollapseCommand { get; set; }
        /// <summary>
        ///复制当前   
        /// </summary>
        public DelegateCommand CopyCommand { get; set; }

        /// <summary>
        /// Queues the selection, reconfigures views, then flips DialogResult from true to null, or
        /// from false or null to true.
        /// </summary>
        public DelegateCommand CopyExitCommand { get; set; }
        /// <summary>
        /// 退出当前视图
        /// </summary>
        public DelegateCommand ExitCommand { get; set; }

        /// <summary>
        /// 节点选择命令
        /// </summary>
        public DelegateCommand<object> SelectCommand { get; set; }
        /// <summary>
        /// 筛选命令
        /// </summary>
        public DelegateCommand<string> FilterCommand { get; set; }
        #endregion
        private void LoadTreeItems()
        {
            TreeItems.Clear();

            // Builds groups from the model view list instead of a method work. The filter returns
            // false for the configured local define and true when no view entry has the model's ID
            // or that entry's View flag is false.
            if (this.ID == Guid.Empty)
            {
                var viwMods = RevitExport.GetInstance().GetModelViewList();

                this.GroupManager.SetFilterClassOf((_model) =>
                {
                    if (_model.ID.KeyEquals(cfg.LocalModelDefineId)) return false;

                    var xc = viwMods.Where(m => m.ID == _model.ID).FirstOrDefault();

                    return xc == null || !xc.View;

                }).DoForGroupBy();

                foreach (var _classGroup in this.GroupManager.MainFilterCol)
                {
                    // Every top-level node in this branch gets the same header text from the
                    // configuration, with one child per key its group yields.
                    var on = new CExportNode(cfg.HeaderClahiForDesign, 3, this);

                    this.TreeItems.Add(on);

                    foreach (var _node in _classGroup.ToList(_k => _k.Key))
                        on.ModelsColletion.Add(new CExportNode(_node.Key, 3, this));
                }
                return;
            }

            string workType = string.Empty;

            bool hasTiyp = false, hasLyp = false;

            // The callback writes into these locals, so they are only meaningful after ExplainWork
            // returns; each flag is true when its type ID is not Guid.Empty.
            this.GroupManager.SetAllModCol(this.RevitModelManager)
                 .ExplainWork(this.ID, (mtd) =>
                 {
                     var vp = this.GroupManager.GetWorkTypType(mtd);
                     vp.WhenNotNull((_t) => { workType = _t.Key; });
                     hasTiyp = mtd.TypeIdOfPlacVar != Guid.Empty;
                     hasLyp = mtd.TypeIdOfLayer != Guid.Empty;
                 });

            // Without classification, a flat list of level-2 nodes is added only when a work type
            // was found. It excludes defines whose ID appears in LocalModelDefineId and, when
            // NotFileFormwork is set, those keyed "05". An empty work type leaves the tree empty.
            if (!this.GroupManager.ExistClassif())
            {
                if (!String.IsNullOrEmpty(workType))
                {
                    TreeItems.AddRange(this.GroupManager.AllModCol.Where(md => (!cfg.LocalModelDefineId.Contains(md.ID.ToString()))
                        && (!cfg.NotFileFormwork || md.GetKey() != "05")).Select(m => new CExportNode(m.Name, 2, this)));
                }
                return;
            }
            this.GroupManager.StartClassifyToFilter(hasTiyp, hasLyp)
                  .DoForEachClass((_grpOr, _mt, _key, _cx) =>
                  {
                      // The shared header is set to the class name (kept when the class is null)
                      // while this class's node is built. It is then reset to HEADER_DEFLT rather
                      // than to its earlier value.
                      cfg.HeaderClahiForDesign = _cx == null ? cfg.HeaderClahiForDesign : _cx.Name;
                      CExportNode _nod = new CExportNode(_key, 3, this);
                      this.TreeItems.Add(_nod);
                      _grpOr.ForEach((_g) => _nod.ModelsColletion.Add(new CExportNode(_g.Name, 3, this)));
                      cfg.HeaderClahiForDesign = cfg.HEADER_DEFLT;
                  });
        }

        public void DisplayPropertyCommandExecute()
        {
            MessageBox.Show("模型属性查看！");
        }

        public void AllSelectCommandExecute()
        {
            // Sets every child node selected; top-level nodes are left as they are.
            this.TreeItems.ForEach(t => t.ModelsColletion.ForEach(m => m.IsSelected = true));
        }

        public void ReverseSelectCommandExecute()
        {
            // Each child is toggled on its own, so mixed selections invert item by item.
            this.TreeItems.ForEach(t => t.ModelsColletion.ForEach(m => m.IsSelected = !m.IsSelected));
        }

        public void AllClearCommandExecute()
        {
            this.TreeItems.ForEach(t => t.ModelsColletion.ForEach(m => m.IsSelected = false));
        }

        public void AllExpandCommandExecute()
        {
            this.TreeItems.ForEach(t => t.ModelsColletion.ForEach(m => m.IsExpanded = true));
        }

        public void AllCollapseCommandExecute()
        {
            this.TreeItems.ForEach(t => t.ModelsColletion.ForEach(m => m.IsExpanded = false));
        }
        public void CopyCommandExecute()
        {
            // Only queues the selection; the dialog result is left untouched.
            AddRangeToLocalUploadDemandMan();
        }

        public void CopyExitCommandExecute()
        {
            AddRangeToLocalUploadDemandMan();
            UploadObsOfLoadD.ConfigViws();
            if (this.DialogResult == true)
            {
                this.DialogResult = null;
            }
            else this.DialogResult = true;
        }
        /// <summary>
        /// 取消导出
        /// </summary>
        public void ExitCommandExecute()
        {
            // If nothing was queued, the user is told so and no server synchronization happens.
            if (!IsNotNullLocalUpDemandMan())
            {
                MessageBox.Show("未导出任何模型");
                return;
            }

            // In single-save mode each selected floor that is a CLayer needs confirmation, and one
            // Cancel aborts before any synchronization. The sync is then limited to
            // ApplyScope.WORK.
            if (GlobalAppConfigs.IsOnlySave)
            {
                //如果为单机版的话，删除前检查楼层的
                foreach (var fl in this.Floors.Where(_x => _x.IsSelect).OfType<CLayer>())
                {
                    if (MessageBox.Show(String.Format("确定要删除 {0} 层的模型吗？", fl.Name), "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                        return;
                }
                this.GroupManager.SynchronizeServer(ApplyScope.WORK);
            }
            else
            {
                this.GroupManager.SynchronizeServer();
            }

            UploadObsOfLoadD.ConfigViws();

            // Unlike CopyExit, false becomes null here while true or null becomes true.
            if (this.DialogResult == false)
            {
                this.DialogResult = null;
            }
            else
            {
                this.DialogResult = true;
            }
        }
        private void SelectCommandExecute(object para)
        {
            long? index = null;

            if (para == null) return;

            // Only a long or a CExportNode passes; a boxed int fails `is long` and is ignored. A
            // CExportNode passes this check but leaves index null, so it triggers nothing below.
            if (para is long == false && para is CExportNode == false) return;

            if (para is long) index = (long)para;

            // Only index 1 with an OK confirmation binds the first define whose name matches "1"
            // to the Revit model.
            if (index.HasValue && index.Value == 1 && MessageBox.Show("确定要修改构件类型吗？", "RAC提示", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                this.GroupManager.AllModCol.FirstOrDefault(_model => _model.Name.KeyEquals("1")).With((_define) =>
                {
                    this.RevitModelManager.BindModel(_define);
                });
            }
        }

        private void FilterCommandExecute(string para)
        {
            // All checks are cleared first, so each filter replaces the previous selection rather
            // than adding to it.
            foreach (var md in this.GroupManager.AllModCol)
            {
                md.IsChecked = false;
            }
            // Moves the key to the front of the recent list. Removing it before inserting keeps it
            // from appearing twice; for example [All, A, B] with C becomes [All, C, A, B]. The
            // list is capped at 8 entries including "All", and the joined list is saved under both
            // config keys.
            if (!para.KeyEquals(FilterKeys))
            {
                this.FilterKeys.Remove(para);
                this.FilterKeys.Insert(1, para);
                while (this.FilterKeys.Count > 8)
                    this.FilterKeys.RemoveAt(this.FilterKeys.Count - 1);
                string pas = string.Join(",", this.FilterKeys.ToArray());
                cfg.NewWorkFilterKeys = pas;
                cfg.TempWorkFilterKeys = pas;
                cfg.SaveConfig();
            }
            if (para.KeyEquals("ALL")) return;
            // Marks every define whose key matches the filter.
            foreach (var md in this.GroupManager.AllModCol)
            {
                if (!md.GetKey().KeyEquals(para)) continue;
                md.IsChecked = true;
            }
        }
        private bool IsConfiLoadDia(ModelDefine cd)
        {
            // && binds tighter than ||, so this is true for any configured local define ID, or for
            // key "05" only when FileFormwork is set.
            return cfg.LocalModelDefineId.Contains(cd.ID.ToString()) 
                || cfg.FileFormwork && cd.GetKey() == "05";
        }

        /// <summary>
        /// Holds a component define together with a display name.
        /// </summary>
        private class DefineItem
        {
            private ComponentDefine _Define;
            private string _Name;

            public ComponentDefine Define
            {
                get { return _Define; }
                set { _Define = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
        }
    }
}
