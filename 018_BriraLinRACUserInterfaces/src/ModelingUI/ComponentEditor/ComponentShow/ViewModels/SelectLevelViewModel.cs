/*
 * Backs a dialog in which the user picks storeys and component groups, then collects the Revit
 * elements that match both. The constructor fills the storey list, the offsets and the component
 * tree from the active model through InitData, before any command exists. The storey and group
 * commands only flip selection flags on those lists. Confirm reads the flags, filters every
 * component instance of the active model by storey and type, stores the matching Revit elements in
 * Elements and then sets DialogResult to true, while Cancel only sets it to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.RevitModel;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.Core;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    /// <summary>
    /// 设置构件显示范围对话框ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectLevelViewModel : NotificationObject
    {
        /// <summary>
        /// Both managers are injected once by MEF and read again at confirm time, so the active
        /// model is looked up when the user confirms, not cached from construction.
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;
        private readonly IComponentGroupManager _componentGroupManager;
        /// <summary>
        /// 层及标高集合
        /// </summary>
        private IList<LevelItem> _levels;
        /// <summary>
        /// 构件组及构件树集合
        /// </summary>
        private IList<ComponentTree> _trees;
        /// <summary>
        /// 表示已选中的构件集合
        /// </summary>
        private IList<IElement> _elements;
        /// <summary>
        /// 窗体执行结果
        /// </summary>
        private Nullable<bool> _dialogResult;
        /// <summary>
        /// 几何范围上偏移量
        /// </summary>
        private double _upOffset;
        /// <summary>
        /// 几何范围下偏移量
        /// </summary>
        private double _downOffset;
        /// <summary>
        /// 是否显示剖切框
        /// </summary>
        private bool _isShowSectionBox;
        /// <summary>
        ///  层标高全选命令
        /// </summary>
        private ICommand _quanXuanCommand;
        /// <summary>
        ///  层全清命令
        /// </summary>
        private ICommand _quanQingCommand;
        /// <summary>
        ///  层反选命令
        /// </summary>
        private ICommand _fanXuanCommand;
        /// <summary>
        ///  确定命令
        /// </summary>
        private ICommand _confirmCommand;
        /// <summary>
        ///  取消命令
        /// </summary>
        private ICommand _cancelCommand;
        /// <summary>
        ///  构件组全选命令
        /// </summary>
        private ICommand _componentQuanXuanCommand;
        /// <summary>
        ///  构件组全清命令
        /// </summary>
        private ICommand _componentQuanQingCommand;
        /// <summary>
        ///  构件组反选命令
        /// </summary>
        private ICommand _componentFanXuanCommand;
        /// <summary>
        /// 导入构造器
        /// </summary>
        /// <param name="componentGroupManager"></param>
        /// <param name="revitModelManager"></param>
        [ImportingConstructor]
        public SelectLevelViewModel(IComponentGroupManager componentGroupManager, IRevitModelManager revitModelManager)
        {
            // The managers must be assigned before InitData, which reads the active model and the
            // current component group through them.
            this._revitModelManager = revitModelManager;
            this._componentGroupManager = componentGroupManager;
            //初始化界面数据
            this.InitData();
            // Commands are built after InitData, so every list they touch already exists by the
            // time the view can invoke them.
            this.QuanXuanCommand = new DelegateCommand(this.OnQuanXuanExecute);
            this.QuanQingCommand = new DelegateCommand(this.OnQuanQingExecute);
            this.FanXuanCommand = new DelegateCommand(this.OnFanXuanExecute);
            this.ConfirmCommand = new DelegateCommand(this.OnConfirmExecute);
            this.CancelCommand = new DelegateCommand(this.OnCancelExecute);
            // Only this command takes a parameter: the tree node whose children should follow its
            // own check state.
            this.ComponentQuanXuanCommand = new DelegateCommand<ComponentTree>(this.OnComponentQuanXuanExecute);
            this.ComponentQuanQingCommand = new DelegateCommand(this.OnComponentQuanQingExecute);
            this.ComponentFanXuanCommand = new DelegateCommand(this.OnComponentFanXuanExecute);
        }
        #region 属性定义
        /// <summary>
        /// 表示层标高集合
        /// </summary>
        public IList<LevelItem> Levels
        {
            get
            {
                return this._levels;
            }
            set
            {
                this._levels = value;
            }
        }
        /// <summary>
        /// 表示构件组
        /// </summary>
        public IList<ComponentTree> Components
        {
            get
            {
                return this._trees;
            }
            set
            {
                this._trees = value;
            }
        }
        /// <summary>
        /// 表示构件获取到的构件列表数据
        /// </summary>
        public IList<IElement> Elements
        {
            get
            {
                return this._elements;
            }
            set
            {
                this._elements = value;
            }
        }
        /// <summary>
        /// 当前窗口返回的结果值
        /// </summary>
        public Nullable<bool> DialogResult
        {
            get
            {
                return this._dialogResult;
            }
            set
            {
                // Notifies only on a real change, so assigning the same result twice raises
                // PropertyChanged once; starting from null guarantees the first true or false is
                // always reported.
                if (this._dialogResult != value)
                {
                    this._dialogResult = value;
                    this.RaisePropertyChanged("DialogResult");
                }
            }
        }
        /// <summary>
        /// 几何范围上偏移量
        /// </summary>
        public double UpOffset
        {
            get { return _upOffset; }
            set
            {
                // Compared by exact double equality; any different value, however small the
                // difference, is stored and announced.
                if (this._upOffset != value)
                {
                    this._upOffset = value;
                    this.RaisePropertyChanged("UpOffset");
                }
            }
        }
        /// <summary>
        /// 几何范围下偏移
        /// </summary>
        public double DownOffset
        {
            get { return _downOffset; }
            set
            {
                if (this._downOffset != value)
                {
                    this._downOffset = value;
                    this.RaisePropertyChanged("DownOffset");
                }
            }
        }
        /// <summary>
        /// 是否显示剖切框
        /// </summary>
        public bool IsShowSectionBox
        {
            get { return _isShowSectionBox; }
            set
            {
                if (this._isShowSectionBox != value)
                {
                    this._isShowSectionBox = value;
                    this.RaisePropertyChanged("IsShowSectionBox");
                }
            }
        }
        #endregion
        #region 命令定义

        /// <summary>
        /// 层标高全选执行命令
        /// </summary>
        public ICommand QuanXuanCommand
        {
            get
            {
                return _quanXuanCommand;
            }
            private set
            {
                _quanXuanCommand = value;
            }
        }
        /// <summary>
        /// 层全清命令
        /// </summary>
        public ICommand QuanQingCommand
        {
            get
            {
                return _quanQingCommand;
            }
            private set
            {
                _quanQingCommand = value;
            }
        }
        /// <summary>
        /// 层反选命令
        /// </summary>
        public ICommand FanXuanCommand
        {
            get
            {
                return _fanXuanCommand;
            }
            private set
            {
                _fanXuanCommand = value;
            }
        }
        /// <summary>
        /// 确定按钮执行命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                _confirmCommand = value;
            }
        }
        /// <summary>
        /// 取消按钮执行命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            private set
            {
                _cancelCommand = value;
            }
        }
        /// <summary>
        /// 构件组全选按钮执行命令
        /// </summary>
        public ICommand ComponentQuanXuanCommand
        {
            get
            {
                return _componentQuanXuanCommand;
            }
            private set
            {
                _componentQuanXuanCommand = value;
            }
        }
        /// <summary>
        /// 构件组全清按钮执行命令
        /// </summary>
        public ICommand ComponentQuanQingCommand
        {
            get
            {
                return _componentQuanQingCommand;
            }
            private set
            {
                _componentQuanQingCommand = value;
            }
        }
        /// <summary>
        /// 构件组反选按钮执行命令
        /// </summary>
        public ICommand ComponentFanXuanCommand
        {
            get
            {
                return _componentFanXuanCommand;
            }
            private set
            {
                _componentFanXuanCommand = value;
            }
        }
        #endregion
        #region 命令方法定义
        /// <summary>
        /// 层标高全选执行命令
        /// </summary>
        private void OnQuanXuanExecute()
        {
            // The query is an identity projection over _levels, so every storey is ticked; an
            // empty list leaves nothing to do.
            var query = from i in this._levels
                        select i;
            foreach (var i in query)
            {
                i.IsSelected = true;
            }
        }
        /// <summary>
        /// 层全清执行命令
        /// </summary>
        private void OnQuanQingExecute()
        {
            var query = from i in this._levels
                        select i;
            foreach (var i in query)
            {
                i.IsSelected = false;
            }
        }
        /// <summary>
        /// 层反选执行命令
        /// </summary>
        private void OnFanXuanExecute()
        {
            var query = from i in this._levels
                        select i;
            foreach (var i in query)
            {
                // Toggles each storey on its own, so ticked and unticked storeys swap: with A
                // ticked and B unticked, afterwards B is ticked and A is not.
                i.IsSelected = !i.IsSelected;
            }
        }
        /// <summary>
        /// 确定按钮执行命令
        /// </summary>
        private void OnConfirmExecute()
        {
            // The elements shown are those of the components of the ticked types on the ticked
            // levels; closing is left to whoever watches DialogResult.
            var levelIds = new HashSet<Guid>(this._levels.Where(l => l.IsSelected).Select(l => l.LevelID));
            // Types come from the leaf nodes GetNodeLeafChildren returns for each root;
            // non-ComponentTree leaves are dropped by OfType, and the HashSet removes repeated
            // types while giving fast lookups in the filter below.
            var types = new HashSet<ComponentType>(this._trees.SelectMany(t => t.GetNodeLeafChildren()).OfType<ComponentTree>().Select(t => t.ComponentType));
            // The active model is read again here rather than at construction, so the filter runs
            // against whatever model is active when the user confirms.
            var components = this._revitModelManager.ActiveRevitModel.ModelComponentManager;
            // An instance passes only if it has a ComponentDef, its LayerId is a ticked storey and
            // its type is in the set; e.g. a wall on an unticked storey B is dropped even when
            // walls are wanted. Instances whose Revit element comes back null are then discarded.
            this.Elements = components.GetAllComponentInstances()
                .Where(i => i.ComponentDef != null && levelIds.Contains(i.ComponentDef.LayerId) && types.Contains(i.ComponentType))
                .Select(i => components.GetRevitElement(i)).Where(e => e != null).ToList();
            // Elements is filled before DialogResult changes, so a listener reacting to the true
            // result already finds the filtered list.
            this.DialogResult = true;
        }
        /// <summary>
        /// 取消按钮执行方法
        /// </summary>
        private void OnCancelExecute()
        {
            // Elements is left as it was, so a caller seeing false should not read it as a fresh
            // selection.
            this.DialogResult = false;
        }
        /// <summary>
        /// 构件组全选按钮执行方法
        /// </summary>
        private void OnComponentQuanXuanExecute(ComponentTree item)
        {
            // Copies the clicked node's current check state onto its direct children only; deeper
            // descendants are changed here only if ComponentTree passes the change down.
            var query = from i in item.Children
                        select i;
            foreach (var i in query)
            {
                i.IsChecked = item.IsChecked;
            }
        }
        /// <summary>
        /// 构件组全清按钮执行方法
        /// </summary>
        private void OnComponentQuanQingExecute()
        {
            // Clears IsChecked only on the root nodes held in _trees; any effect on their children
            // depends on ComponentTree itself.
            var query = from i in this._trees
                        select i;
            foreach (var i in query)
            {
                i.IsChecked = false;
            }

        }
        /// <summary>
        /// 构件组反选按钮执行方法
        /// </summary>
        private void OnComponentFanXuanExecute()
        {
            var query = from i in this._trees
                        select i;
            foreach (var i in query)
            {
                i.IsChecked = !i.IsChecked;
            }
        }
        /// <summary>
        /// 发送构件树改变的消息
        /// </summary>
        private void SendComponentTree()
        {
            Message message = new Message(MessageToken.构件树改变, this._trees);
            MessageManager.Instance.Send(message);
        }
        /// <summary>
        /// 发送构件树改变的消息
        /// </summary>
        private void RegisterNewMessage()
        {
            Message message = new Message(MessageToken.构件树改变, this._trees);
            MessageManager.Instance.Send(message);
        }
        #endregion
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            //初始化项目所有层
            var layers = this._revitModelManager.ActiveRevitModel == null ? new List<Layer>() : this._revitModelManager.ActiveRevitModel.ProjLayerMgr.Layers;
            //范围高度
            var rangeHeightQuery = from i in layers
                                   where "项目基点范围上限值".Equals(i.Instruction)
                                   select i;
            // SingleOrDefault gives null when no layer carries the upper-limit marker instruction,
            // and throws when more than one does.
            var rangeHeight = rangeHeightQuery.SingleOrDefault();
            // Without a marker layer UpOffset keeps its default of 0.
            if(rangeHeight != null)
                this.UpOffset = rangeHeight.Height;
            // The lower limit is found the same way, from the layer whose Instruction is the
            // lower-limit marker text.
            var rangeLowHeightQuery = from i in layers
                                      where "项目基点范围下限值".Equals(i.Instruction)
                                      select i;
            var rangeLowHeight = rangeLowHeightQuery.SingleOrDefault();
            if (rangeLowHeight != null)
                this.DownOffset = rangeLowHeight.Height;
            // The section box starts switched on for every new dialog.
            this.IsShowSectionBox = true;
            // Levels is rebuilt from scratch, so calling InitData again drops earlier ticks and
            // starts with every storey ticked.
            this.Levels = new List<LevelItem>();
            // The comparison below is by reference, so a null limit never matches a real layer and
            // every layer is kept when no marker exists.
            foreach (var layer in layers)
            {
                // The range-limit layers are no storeys and are never listed.
                if (layer == rangeHeight || layer == rangeLowHeight)
                {
                    continue;
                }
                var level = new LevelItem();
                // Every storey starts ticked, so confirming straight away keeps components from
                // all listed storeys.
                level.IsSelected = true;
                // LevelID carries the layer Id that confirm compares against each instance's
                // ComponentDef.LayerId.
                level.LevelID = layer.Id;
                level.LevelOriginHeight = layer.Level;
                level.LevelHeight = layer.Height;
                // The display text joins name, height and instruction with pipes; a layer named F1
                // with height 3.6 and empty instruction shows as "F1|3.6|". The height is
                // formatted with the current culture.
                level.LevelName = layer.Name + "|" + layer.Height + "|" + layer.Instruction;
                this.Levels.Add(level);
            }
            //加载构件组
            this.Components = new ObservableCollection<ComponentTree>();
            // Holds at most one root, the current sub-root group; when the manager returns null
            // the tree stays empty, confirm finds no types and Elements comes out empty.
            var componentGroups = this._componentGroupManager.GetCurrentSubRootComponentGroup();
            if (componentGroups != null)
            {
                this.Components.Add(componentGroups);
            }
            
        }
    }
}
