/*
 * Drives the colour dialog. After SetCurrentView loads the rows from the service, OK applies each
 * ticked row's colour as projection line and fill overrides in the active view. Rollback clears
 * those overrides, and Cancel closes the dialog. Both edit commands walk ListViewItems, ask the
 * service for each ticked row's elements, and change them inside one Revit transaction on the
 * current document. The view model is a shared part, so every importing window gets this same
 * instance, and the latest SetCurrentView decides which window the commands close.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TransactionStatus = Autodesk.Revit.DB.TransactionStatus;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Creation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class ElementColorSetViewModel : NotificationObject
    {
        #region 导入导出

        private IRevitModelManager _revitModelManager;
        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set
            {
                _revitModelManager = value;

            }
        }

        private IRevitDataManager _revitDataManager;
        [Import]
        public IRevitDataManager RevitDataManager
        {
            get { return _revitDataManager; }
            set
            {
                _revitDataManager = value;

            }
        }

        private ICreationApplication _creationApplication;
        [Import]
        public ICreationApplication CreationApplication
        {
            get { return _creationApplication; }
            set
            {
                _creationApplication = value;

            }
        }
        #endregion
        private ColorSetService _colorSetService;

        #region 获取窗口
        private ElementColorSetWindow _currentView;

        /// <summary>
        /// This must run before any command. Until then ListViewItems and _currentView are null,
        /// and the service's description-to-type map is empty.
        /// </summary>
        public void SetCurrentView(ElementColorSetWindow aglPropertyManagerWindow)
        {
            this._currentView = aglPropertyManagerWindow;
            // The rows are those of the project the window is opened on.
            ListViewItems = new ListCollectionView(_colorSetService.GetColorSetItems().ToList());
        }
        #endregion

        #region 更改后刷新列表

        //将NotifyChanged在这个绑定中

        private ListCollectionView _listViewItems;

        public ListCollectionView ListViewItems
        {
            get { return _listViewItems; }
            set
            {
                _listViewItems = value;
                RaisePropertyChanged(() => ListViewItems);
            }
        }

        #endregion
        #region import创建View
        /// <summary>
        /// 手动导入
        /// </summary>
        /// <param name="colorSetService"></param>
        [ImportingConstructor]
        public ElementColorSetViewModel(ColorSetService colorSetService)
        {
            _colorSetService = colorSetService;            
            ButtonOK = new DelegateCommand(Button_Ok_Click);
            ButtonRollBack = new DelegateCommand(Button_Rollback_Click);
            CancelCommand = new DelegateCommand(DoCancelCommand);
        }

        /// <summary>
        /// The host id of a wrapped element.
        /// </summary>
        private static ElementId HostId(IElement element)
        {
            // Rebuilds a Revit ElementId from the wrapper's integer id so the Revit view API can
            // address the element.
            return new ElementId(element.Id.IntegerValue);
        }
        #endregion

        #region 撤销设置
        public ICommand ButtonRollBack { get; private set; }
        /// <summary>
        /// 撤销
        /// </summary>
        public void Button_Rollback_Click()
        {
            IList<IElement> needSetElements = new List<IElement>();
            Document document = DocumentService.Instance.CurrentDocument;
            // All resets share one transaction, so they are committed together.
            Transaction trans = new Transaction(document, "重置构件颜色");
            trans.Start();
            foreach (ColorSetItemViewModel setItemVm in ListViewItems)
            {
                if (setItemVm.IsSelect)
                {
                    needSetElements =
                        _colorSetService.GetNeedSetElements(setItemVm);
                    foreach (IElement element in needSetElements)
                    {
                        // A default OverrideGraphicSettings carries no overrides, so the element
                        // regains its normal look, in the active view only.
                        document.ActiveView.SetElementOverrides(HostId(element), new OverrideGraphicSettings());
                    }
                }
            }
            // The commit happens only while the transaction is still Started. Unlike OK, the
            // dialog stays open after a reset.
            if (trans.GetStatus() == TransactionStatus.Started)
                trans.Commit();
        }
        #endregion
        #region 设置构件颜色
        public ICommand ButtonOK { get; private set; }

        public void Button_Ok_Click()
        {
            IList<IElement> needSetElements = new List<IElement>();
            Document document = DocumentService.Instance.CurrentDocument;
            Transaction trans = new Transaction(document, "重新设置颜色");
            trans.Start();
            foreach (ColorSetItemViewModel setItemVm in ListViewItems)
            {
                if (setItemVm.IsSelect)
                {
                    needSetElements =
                        _colorSetService.GetNeedSetElements(setItemVm);
                    foreach (IElement element in needSetElements)
                    {
                        // WPF colour channels are bytes, matching Revit's Color constructor, and
                        // alpha is dropped. For example, row colour (0, 255, 89) becomes Revit
                        // colour 0, 255, 89.
                        var color = new Autodesk.Revit.DB.Color(setItemVm.Color.R, setItemVm.Color.G, setItemVm.Color.B);
                        // Only projection line and fill colours are overridden, and only in the
                        // document's active view.
                        document.ActiveView.SetElementOverrides(HostId(element),
                            new OverrideGraphicSettings().SetProjectionLineColor(color).SetProjectionFillColor(color));
                    }
                }
            }
            if (trans.GetStatus() == TransactionStatus.Started)
                trans.Commit();
            // The dialog closes after the commit, reporting true to the code that showed it.
            _currentView.DialogResult = true;
            this._currentView.Close();
        }

        public ICommand CancelCommand { get; private set; }

        public void DoCancelCommand()
        {
            // No transaction is opened, so cancelling leaves the model unchanged.
            _currentView.DialogResult = false;
            _currentView.Close();
        }
        #endregion
    }
}
