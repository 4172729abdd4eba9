/*
 * Maintains component selection methods through a shared, MEF-exported view model that keeps four
 * lazily loaded component trees and returns the one matching the current library (IsDeLib) and
 * method mode (parameter or not). Changing the library or the method mode snapshots the tree being
 * shown into _preTreeDatas and tells DeMethodDataService about the new selection; SetTreeState
 * later carries the snapshot's state onto whichever tree is returned next. Initilize must run
 * first, because it wires tree-node and default-method events to the template control view model
 * and initializes the data service. The import, recover and export commands go through a file
 * dialog or a confirmation, call the data service, then restore the tree state and raise
 * ComponentTreeDatas.
 */
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.ViewModels
{
    using BriraLin.RAC.Common.Extension;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;
    using Microsoft.Practices.Prism.ViewModel;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Windows;

    /// <summary>
    /// 构件库维护 ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class DeUpholdMethodViewModel : BaseUpholdMethodViewModel<DeComponentTreeNode>
    {
        /// <summary>
        /// Backing value for CurrentMethodModeStr; it stays null until first set.
        /// </summary>
        private string _methodModeStr;

        /// <summary>
        /// 当前方式状态
        /// </summary>
        public override string CurrentMethodModeStr
        {
            get { return _methodModeStr; }
            set
            {
                // The snapshot is taken before the new value is stored, so it holds the tree that
                // ComponentTreeDatas returned for the previous mode; while _isInit is true, no
                // snapshot, no data-service notification and no tree event happen.
                if (!_isInit)
                {
                    _preTreeDatas = new List<DeComponentTreeNode>(ComponentTreeDatas);
                }

                _methodModeStr = value;
                this.RaisePropertyChanged(new string[] {
                    PropertySupport.ExtractPropertyName(() => IsDefaultMethod),
                    PropertySupport.ExtractPropertyName(() => CurrentMethodModeStr),
                });
                //触发刷新构件数据
                if (!_isInit)
                {
                    DeMethodDataService.RaiseSelectionChanged(this.IsDeLib, this.MethodMode);
                    // A null or empty mode string skips restoring the previous tree state, but
                    // TreeNodeChanged is still raised.
                    if (!string.IsNullOrEmpty(CurrentMethodModeStr))
                    {
                        SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    }
                    this.RaiseTreeNodeChanged();
                }
            }
        }

        /// <summary>
        /// 是否为电力资源库
        /// </summary>
        public override bool IsDeLib
        {
            get
            {
                return _isDeLib;
            }
            set
            {
                // The data service is notified with the incoming value before _isDeLib changes,
                // and the snapshot is read while IsDeLib still holds the old value, so
                // _preTreeDatas captures the library being left. Example: switching from true to
                // false in parameter mode snapshots _deLibParamTreeDatas.
                if (!this._isInit)
                {
                    DeMethodDataService.RaiseSelectionChanged(value, this.MethodMode);
                    _preTreeDatas = new List<DeComponentTreeNode>(ComponentTreeDatas);
                }
                _isDeLib = value;
                // No change notification for ComponentTreeDatas is raised here;
                // DoRadioButtonCheckedCommand is where that property is announced.
                RaisePropertyChanged(PropertySupport.ExtractPropertyName(() => CurrentMethodModeStr));
            }
        }

        /// <summary>
        /// 构件树数据集合
        /// </summary>
        public override IList<DeComponentTreeNode> ComponentTreeDatas
        {
            get
            {
                // Any mode other than MethodMode_Parameter takes the graph branch. Each of the
                // four caches is filled on first read by InitDataAfterChange, using the current
                // mode and library, and is reused while the field stays non-null. Example: IsDeLib
                // true with a non-parameter mode returns _deLibGraphTreeDatas.
                var isparam = MethodMode == MethodMode.MethodMode_Parameter;
                //库区分
                if (IsDeLib && isparam)
                {
                    if (_deLibParamTreeDatas == null)
                    {
                        _deLibParamTreeDatas = DeMethodDataService.InitDataAfterChange(MethodMode, this.IsDeLib);
                    }
                    return _deLibParamTreeDatas;
                }
                if (IsDeLib && !isparam)
                {
                    if (_deLibGraphTreeDatas == null)
                    {
                        _deLibGraphTreeDatas = DeMethodDataService.InitDataAfterChange(MethodMode, this.IsDeLib);
                    }
                    return _deLibGraphTreeDatas;
                }
                if (!IsDeLib && isparam)
                {
                    if (_userLibParamTreeDatas == null)
                    {
                        _userLibParamTreeDatas = DeMethodDataService.InitDataAfterChange(MethodMode, this.IsDeLib);
                    }
                    return _userLibParamTreeDatas;
                }
                if (!IsDeLib && !isparam)
                {
                    if (_userLibGraphTreeDatas == null)
                    {
                        _userLibGraphTreeDatas = DeMethodDataService.InitDataAfterChange(MethodMode, this.IsDeLib);
                    }
                    return _userLibGraphTreeDatas;
                }
                return null;
            }

        }

        /// <summary>
        /// 变更构件选择方式数据
        /// </summary>
        [Import]
        public DeMethodControlViewModel DeMethodControlViewModel { get; set; }

        /// <summary>
        /// 构件管理器
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// 获取数据源接口
        /// </summary>
        [Import]
        public DeMethodDataService DeMethodDataService { get; set; }

        //初始化
        public void Initilize()
        {
            // Each handler is removed before it is added, so calling Initilize again on this
            // shared instance does not subscribe the template control view model twice and make it
            // handle each event twice. The subscriptions come before RaiseTreeNodeChanged, so the
            // template control receives the initial tree event.
            this.IsRadioButtonChanged = false;
            //命令数据绑定
            this.TreeNodeChangedEvent -= this.DeMethodControlViewModel.DeTemplateControlViewModel.ComponentNodeChangedEventHandle;
            this.TreeNodeChangedEvent += this.DeMethodControlViewModel.DeTemplateControlViewModel.ComponentNodeChangedEventHandle;
            this.DefaultMethodCheckedEvent -= this.DeMethodControlViewModel.DeTemplateControlViewModel.DefaultMethodCheckHandle;
            this.DefaultMethodCheckedEvent += this.DeMethodControlViewModel.DeTemplateControlViewModel.DefaultMethodCheckHandle;
            this.DeMethodControlViewModel.DeTemplateControlViewModel.TemplateChangedEvent -= DeTemplateControlViewModel_TemplateChangedEvent;
            this.DeMethodControlViewModel.DeTemplateControlViewModel.TemplateChangedEvent += DeTemplateControlViewModel_TemplateChangedEvent;
            this.DeMethodDataService.Initilize();
            // After the data service is initialized and the trees are reset, the state saved in
            // _preTreeDatas by an earlier library or mode change is reapplied, if one exists,
            // before the bindings are notified.
            ResetTreeDatas();
            //重新设置树状态
            if (_preTreeDatas != null)
            {
                SetTreeState(ComponentTreeDatas, _preTreeDatas);
            }

            //释放监听对象(为了加载页面时属性数据不会刷新两遍)
            this.RaisePropertyChanged(new string[] {
                PropertySupport.ExtractPropertyName(() => this.ComponentTreeDatas),
                PropertySupport.ExtractPropertyName(() => this.CurrentMethodModeStr),
                PropertySupport.ExtractPropertyName(() => this.IsDefaultMethod),
            });
            //加载构件树事件
            this.RaiseTreeNodeChanged();

            // The control view model is initialized last, after this view model's events are wired
            // and the first TreeNodeChanged has been raised.
            DeMethodControlViewModel.Initilize();
        }

        /// <summary>
        /// Radio按钮更改
        /// </summary>
        protected override void DoRadioButtonCheckedCommand()
        {
            // IsRadioButtonChanged is true only while the tree state is restored and the
            // notifications and TreeNodeChanged are raised, so code that reads it during these
            // notifications sees true; it is reset to false at the end.
            this.IsRadioButtonChanged = true;
            //重新设置树状态
            if (_preTreeDatas != null)
            {
                SetTreeState(ComponentTreeDatas, _preTreeDatas);
            }
            this.RaisePropertyChanged(new string[] {
                    PropertySupport.ExtractPropertyName(() => this.ComponentTreeDatas),
                    PropertySupport.ExtractPropertyName(() => this.CurrentMethodModeStr),
                    PropertySupport.ExtractPropertyName(() => this.IsDefaultMethod),
                });
            //加载构件树事件
            this.RaiseTreeNodeChanged();

            this.IsRadioButtonChanged = false;
        }

        /// <summary>
        /// 导入当前节点方式
        /// </summary>
        protected override void DoImportCurrentNodeCommand()
        {
            //告诉树 数据改变消息不用马上刷新，等操作数据库后统一刷新
            IsImport = true;
            // IsImport stays true for the whole command and is set back to false whether the
            // dialog is confirmed or cancelled; on cancel nothing else runs.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = FilePath;
            dialog.Filter = ImportFilterName;
            if (dialog.ShowDialog().Value)
            {
                var resType = MethodMode;
                var typeId = CurrentTreeNode.ComponentTypeId;
                var type = ComponentGroupManager.GetComponent(typeId);
                var typeName = type.Name;
                // The node name is passed only when it differs from the component type's name.
                // Example: for a type named "A", node "A" passes an empty string and node "A2"
                // passes "A2".
                var currentTypeName = CurrentTreeNode.NodeName.Equals(typeName) ? string.Empty : CurrentTreeNode.NodeName;
                var path = dialog.FileName;
                // Answering Yes sets resCover to true, which is handed to the import as its flag
                // for entries whose names clash.
                var resCover = MessageBox.Show("重名时是否覆盖？", "导入属性", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                //清空树
                ResetTreeDatas();
                // The trees are reset before importing and ComponentTreeDatas is read again
                // afterwards, so SetTreeState applies the saved state to the tree obtained after
                // the import. ComponentTreeDatas is raised only when a snapshot exists.
                DeMethodDataService.ImportCurrentNodeMethod(path, typeId, currentTypeName, resCover);

                //重新设置树状态
                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);

                    //刷新树
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 导入当前所有节点方式
        /// </summary>
        protected override void DoImportAllNodesCommand()
        {
            //告诉树 数据改变消息不用马上刷新，等操作数据库后统一刷新
            IsImport = true;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = FilePath;
            dialog.Filter = ImportFilterName;
            if (dialog.ShowDialog().Value)
            {
                var resType = MethodMode;
                var path = dialog.FileName;
                var resCover = MessageBox.Show("重名时是否覆盖？", "导入属性", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                //清空树
                ResetTreeDatas();
                // This follows the same sequence as the single-node import, but it covers all
                // nodes and passes only the path and the overwrite flag.
                DeMethodDataService.ImportAllNodesMethod(path, resCover);

                //重新设置树状态
                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);

                    //刷新树
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 清空并导入当前所有节点方式
        /// </summary>
        protected override void DoClearAndImportAllNodesCommand()
        {
            //告诉树 数据改变消息不用马上刷新，等操作数据库后统一刷新
            IsImport = true;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = FilePath;
            dialog.Filter = ImportFilterName;
            if (dialog.ShowDialog().Value)
            {
                var path = dialog.FileName;
                var resType = MethodMode;
                var preTreeDatas = new List<DeComponentTreeNode>(ComponentTreeDatas);
                ResetTreeDatas();
                // No overwrite question is asked here; the data service receives only the chosen
                // path.
                DeMethodDataService.ClearAndImportAllNodes(path);
                //重新设置树状态
                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);

                    //刷新树
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 默认方式
        /// </summary>
        protected override void DoRecoverCommand()
        {
            //告诉树 数据改变消息不用马上刷新，等操作数据库后统一刷新
            IsImport = true;

            // Choosing No leaves the trees and the data untouched, and only IsImport is toggled.
            if (MessageBox.Show("当前方式已有数据会被恢复成默认方式，是否继续操作？", "属性方式导入", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                //清空树
                ResetTreeDatas();
                DeMethodDataService.Recover();
                //重新设置树状态
                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);

                    //刷新树
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 导出当前方式
        /// </summary>
        protected override void DoExportCommand()
        {
            // Example: a description "Data" with an extension ".ext" gives the filter
            // "Data(*.ext)|*.ext". Unlike the import commands, export does not touch IsImport or
            // the tree.
            var exName = ExtensionManager.GetExtensionName(FileExtensionType.ExpertData);
            var exEesc = ExtensionManager.GetExtensionDescription(FileExtensionType.ExpertData);
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = string.Format("{0}(*{1})|*{2}", exEesc, exName, exName);
            if (dialog.ShowDialog().Value)
            {
                var path = dialog.FileName;
                DeMethodDataService.ExportToDb(path);
            }
        }

        private void DeTemplateControlViewModel_TemplateChangedEvent(object sender, MethodItemEventArgs e)
        {
            // _isNeedRaise is false only while IsDefaultMethod takes the value computed by the
            // template control view model, so code that checks the flag during that assignment
            // sees a change coming from the template. The flag is set back to true right after.
            _isNeedRaise = false;
            this.IsDefaultMethod = this.DeMethodControlViewModel.DeTemplateControlViewModel.ChangeIsDefaultMethod();
            _isNeedRaise = true;
        }
    }
}
