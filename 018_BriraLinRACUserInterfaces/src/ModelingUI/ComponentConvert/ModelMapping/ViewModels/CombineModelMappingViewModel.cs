/*
 * Backs a dialog that lists merged main models beside split-off solids and lets the user pick a
 * component type for each. MEF creates it as a non-shared export, so each import gets a fresh
 * instance, and fills GroupManager and ModelPreviewViewModel through property imports. Selecting a
 * main model re-runs InitialComponentTypes for that selection. Changing a main model's top
 * structure type copies that type to every other main model in the same category, then refreshes
 * the current selection. Selecting an error or warning element in the preview is passed on to
 * subscribers through ElementChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.RevitModelMapping;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.UserContorls.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using C1.WPF.C1Chart;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class CombineModelMappingViewModel : NotificationObject
    {
        #region Private Fields
        /// <summary>
        /// Set only through the imported GroupManager property, so it stays null until MEF composes
        /// this instance.
        /// </summary>
        private IComponentGroupManager _GroupManager;
        private IList<CombineMappingResult> _CombineMappingResults;
        /// <summary>
        /// Walked by TopStructureModel_Synchronous, so it must hold a list before that runs, or the
        /// foreach throws a NullReferenceException.
        /// </summary>
        private IList<CombineMainModelViewModel> _CombineMainModels;

        /// <summary>
        /// Null means the dialog has not been closed with a confirm or cancel result.
        /// </summary>
        private bool? _DialogResult;

        private ListCollectionView _CombineMainModelsView;
        private ListCollectionView _CombineSplitedModelsView;

        private CombineMainModelViewModel _SelectedCombineMainModel;
        private CombineSplitModelViewModel _SelectedCombineSplitedModel;
        private ICommand _ConfirmCommand;
        private ICommand _CancelCommand;
        private ICommand _CategoryChangedCommand;
        private ModelPreviewViewModel _ModelPreviewViewModel;
        #endregion

        #region Public Properties

        /// <summary>
        /// MEF fills this property after the constructor returns, so code in the constructor cannot
        /// use it.
        /// </summary>
        [Import]
        public IComponentGroupManager GroupManager { get => _GroupManager; set => _GroupManager = value; }

        #endregion

        #region Constructor
        public CombineModelMappingViewModel()
        {

        }

        /// <summary>
        /// 初始化
        /// 仅需要测试模型内部融合，去掉了外部融合
        /// </summary>
        public void Initialize(IList<CombineMainModelViewModel> collection)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// ViewModel处理后返回数据，进一步处理在隔离界面然后处理
        /// 弃用原来的隔离元素做法，直接由结构部件处理。
        /// </summary>
        public IList<CombineMappingResult> CombineMappingResults
        {
            get { return _CombineMappingResults; }
            private set
            {
                _CombineMappingResults = value;
                // The string must match the property name exactly, or bound controls never see the
                // new value.
                RaisePropertyChanged("CombineMappingResults");
            }
        }

        /// <summary>
        /// 对话框反馈
        /// </summary>
        public bool? DialogResult
        {
            get { return _DialogResult; }
            set
            {
                _DialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// 待融合分割实心集合，用于界面绑定
        /// </summary>
        public ListCollectionView CombineMainModelsView
        {
            get { return _CombineMainModelsView; }
            set
            {
                _CombineMainModelsView = value;
                RaisePropertyChanged("CombineMainModelsView");
            }
        }

        /// <summary>
        /// 待融合分割分离集合，用于界面绑定
        /// </summary>
        public ListCollectionView CombineSplitedModelsView
        {
            get { return _CombineSplitedModelsView; }
            set
            {
                _CombineSplitedModelsView = value;
                RaisePropertyChanged("CombineSplitedModelsView");
            }
        }

        /// <summary>
        /// 绘融合共实心集合中的选中物体
        /// </summary>
        public CombineMainModelViewModel SelectedCombineMainModel
        {
            get { return _SelectedCombineMainModel; }
            set
            {
                // The field is stored and the change raised before InitialComponentTypes runs, so
                // that method sees the new selection; setting the same value again still re-runs
                // it because there is no equality check.
                _SelectedCombineMainModel = value;
                RaisePropertyChanged("SelectedCombineMainModel");
                InitialComponentTypes(SelectedCombineMainModel);
            }
        }

        /// <summary>
        /// 待融合分割分离集合中的选中物体
        /// </summary>
        public CombineSplitModelViewModel SelectedCombineSplitedModel
        {
            get { return _SelectedCombineSplitedModel; }
            set
            {
                _SelectedCombineSplitedModel = value;
                RaisePropertyChanged("SelectedCombineSplitedModel");
            }
        }

        /// <summary>
        /// 绑定到界面的确认命令
        /// </summary>   
        public ICommand ConfirmCommand
        {
            get { return this._ConfirmCommand; }
            private set
            {
                this._ConfirmCommand = value;
                this.RaisePropertyChanged("ConfirmCommand");
            }
        }

        /// <summary>
        /// 绑定到界面的取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get { return this._CancelCommand; }
            private set
            {
                this._CancelCommand = value;
                this.RaisePropertyChanged("CancelCommand");
            }
        }

        /// <summary>
        /// 绑定到界面的分类更改命令
        /// </summary>
        public ICommand CategoryChangedCommand
        {
            get { return this._CategoryChangedCommand; }
            private set
            {
                this._CategoryChangedCommand = value;
                this.RaisePropertyChanged("CategoryChangedCommand");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 实心可数性数据改变时触发
        /// </summary>
        /// <param name="mainModel"></param>
        private void InitialComponentTypes(CombineMainModelViewModel mainModel)
        {
        }

        /// <summary>
        /// 构件类型改变事件
        /// </summary>
        private void OnCategoryChanged()
        {
        }
        private void ModelPreviewView_ErrorOrWarningElementSelect(IElement element)
        {
            // The event is raised only when it has a subscriber, and it carries the element's id,
            // RevitModelType.Combines and true.
            if (this.ElementChangedEvent != null)
                this.ElementChangedEvent(this, new ElementChangedEventArgs(element.Id, RevitModelType.Combines, true));
        }
        //做主构件类型变更同步
        private void TopStructureModel_Synchronous(CombineMainModelViewModel model)
        {
            // Example: if main models A and C share category id 5 and B has id 7, changing A
            // copies A's type to C only. A is skipped by reference comparison, and B's category
            // differs.
            foreach (CombineMainModelViewModel m in _CombineMainModels)
            {
                // Every main model needs a non-null TopStructureModel and SelectedCategoryItem
                // here, or this comparison throws.
                if (model != m && m.TopStructureModel.SelectedCategoryItem.ComponentCategory.Id == model.TopStructureModel.SelectedCategoryItem.ComponentCategory.Id)
                {
                    m.TopStructureModel.SelectedCategoryItem.SelectedComponentType = model.TopStructureModel.SelectedCategoryItem.SelectedComponentType;
                }
            }
            // Runs after the loop, so the current selection's types are rebuilt even when it was
            // one of the models just changed.
            this.InitialComponentTypes(SelectedCombineMainModel);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Injected by MEF like GroupManager and unset until composition.
        /// </summary>
        [Import]
        public ModelPreviewViewModel ModelPreviewViewModel
        {
            get => _ModelPreviewViewModel;
            set => _ModelPreviewViewModel = value;
        }

        /// <summary>
        /// Consumers subscribe to this to react when a preview element is selected.
        /// </summary>
        public event EventHandler<ElementChangedEventArgs> ElementChangedEvent;

        #endregion

    }
}
