/*
 * A view model that keeps the method rows tied to the item bound in OperatorParams. It holds two
 * lists: AllMethodDatas from the base class, and RelationMethodDatas, a subset that is either
 * filtered or supplied by the IDeMethodsOperator behind _processer. Delete commands remove rows
 * from both lists in memory, report them through OnDeleted and refresh the UI. Import, export and
 * component selection hand their work to CoreDb.DataBase. Switching between All, Relation and
 * SameType modes registers or unregisters this view with the operator and rebuilds
 * RelationMethodDatas through ReSetSelectedMethod. Save stamps ownership ids and a state on every
 * row before calling base.Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using Microsoft.Win32;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModel
{
    /// <summary>
    /// MEF creates a new instance for each import because of the NonShared creation policy.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeMethodViewModel : MethodViewModelBase
    , IMethodsProcesser
    {
        #region Defines

        private List<OutputInfo> _excelUnits;
        private List<OutputInfo> _excelTypicalWorkHours;
        #endregion
        #region Fields

        /// <summary>
        /// RefreshRelationMethod replaces this collection rather than changing it, so views learn
        /// of the new list through the property setter.
        /// </summary>
        private ObservableCollection<MethodDataBase> _relationMethodDatas;
        private MethodDataBase _relationMethodData;
        /// <summary>
        /// This is assigned in Initialize and fired by SelectedMethodDataChangedHandler. The static
        /// constructor ties that handler to changes of CurrentSelectedMethod.
        /// </summary>
        protected event Action<MethodDataBase> SelectedItemChanged;
        private IDeMethodsOperator _deMethodsOperator;
        private IMethodHandler _methodHandler;
        private IMethodPreviewer _methodPreviewer;

        private void SelectedMethodDataChangedHandler(MethodDataBase newSelectedMethod)
        {
            // The event stays null until Initialize runs, so selection changes made before that do
            // nothing.
            if (this.SelectedItemChanged != null) this.SelectedItemChanged(newSelectedMethod);
        }
        #endregion

        #region Properties
        public ObservableCollection<MethodDataBase> RelationMethodDatas
        {
            get { return _relationMethodDatas; }
            set
            {
                _relationMethodDatas = value;
                RaisePropertyChanged("RelationMethodDatas");
            }
        }

        public MethodDataBase RelationMethodData
        {
            get { return _relationMethodData; }
            set
            {
                _relationMethodData = value;
                RaisePropertyChanged("RelationMethodData");
            }
        }

        /// <summary>
        /// This casts the processor and gives null when it does not implement IDeMethodsOperator.
        /// The mode hooks call it without a check, so the processor must implement the interface by
        /// the time they run.
        /// </summary>
        public IDeMethodsOperator DeMethodsControlViewModel
        {
            get { return _processer as IDeMethodsOperator; }
        }
        /// <summary>
        /// Enables the delete command only when a row is selected and that row is Valid; with no
        /// selection the command is disabled. Grid selection changes call this through the binding
        /// registered in the static constructor.
        /// </summary>
        private bool UpdateProcessActions()
        {
            bool valid = false;
            if (CurrentSelectedMethod != null)
            {
                valid = CurrentSelectedMethod.Valid;
            }

            this.DeleteCurrentMethodCommand.Update(valid);
            return valid;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Removes only the current row. It is passed to OnDeleted only if it was found in
        /// AllMethodDatas.
        /// </summary>
        protected override void DeleteCurrentMethodCommandExecute()
        {
            var result = MessageBox.Show("确认删除当前工料机?", "工料机库助手", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.Cancel)
            {
                return;
            }
            var deletedMethods = new List<MethodDataBase>();
            var selectedMethod = CurrentSelectedMethod;
            //显示某个Mode下的工料机，删除只删除本地数据，不进行数据库级数据删除操作
            if (this.AllMethodDatas.Contains(selectedMethod))
            {
                this.AllMethodDatas.Remove(selectedMethod);
                deletedMethods.Add(selectedMethod);
            }
            if (this.RelationMethodDatas.Contains(selectedMethod))
            {
                this.RelationMethodDatas.Remove(selectedMethod);
            }
            this.OnDeleted(deletedMethods);

            this.UpdateUI();
        }
        protected override void DeleteAllMethodsCommandExecute()
        {
            // The count in the prompt follows the view mode: RelationMethodDatas in Relation mode,
            // AllMethodDatas otherwise.
            var result = MessageBox.Show(string.Format("共删除{0}条数据,确认删除作用域内所有工料机?", this.ViewMode == ViewMode.Relation ? this.RelationMethodDatas.Count : this.AllMethodDatas.Count),
            "工料机库助手", MessageBoxButton.OKCancel);

            if (result != MessageBoxResult.OK)
            {
                return;
            }
            var selectedMethod = CurrentSelectedMethod;
            var sourceToDelete = this.ViewMode == ViewMode.Relation
                ? this.RelationMethodDatas
                : this.AllMethodDatas;
            // The copy is needed because sourceToDelete may be one of the lists being changed in
            // the loop. For example, in Relation mode with 3 related rows out of 10, those 3 leave
            // both lists and the other 7 stay.
            var deletedMethods = sourceToDelete.ToList();
            foreach (var method in deletedMethods)
            {
                this.AllMethodDatas.Remove(method);
                if (this.RelationMethodDatas.Contains(method))
                {
                    this.RelationMethodDatas.Remove(method);
                }
            }
            this.OnDeleted(deletedMethods);

            this.UpdateUI();
        }
        protected override void DeleteInvalidMethodsCommandExecute()
        {
            var result = MessageBox.Show("确认删除所有红色和黄色工料机?", "工料机库助手", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.Cancel)
            {
                return;
            }

            // Rows count as invalid when Valid is false. Only AllMethodDatas is scanned, and the
            // list is copied so that rows can be removed while looping.
            var methodsToDelete = new List<MethodDataBase>(from method in this.AllMethodDatas where !method.Valid select method);

            foreach (var method in methodsToDelete)
            {
                this.AllMethodDatas.Remove(method);
                if (this.RelationMethodDatas.Contains(method))
                {
                    this.RelationMethodDatas.Remove(method);
                }
            }
            OnDeleted(methodsToDelete);

            this.UpdateUI();
        }
        protected override void ImportCommandExecute()
        {
            // An import needs a bound item.
            if (OperatorParams.BindingItem == null)
            {
                MessageBox.Show("未选中分部分项集合，无法导入数据");
                return;
            }

            var getFileNameDlg = new OpenFileDialog();
            getFileNameDlg.Filter = "工料机库助手Excel文件(*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm";
            var showDialogResult = getFileNameDlg.ShowDialog();
            // ShowDialog returns a nullable bool; both null and false mean the user cancelled.
            if (showDialogResult == null || !showDialogResult.Value)
            {
                return;
            }
            if (CurrentSelectedMethod != null)
            {
                CurrentSelectedMethod = null;
            }
            var file = getFileNameDlg.FileName;
            // The file is read by CoreDb; this view model does not reload its lists afterwards.
            CoreDb.DataBase.DataImport.ImportDataFile(file);
        }
        protected override void ExportCommandExecute()
        {
            //无可用数据
            var localMethods = this.AllMethodDatas.Where(m => !(m is WorkhourMethodData)).ToList();
            // WorkhourMethodData rows are ignored here, so the export goes ahead only when at
            // least one other row exists. The export itself writes CoreDb metadata, not this list.
            if (localMethods.Count <= 0)
            {
                MessageBox.Show("本地无数据文件！", "导出失败", MessageBoxButton.OK);
                return;
            }
            //获取导出文件夹
            var getFileNameDlg = new SaveFileDialog();
            getFileNameDlg.Filter = "工料机库助手Excel文件(*.xlsx)|*.xlsx";
            var showDialogResult = getFileNameDlg.ShowDialog();
            if (showDialogResult != null && !showDialogResult.Value)
            {
                return;
            }
            var file = getFileNameDlg.FileName;
            ////导出文件
            CoreDb.DataBase.DataExport.ExportMetaData(file);
            MessageBox.Show("导出成功！", "导出成功", MessageBoxButton.OK);
        }
        protected override void MethodSaveCommandExecute()
        {
            this.Save();
        }
        protected override void MethodSelectCommandExecute()
        {
            // The window opens in multi-select mode only when it has no preset Model.
            var view = new ResourcesSelectionWindow();
            view.Owner = CommonFunction.GetTopWindow();
            if (view.Model == null)
            {
                view.IsSelectMultiple = true;
                view.ShowDialog();
            }
            if (view.SelectSuc)
            {
                // A single component is added only when Model is exactly of type Component; in
                // every other case each entry in ModelList is added.
                if (view.Model != null && view.Model.GetType() == typeof(Component))
                {
                    CoreDb.DataBase.Component.AddComponentByComponent(view.Model as Component);
                }
                else
                {
                    foreach (ComponentViewModel c in view.ModelList)
                    {
                        CoreDb.DataBase.Component.AddComponentByComponent(c.Component);
                    }
                }

                if (_processer == null) return;
                // When the processor points at a different database than the binding, the view
                // model is initialized again so the finder and previewer match before Load runs.
                if (_processer.DataBase != OperatorParams.BindingDataBase)
                {
                    this.Initialize(_processer.GetMethodFinder(),_processer.GetMethodPreviewer());
                }
                this.Load();
            }
        }
        /// <summary>
        /// The configuration is read only when a row is selected. The window is shown in
        /// single-select mode when it has no Model; otherwise its Model is converted instead.
        /// </summary>
        protected override void MaintainPropertyCommandExecute()
        {
            object result = null;
            if (this.CurrentSelectedMethod != null)
            {
                result = CoreDb.Configuration.ConfigDb.ConfigurationProvider.AppMethodPropertyConfiguration;
            }
            if (result != null && result.GetType() == typeof(MethodPropertyConfiguration))
            {
                MethodPropertyConfiguration m = (MethodPropertyConfiguration)result;
                MethodPropertyConfigurationManagementWindow methodProEdit =
                    new MethodPropertyConfigurationManagementWindow();
                methodProEdit.Owner = CommonFunction.GetTopWindow();

                if (methodProEdit.Model == null)
                {
                    methodProEdit.IsSelectMultiple = false;
                    methodProEdit.ShowDialog();
                }
                else
                {
                    m = methodProEdit.Model.ConvertTo<MethodPropertyConfiguration>();
                }
            }
        }
        #endregion

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription, even though Load
        /// calls this on every load. TypeInfo then refreshes the relation command.
        /// </summary>
        public void BindingEventHandle()
        {
            if (OperatorParams.BindingItem != null)
            {
                OperatorParams.BindingItem.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(BindingItem_PropertyChanged);
                OperatorParams.BindingItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(BindingItem_PropertyChanged);
                this.TypeInfo();
            }
        }
        /// <summary>
        /// Any property change on the bound item reapplies the relation command's label and enabled
        /// state.
        /// </summary>
        private void BindingItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.TypeInfo();
        }

        /// <summary>
        /// This undoes the registration made in OnGoingToSameTypeMode.
        /// </summary>
        protected override void OnLeavingFromSameTypeMode()
        {
            base.OnLeavingFromSameTypeMode();
            this.DeMethodsControlViewModel.UnRegisterRelationMethods(this, this.ReSetSelectedMethod);
        }
        protected override void OnGoingToSameTypeMode()
        {
            base.OnGoingToSameTypeMode();
            //由该View触发关联清单的模式切换
            this.DeMethodsControlViewModel.RegisterRelationMethods(this, this.ReSetSelectedMethod);
            this.TypeInfo();
        }
        /// <summary>
        /// For a Definition binding, OperatorParams.Quantity is added to every related row. For
        /// example, Quantity 2 and a row quantity of 5 give 7. The first row, or none, is then
        /// selected. For other bindings this undoes the registration made in OnGoingToRelationMode.
        /// </summary>
        protected override void OnLeavingFromRelationMode()
        {
            if (OperatorParams.BindingItem is Definition)
            {
                foreach (var relationMethod in this.RelationMethodDatas)
                {
                    relationMethod.Quantity += OperatorParams.Quantity;
                }
                this.ReSetSelectedMethod((this.RelationMethodDatas.Count != 0) ? this.RelationMethodDatas[0] : null);
                this.OnQuantityChanged();
            }
            else
            {
                this.DeMethodsControlViewModel.UnRegisterRelationMethods(this, this.ReSetSelectedMethod);
            }
        }
        protected override void OnGoingToRelationMode()
        {
            if (OperatorParams.BindingItem is Definition)
            {
                //由于关联工料机的构建，需要完成从清单工作内容到工料机数据的构建。这部分数据较为特殊。
                this.InitializeIdentifiers();
                this.UpdateUI();
            }
            else
            {
                //由该View触发关联清单的模式切换
                this.DeMethodsControlViewModel.RegisterRelationMethods(this, this.ReSetSelectedMethod);
            }
        }

        /// <summary>
        /// Each row gains Quantity plus WorkUnit. For example, Quantity 1 and WorkUnit 2 turn a row
        /// quantity of 3 into 6. The first row is selected afterwards, or none if the list is
        /// empty.
        /// </summary>
        protected override void OnLeavingFromAllMode()
        {
            foreach (var allMethod in this.AllMethodDatas)
            {
                allMethod.Quantity += (OperatorParams.Quantity + OperatorParams.WorkUnit);
            }
            this.ReSetSelectedMethod((this.AllMethodDatas.Count != 0) ? this.AllMethodDatas[0] : null);
            this.OnQuantityChanged();
        }
        /// <summary>
        /// Reloads every row and selects from the related set. OperatorParams.Quantity then becomes
        /// the first related row's quantity minus one, so 4 becomes 3.
        /// </summary>
        protected override void OnGoingToAllMode()
        {
            this.RetrieveAllMethodData();
            this.SetSelectedMethod(this.RelationMethodDatas);
            this.OnKeepValidChanged();
            if (this.RelationMethodDatas != null && this.RelationMethodDatas.Count > 0)
            {
                OperatorParams.Quantity = this.RelationMethodDatas[0].Quantity.Value - 1;
            }
        }
        /// <summary>
        /// The command label depends on whether the binding is a Definition. The command is enabled
        /// only in Local, editable mode for a Definition in All or SameType mode. Any other
        /// editable Local case forces Relation mode and returns a read-only message; none of the
        /// calls in this class use the returned string.
        /// </summary>
        private string TypeInfo()
        {
            var isDefinition = OperatorParams.BindingItem is Definition;
            if (isDefinition)
            {
                DisplayModeRelationCommand.Name = "关联工作内容";
                DisplayModeRelationCommand.ToolTip = "与清单工作内容关联";
            }
            else
            {
                DisplayModeRelationCommand.Name = "关联清单";
                DisplayModeRelationCommand.ToolTip = "查看与当前清单关联工料机";
            }

            if (this.DisplayMode == DataAccessMode.Local && !this.Readonly)//编辑状态
            {
                if (isDefinition && (this.ViewMode == ViewMode.All || this.ViewMode == ViewMode.SameType))
                {
                    DisplayModeRelationCommand.Update(true);
                }
                else
                {
                    DisplayModeRelationCommand.Update(false);
                    this.ViewMode = ViewMode.Relation;
                    return "当前为单位工程级别，模式只读";
                }
            }
            else
            {
                DisplayModeRelationCommand.Update(false);
            }
            return "";
        }
        /// <summary>
        /// The index is taken before the list is rebuilt; a row that is not in the list gives -1.
        /// </summary>
        private void ReSetSelectedMethod(MethodDataBase selectedMethodToUpdate)
        {
            var index = this.RelationMethodDatas.IndexOf(selectedMethodToUpdate);
            this.ReSetSelectedMethod(index);
        }
        /// <summary>
        /// RefreshRelationMethod builds a new collection, so the selection is restored by position
        /// rather than by reference.
        /// </summary>
        private void ReSetSelectedMethod(int selectedMethodIndexToUpdate)
        {
            RaisePropertyChanged("TypeText");
            this.InitializeViewMode();
            this.InitializeCommands();

            this.RefreshRelationMethod();
            if (selectedMethodIndexToUpdate >= 0 && selectedMethodIndexToUpdate < this.RelationMethodDatas.Count)
            {
                this.CurrentSelectedMethod = this.RelationMethodDatas[selectedMethodIndexToUpdate];
            }
            else
            {
                // An index that is out of range, including -1, falls back to the first row, or to
                // null when the list is empty. For example, index 5 with 3 rows selects row 0.
                this.CurrentSelectedMethod = (this.RelationMethodDatas.Count == 0) ? null : this.RelationMethodDatas[0];
            }
        }

        /// <summary>
        /// Relation mode takes its rows from the operator. SameType keeps the rows whose
        /// ComponentId equals the bound item's key. Other modes leave the current list unchanged.
        /// </summary>
        private void RefreshRelationMethod()
        {
            if (this.ViewMode == ViewMode.Relation)
            {
                this.RelationMethodDatas = new ObservableCollection<MethodDataBase>(this.DeMethodsControlViewModel.GetMethodDatas(this));
            }
            if (this.ViewMode == ViewMode.SameType)
            {
                this.RelationMethodDatas = new ObservableCollection<MethodDataBase>(this.AllMethodDatas.Where(method => method.MethodData.ComponentId == OperatorParams.BindingItem.PrimaryKeyValue));
            }

        }

        #region Construction & Initial

        /// <summary>
        /// MEF needs this parameterless constructor to create the instance.
        /// </summary>
        public DeMethodViewModel()
        {

        }

        static DeMethodViewModel()
        {
            //系统反射加载到VM前，加载Control级别的绑定
            MvvmBind<FlexGridEx>.Register(o => o.Control.SelectedItem, (o, value) => o.ViewModel.UpdateProcessActions(), false);
            //系统反射加载该VM前，加载处理
            MvvmBind<DeMethodViewModel>.AutoRegister();
            // The final argument is true here, unlike the grid registration above.
            MvvmBind<DeMethodViewModel>.Register(o => o.CurrentSelectedMethod, (o, value) => o.SelectedMethodDataChangedHandler(value), true);
        }
        /// <summary>
        /// Installs the selection handler and passes it to the base Initialize. For a reporting
        /// row, the calculated hours are the row quantity times ComponentBillQuantity times the
        /// formula rate, for example 2 × 10 × 0.5 = 10. Other rows get an empty string. The cast
        /// requires ComponentTypeState to be a ComponentType.
        /// </summary>
        public void Initialize(IMethodHandler processer, IMethodPreviewer processor)
        {
            this.SelectedItemChanged = (method) =>
            {
                if (method == null) return;
                if (method.IsSetReporting)
                {
                    method.CalculatedHoursValue = method.MethodData.Quantity *
                                                  OperatorParams.ComponentBillQuantity *
                                                  ((ComponentType)method.ComponentTypeState).GetFormulaRate;
                }
                else
                {
                    method.CalculatedHoursValue = "";
                }
            };
            Initialize(processer, processor, this.SelectedItemChanged);
        }

        /// <summary>
        /// Does nothing without a bound item. Because _processer is dereferenced, a processor must
        /// already be set. Loading then resets the rows, sets Column18Visibility to false and
        /// rebinds the item's change events.
        /// </summary>
        public void Load()
        {
            if (OperatorParams.BindingItem == null) return;
            if (_processer.DataBase != OperatorParams.BindingDataBase)
            {
                this.Initialize(_processer.GetMethodFinder(), _processer.GetMethodPreviewer());
            }

            Initial();
            this.ResetLoadedMethods();
            this.Column18Visibility = false;
            this.BindingEventHandle();
        }

        /// <summary>
        /// SubitItemId is set for Item bindings and PdefineId for Definition bindings; neither
        /// changes for other bindings.
        /// </summary>
        public void Save()
        {
            this.IsInputed = true;
            this.SubitItemType = OperatorParams.BindingType;
            if (OperatorParams.BindingItem is Item)
            {
                this.SubitItemId = OperatorParams.BindingItem.PrimaryKeyValue;
            }
            else if (OperatorParams.BindingItem is Definition)
            {
                this.PdefineId = OperatorParams.BindingItem.PrimaryKeyValue;
            }

            foreach (var method in this.AllMethodDatas)
            {
                method.PManageId = this.PdefineId;//项目ID
                method.PSubitemId = this.SubitItemId;//清单ID
                method.PSubitemType = this.SubitItemType;
                // Rows already marked Delete keep that state; every other row becomes Update.
                if (method.State != CommandState.Delete)
                {
                    method.State = CommandState.Update;
                }
            }
            // Every row has just been given SubitItemId, so for an Item binding this matches all
            // rows with an empty Reserve. The query is deferred, so ToList fixes its results
            // before rows are removed.
            var needRemoveMethos = from method in AllMethodDatas where string.IsNullOrEmpty(method.Reserve) && method.PSubitemId == OperatorParams.BindingItem.PrimaryKeyValue select method;
            if (needRemoveMethos.ToList().Count > 0)
            {
                foreach (var tag in needRemoveMethos.ToList())
                    this.AllMethodDatas.Remove(tag);
            }
            // The saved quantity is the sum of ValueWithRate over the related rows in Relation
            // mode, or over all rows otherwise.
            OperatorParams.Quantity = this.ViewMode == ViewMode.Relation ? this.RelationMethodDatas.Sum(item => item.ComponentTypeState.ValueWithRate) : this.AllMethodDatas.Sum(item => item.ComponentTypeState.ValueWithRate);

            base.Save();
        }

        #endregion







    }
}
