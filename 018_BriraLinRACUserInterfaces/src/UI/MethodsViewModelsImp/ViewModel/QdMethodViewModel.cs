/*
 * A MEF-exported view model, created anew for each import, that works on method data and
 * implements IMethodsProcesser. Initialize stores a handler and a previewer. Entering same-type
 * mode then exposes that previewer as an IQdMethodsOperator through QdMethodsControlViewModel, and
 * leaving that mode clears it again. ClearMethods asks the user to confirm before ClearAllMethods
 * runs. RaiseSelectedItemChanged passes the current relation item to subscribers of
 * SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModel
{
    /// <summary>
    /// 清单做法虚拟实体
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class QdMethodViewModel : MethodViewModelBase, IMethodsProcesser
    {
        #region 构造
        public QdMethodViewModel()
            : base()
        {

        }
        #endregion

        #region 字段

        private List<MethodDataBase> _methodDatas;
        private List<OutputInfo> _outputInfos;
        private List<OutputInfo> _removingOutputInfos;
        private List<OutputInfo> _updatingOutputInfos;
        //根据清单编码ID查找到的定额数据显示在FlexGrid
        private ObservableCollection<MethodDataBase> _quotaMethodDatas;

        private MethodDataBase _selectedMethodData;

        /// <summary>
        /// Non-null only while in same-type mode, and only if the previewer implements
        /// IQdMethodsOperator.
        /// </summary>
        private IQdMethodsOperator _qdMethodsOperator;

        private QdFeaturesControlViewModel _qdFeaturesControlViewModel;

        private IMethodHandler _methodHandler;

        private IMethodPreviewer _methodPreviewer;

        #endregion

        #region 属性

        public ObservableCollection<MethodDataBase> RelationMethodDatas { get; set; }
        /// <summary>
        /// The item sent to SelectedItemChanged subscribers; ClearRelation resets it and
        /// RelationMethodDatas to null.
        /// </summary>
        public MethodDataBase RelationMethodData { get; set; }

        #endregion

        #region 方法

        private void OnSelectedItemChanged(MethodDataBase methodData)
        {

        }
        #endregion

        #region 属性

        /// <summary>
        /// Returns the operator field itself, so it is null before same-type mode is entered, after
        /// it is left, or when the previewer is not an IQdMethodsOperator.
        /// </summary>
        public IQdMethodsOperator QdMethodsControlViewModel
        {
            get
            {
                return _qdMethodsOperator;
            }
        }

        public QdFeaturesControlViewModel QdFeaturesControlViewModel
        {
            get
            {
                return _qdFeaturesControlViewModel;
            }
            set
            {
                _qdFeaturesControlViewModel = value;
            }
        }


        #endregion

        #region 转换数据库工况模式

        /// <summary>
        /// The base hook runs first, and only then is the operator dropped.
        /// </summary>
        protected override void OnLeavingFromSameTypeMode()
        {
            base.OnLeavingFromSameTypeMode();
            this._qdMethodsOperator = null;
        }
        protected override void OnGoingToSameTypeMode()
        {
            base.OnGoingToSameTypeMode();
            // The as-cast gives null instead of throwing when the previewer is missing or of
            // another type, so Initialize must run before this mode switch to get an operator.
            this._qdMethodsOperator = this._methodPreviewer as IQdMethodsOperator;
        }
        protected override void OnLeavingFromRelationMode()
        {

        }
        protected override void OnGoingToRelationMode()
        {

        }
        protected override void OnLeavingFromAllMode()
        {

        }
        protected override void OnGoingToAllMode()
        {

        }
        #endregion

        #region 验证清单子目

        /// <summary>
        /// Fails with a prompt when udR has no FKey; callers must stop when this returns false.
        /// </summary>
        private bool ValidateSelectedItem()
        {
            if (this.udR.FKey == null)
            {
                RACMessageBox.Show("请先选择一条清单子目！");
                return false;
            }

            return true;
        }
        #endregion

        #region 定额的处理方法
        protected override void DeleteCurrentMethodCommandExecute()
        {
        }
        protected override void DeleteAllMethodsCommandExecute()
        {
        }
        protected override void DeleteInvalidMethodsCommandExecute()
        {
        }
        #endregion

        #region 导出导入方法
        protected override void ImportCommandExecute()
        {
            // Import is handed entirely to udt.
            this.udt();
        }
        protected override void ExportCommandExecute()
        {
        }
        #endregion

        #region 定额的处理方法
        protected override void MethodSaveCommandExecute()
        {
        }
        protected override void MethodSelectCommandExecute()
        {
        }
        protected override void MaintainPropertyCommandExecute()
        {
        }
        #endregion

        #region 客户端绑定DataGrid事件
        public void BindingEventHandle()
        {
        }
        #endregion

        #region 数据比对

        private void OnItemAdded(MethodDataBase methodData)
        {
        }
        private void OnChapterItemChanged(ItemBase item)
        {
        }
        private void OnItemRemoving(MethodDataBase methodData)
        {
        }
        #endregion

        #region 数据转换

        /// <summary>
        /// Uses an as-cast, so a null or non-MethodDataQd argument returns null rather than
        /// throwing.
        /// </summary>
        private MethodDataQd AsMethodDataQd(MethodDataBase methodData)
        {
            MethodDataQd b = methodData as MethodDataQd;

            return b;
        }
        /// <summary>
        /// Performs the same as-cast as AsMethodDataQd, with the same null result for other types.
        /// </summary>
        private MethodDataQd ToMethodDataQd(MethodDataBase methodData)
        {
            MethodDataQd b = methodData as MethodDataQd;

            return b;
        }

        #endregion

        #region 处理响应事件

        private void OnMethodDataAdded(MethodDataBase methodData)
        {
        }
        private void OnMethodDataRemoved(MethodDataBase methodData)
        {
        }
        #endregion

        #region 按分部分项ID删除做法

        private void DeleteMethodsByItemId(int itemId)
        {
        }
        private void ClearMethods()
        {
            MethodDataBase b = null; ;

            // A null or empty list only shows a notice and returns, so the indexer below always
            // has an element.
            if (this._quotaMethodDatas.IsNullOrEmpty())
            {
                RACMessageBox.Show("当前列表中没有定额做法需要删除！");
                return;
            }
            else
            {
                b = this._quotaMethodDatas[0];
            }

            // The prompt names the first row's MHCode, and only OK reaches ClearAllMethods. For
            // example, rows whose first MHCode is A1 produce a prompt naming A1, and Cancel leaves
            // every row in place.
            var message_result = RACMessageBox.Show(
                string.Format("确实将定额编号:“{0}”的做法清空？",
                b.MHCode.ToTrimString()), MessageBoxButton.OKCancel);
            if (message_result == MessageBoxResult.OK)
            {
                this.ClearAllMethods();
            }
            else
            {
                return;
            }
        }
        private void ClearAllMethods()
        {
        }
        private void DeleteInvalidMethods()
        {
        }
        #endregion

        #region 处理响应事件

        private void OnRelationItemSelected()
        {
        }
        private void OnRelationItemUnselected()
        {
        }
        /// <summary>
        /// Sends the current RelationMethodData, so set it before raising the event.
        /// </summary>
        private void RaiseSelectedItemChanged()
        {
            this.SelectedItemChanged(this.RelationMethodData);
        }
        private void ClearRelation()
        {
            this.RelationMethodDatas = null;
            this.RelationMethodData = null;
        }
        private void OnRelationLoaded()
        {
        }
        #endregion

        /// <summary>
        /// The handler and previewer are kept as given; the previewer is consulted only when
        /// same-type mode is entered.
        /// </summary>
        public void Initialize(IMethodHandler a, IMethodPreviewer c)
        {
            this._methodHandler = a;
            this._methodPreviewer = c;
        }
        public void Load()
        {
        }
        public void Save()
        {

        }

        /// <summary>
        /// Private, so it is raised only through RaiseSelectedItemChanged.
        /// </summary>
        private event Action<MethodDataBase> SelectedItemChanged;
    }
}
