/*
 * Maintains component methods for one component-tree type, serving one of four lazily built tree
 * data sources chosen by the library flag (IsDeLib) and by whether MethodMode is the parameter
 * mode. Before a mode or library switch, the setters copy the current tree into _preTreeDatas, so
 * that SetTreeState can carry node state over onto the tree that is read next. Initilize
 * subscribes to the template control view model, initializes both data services, clears the cached
 * trees and re-raises change notifications. The import, recover, export and save commands prompt
 * the user through dialogs, hand the work to QdMethodDataService or DeMethodDataService, and then
 * rebuild the tree and restore its state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;
using BriraLin.RAC.Common;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Win32;
using System.Windows.Controls;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Common.Extension;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.ViewModels
{
    /// <summary>
    /// 族维护逻辑处理界面的viewmodel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class QdUpholdMethodViewModel : BaseUpholdMethodViewModel<QdComponentTreeNode>
    {
        #region 私有成员
        /// <summary>
        /// Backing field for CurrentMethodModeStr; it changes only through that setter, which also
        /// triggers the tree refresh.
        /// </summary>
        private string methodModeStr;

        /// <summary>
        /// 族数据服务器
        /// </summary>
        private QdMethodDataService qdMethodDataService;

        /// <summary>
        /// 族构件库数据服务器
        /// </summary>
        private DeMethodDataService deMethodDataService;

        /// <summary>
        /// 族方式控制ViewModel
        /// </summary>
        private QdMethodControlViewModel qdMethodControlViewModel;

        /// <summary>
        /// 构件组管理器
        /// </summary>
        private IComponentGroupManager _ComponentGroupManager;
        #endregion

        #region 构造函数
        /// <summary>
        /// MEF fills the [Import] properties only after construction, so the constructor may only
        /// wire commands and must not touch the data services.
        /// </summary>
        public QdUpholdMethodViewModel()
        {
            this.SaveMethodQdToDeCommand = new DelegateCommand(DoSaveMethodQdToDeCommand);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 族数据服务器
        /// </summary>
        [Import]
        public QdMethodDataService QdMethodDataService
        {
            get { return qdMethodDataService; }
            set { qdMethodDataService = value; }
        }

        /// <summary>
        /// 族构件库数据服务器
        /// </summary>
        [Import]
        public DeMethodDataService DeMethodDataService
        {
            get { return deMethodDataService; }
            set { deMethodDataService = value; }
        }

        /// <summary>
        /// 族方式控制ViewModel
        /// </summary>
        [Import]
        public QdMethodControlViewModel QdMethodControlViewModel
        {
            get { return qdMethodControlViewModel; }
            set { qdMethodControlViewModel = value; }
        }


        /// <summary>
        /// 构件组管理器
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager
        {
            get { return _ComponentGroupManager; }
            set { _ComponentGroupManager = value; }
        }
        /// <summary>
        /// 当前方式模式字符串
        /// </summary>
        public override string CurrentMethodModeStr
        {
            get { return methodModeStr; }
            set
            {
                // The snapshot must be taken before methodModeStr changes, because
                // ComponentTreeDatas picks its cache from the current mode; taken afterwards, it
                // would hold the new tree instead of the old one.
                if (!_isInit)
                {
                    _preTreeDatas = new List<QdComponentTreeNode>(ComponentTreeDatas);
                }
                this.methodModeStr = value;
                // Both names are raised so that bindings re-read the mode and then fetch the tree
                // cache matching it.
                this.RaisePropertyChanged("MethodMode", "ComponentTreeDatas");

                if (!_isInit)
                {
                    QdMethodDataService.RaiseSelectionChanged(IsDeLib, MethodMode);
                    // Node state is copied only when a mode string is set; an empty or null mode
                    // skips SetTreeState but still raises the node-changed event.
                    if (!string.IsNullOrEmpty(CurrentMethodModeStr))
                    {
                        SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    }
                    this.RaiseTreeNodeChanged();
                }
            }
        }

        /// <summary>
        /// 是专业库还是企业库
        /// </summary>
        public override bool IsDeLib
        {
            get { return _isDeLib; }
            set
            {
                // Both services are notified with the incoming value before _isDeLib is assigned,
                // and the snapshot is taken while ComponentTreeDatas still returns the old
                // library's tree. This setter does not call SetTreeState itself.
                if (!_isInit)
                {
                    QdMethodDataService.RaiseSelectionChanged(value, MethodMode);
                    DeMethodDataService.RaiseSelectionChanged(value, MethodMode);
                    _preTreeDatas = new List<QdComponentTreeNode>(ComponentTreeDatas);
                }
                _isDeLib = value;
                this.RaisePropertyChanged("ComponentTreeDatas");
            }
        }

        /// <summary>
        /// 族层级树的数据源
        /// </summary>
        public override IList<QdComponentTreeNode> ComponentTreeDatas
        {
            get
            {
                // The two flags select one of four caches. For example, IsDeLib true with the
                // parameter mode returns _deLibParamTreeDatas, and IsDeLib false with any other
                // mode returns _userLibGraphTreeDatas. The first read of a null cache builds it
                // through InitDataAfterChange, and later reads reuse it until the field is set
                // back to null.
                bool isParam = this.MethodMode == MethodMode.MethodMode_Parameter;
                if (IsDeLib)
                {
                    if (isParam)
                    {
                        if (_deLibParamTreeDatas == null)
                        {
                            _deLibParamTreeDatas = QdMethodDataService.InitDataAfterChange(MethodMode, IsDeLib);
                 
                        }
                        return _deLibParamTreeDatas;
                    }
                }
                if (IsDeLib && !isParam)
                {
                    if (_deLibGraphTreeDatas == null)
                    {
                        _deLibGraphTreeDatas = QdMethodDataService.InitDataAfterChange(MethodMode, IsDeLib);
                    }
                    return _deLibGraphTreeDatas;
                }
                if (!IsDeLib)
                {
                    if (isParam)
                    {
                        if (_userLibParamTreeDatas == null)
                        {
                            _userLibParamTreeDatas = QdMethodDataService.InitDataAfterChange(MethodMode, IsDeLib);
                        }
                        return _userLibParamTreeDatas;
                    }
                }
                if (!IsDeLib && !isParam)
                {
                    if (_userLibGraphTreeDatas == null)
                    {
                        _userLibGraphTreeDatas = QdMethodDataService.InitDataAfterChange(MethodMode, IsDeLib);
                    }
                    return _userLibGraphTreeDatas;
                }
                // The four branches cover every combination of the two flags, so this line is not
                // reached.
                return null;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化方法
        /// </summary>
        public void Initilize()
        {
            IsRadioButtonChanged = false;

            // Each handler is removed before it is added, so calling Initilize more than once
            // leaves exactly one subscription per handler.
            this.TreeNodeChangedEvent -= this.QdMethodControlViewModel.QdTemplateControlViewModel.ComponentNodeChangedEventHandle;
            this.TreeNodeChangedEvent += this.QdMethodControlViewModel.QdTemplateControlViewModel.ComponentNodeChangedEventHandle;
            this.DefaultMethodCheckedEvent -= this.QdMethodControlViewModel.QdTemplateControlViewModel.DefaultMethodCheckHandle;
            this.DefaultMethodCheckedEvent += this.QdMethodControlViewModel.QdTemplateControlViewModel.DefaultMethodCheckHandle;
            this.QdMethodControlViewModel.QdTemplateControlViewModel.TemplateChangedEvent -= this.QdTemplateControlViewModel_TemplateChangedEvent;
            this.QdMethodControlViewModel.QdTemplateControlViewModel.TemplateChangedEvent += this.QdTemplateControlViewModel_TemplateChangedEvent;

            DeMethodDataService.Initilize();
            QdMethodDataService.Initilize();
            // The cached trees are reset after the services reload, so the ComponentTreeDatas read
            // on the next line rebuilds from the fresh data.
            ResetTreeDatas();

            // _preTreeDatas is null until a mode or library switch has taken a snapshot, so the
            // first initialization has no state to restore.
            if (_preTreeDatas != null)
            {
                SetTreeState(ComponentTreeDatas, _preTreeDatas);
            }

            this.RaisePropertyChanged("TreeRefresh", "ComponentTreeDatas", "IsDefaultMethod");
            this.RaiseTreeNodeChanged();

            this.QdMethodControlViewModel.Initilize();
        }

        /// <summary>
        /// 保存族方法到企业构件库方法
        /// </summary>
        protected void DoSaveMethodQdToDeCommand()
        {
            // Yes passes true to SaveQdMethodToDe, No passes false, and Cancel skips the save
            // entirely.
            MessageBoxResult result = MessageBox.Show("您是否要把当前族方式(\"" + this.MethodMode.GetStringValue() + "\")复制到企业构件库中？", "提示", MessageBoxButton.YesNoCancel);

            if (result != MessageBoxResult.Cancel)
            {
                bool isSelectedObjFalse;
                if (result == MessageBoxResult.Yes)
                {
                    isSelectedObjFalse = true;//全选
                }
                else//No
                {
                    isSelectedObjFalse = false;//不全选
                }

                DeMethodDataService.SaveQdMethodToDe(isSelectedObjFalse);
            }
        }

        /// <summary>
        /// 执行切换当前工作模式命令
        /// </summary>
        protected override void DoRadioButtonCheckedCommand()
        {
            // The flag stays true only while the tree is refreshed and the node-changed event
            // fires, so listeners that read IsRadioButtonChanged can tell that the change comes
            // from a mode switch.
            IsRadioButtonChanged = true;
            if (_preTreeDatas != null)
            {
                SetTreeState(ComponentTreeDatas, _preTreeDatas);
            }
            this.RaisePropertyChanged("TreeRefresh", "ComponentTreeDatas", "IsDefaultMethod");
            this.RaiseTreeNodeChanged();
            IsRadioButtonChanged = false;
        }

        /// <summary>
        /// 还原
        /// </summary>
        protected override void DoImportCurrentNodeCommand()
        {
            // IsImport stays true for the whole command, including while the dialogs are open, and
            // is cleared at the end even if the user cancels the file dialog.
            IsImport = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "打开方式";
            openFileDialog.Filter = ImportFilterName;
            if (openFileDialog.ShowDialog().Value)
            {
                var methodMode = this.MethodMode;
                var typeId = CurrentTreeNode.ComponentTypeId;
                var headerName = this.ComponentGroupManager.GetComponent(typeId).Name;
                // If the selected node's name equals its component's name, the node is the type's
                // header node and an empty template name is passed. For example, node "A" under
                // component "A" gives "", while node "T1" gives "T1".
                var inputTemplateName = CurrentTreeNode.NodeName.Equals(headerName) ? string.Empty : CurrentTreeNode.NodeName;

                string fileName = openFileDialog.FileName;
                bool isClearCurrent = MessageBox.Show("是否清空当前方式?", "询问", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                // The caches are cleared before the import, so the next ComponentTreeDatas read
                // builds from the imported data.
                ResetTreeDatas();
                QdMethodDataService.ImportCurrentNodeMethod(fileName, typeId, inputTemplateName, isClearCurrent);

                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    RaisePropertyChanged("ComponentTreeDatas");
                }
                // Of the import commands, only this one raises the node-changed event, because it
                // changes the node that is currently selected.
                RaiseTreeNodeChanged();
            }
            IsImport = false;
        }


        /// <summary>
        /// 执行一键还原所有方式的命令
        /// </summary>
        protected override void DoImportAllNodesCommand()
        {
            IsImport = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "打开方式";
            openFileDialog.Filter = ImportFilterName;
            if (openFileDialog.ShowDialog().Value)
            {
                var methodMode = this.MethodMode;

                string fileName = openFileDialog.FileName;
                bool isClearCurrent = MessageBox.Show("是否清空当前方式?", "询问", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                ResetTreeDatas();
                // isClearCurrent comes from the Yes/No prompt just above and is passed straight to
                // the service.
                QdMethodDataService.ImportAllNodesMethod(fileName, isClearCurrent);

                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 执行一键清空当前所有模式并还原所有方式的命令
        /// </summary>
        protected override void DoClearAndImportAllNodesCommand()
        {
            IsImport = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "打开方式";
            openFileDialog.Filter = ImportFilterName;
            if (openFileDialog.ShowDialog().Value)
            {
                string fileName = openFileDialog.FileName;
                var methodMode = this.MethodMode;
                ResetTreeDatas();
                // Unlike the two other imports, this one does not ask whether to clear first.
                QdMethodDataService.ClearAndImportAllNodes(fileName);

                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 执行恢复默认方式命令
        /// </summary>
        protected override void DoRecoverCommand()
        {
            IsImport = true;
            // On No, nothing is reset or recovered, but IsImport is still cleared afterwards.
            if (MessageBox.Show("    确认要将用户库恢复成与企业库一致?", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                ResetTreeDatas();
                QdMethodDataService.Recover();
                if (_preTreeDatas != null)
                {
                    SetTreeState(ComponentTreeDatas, _preTreeDatas);
                    RaisePropertyChanged("ComponentTreeDatas");
                }
            }
            IsImport = false;
        }

        /// <summary>
        /// 执行导出命令
        /// </summary>
        protected override void DoExportCommand()
        {
            var methodExtension = ExtensionManager.GetExtensionName(FileExtensionType.MethodExtensionName);

            var methodDescript = ExtensionManager.GetExtensionDescription(FileExtensionType.MethodExtensionName);

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The filter text is the description followed by a literal "m". With description D and
            // extension x, it reads "Dm (*.x)|*.x".
            saveFileDialog.Filter = string.Format("{0}m (*.{1})|*.{2}", methodDescript, methodExtension, methodExtension);
            if (saveFileDialog.ShowDialog().Value)
            {
                string outPutFilePath = saveFileDialog.FileName;
                // Export does not set IsImport and does not touch the tree caches.
                QdMethodDataService.ExportToDb(outPutFilePath);
            }
        }

        /// <summary>
        /// 更改IsDefaultMethod值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QdTemplateControlViewModel_TemplateChangedEvent(object sender, UserControls.Models.MethodItemEventArgs e)
        {
            // _isNeedRaise is false only while IsDefaultMethod takes the value from
            // ChangeIsDefaultMethod, and is restored right after.
            this._isNeedRaise = false;
            this.IsDefaultMethod = this.QdMethodControlViewModel.QdTemplateControlViewModel.ChangeIsDefaultMethod();
            this._isNeedRaise = true;   
        }
        #endregion
    }
}
