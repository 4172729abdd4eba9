/*
 * Drives a dockable Revit pane that lists model components as a tree and links choices in that
 * tree back to elements in the open Revit documents. MEF builds one shared instance and fills its
 * imports. Initialize must then run once with the controlled application: it builds the
 * ModelTreeManager, creates the external event and subscribes to view, document and tree-update
 * events. The select and mode commands run only for a directly opened project document, while
 * Apply runs once the manager exists. Selection and Apply link mapped Revit elements to BIM
 * instances inside a short transaction and hand the first match to an external event handler. In
 * view-tree mode, Apply instead isolates the checked objects in the active view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Common.Helpers;
using BriraLin.RAC.Core.Bcf.v1.RevitModel;
using BriraLin.RAC.Core.Constants;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitSdkHelper;
using BriraLin.RAC.Modeling.Core.WindowsDisplay;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ExternalEvents;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels {
    /// <summary>
    /// One instance is shared per MEF container, so every importer of this type sees the same tree
    /// state, commands and event subscriptions.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModelPaneViewModel : NotificationObject {
        private UIControlledApplication _uiControlledApplication;
        /// <summary>
        /// ModeChangedCommandExecute sets this flag and the next SelectChangedEventHandler call
        /// clears it, returning without linking anything; it skips one call and does not act as a
        /// lock.
        /// </summary>
        private bool _isSelectChanged = false; //防止不能双向控制
        /// <summary>
        /// Starts as ModelElementTree, so Apply and mode changes take the element-tree branch until
        /// the style changes.
        /// </summary>
        private ModelTreeStyle _modelTreeStyle = ModelTreeStyle.ModelElementTree;
        private ComponentShowEvent _componentShowExtEvent;
        private ExternalEvent _componentShowExternalEvent;
        private ModelTreeManager _modelTreeManager;
        private IComponentGroupManager _groupManager;
        private IRevitModelManager _revitModelManager;
        private IRevitMappingManager _revitMappingManager;
        private ReadOnlyObservableCollection<ModelTreeNode> _bimTreeItems;
        private ReadOnlyObservableCollection<ModelTreeNode> _revitTreeItems;
        /// <summary>
        /// False by default, so document changes do not reload the tree until the UI turns this on.
        /// </summary>
        private bool _autoRefresh;
        private bool _applyEnable;
        private ICommand _selectCommand;
        private ICommand _modeChangedCommand;
        private ICommand _applyCommand;
        private ModelTreeNode _currentTreeNode;
        private bool _isBusy;
        public ModelTreeStyle ModelTreeStyle {
            get { return _modelTreeStyle; }
            private set {
                _modelTreeStyle = value;
                RaisePropertyChanged(() => ModelTreeStyle);
            }
        }

        /// <summary>
        /// MEF fills this after construction. Initialize wraps it in the ExternalEvent, and
        /// ShowRvtSelectComponentCommand sets its Document, CustomObject and ActiveView before each
        /// raise.
        /// </summary>
        [Import]
        private ComponentShowEvent ComponentShowExtEvent {
            get { return _componentShowExtEvent; }
            set { _componentShowExtEvent = value; }
        }

        /// <summary>
        /// Created in Initialize from the imported handler; null until then.
        /// </summary>
        private ExternalEvent ComponentShowExternalEvent {
            get { return _componentShowExternalEvent; }
            set { _componentShowExternalEvent = value; }
        }

        public ModelTreeManager ModelTreeManager {
            get { return _modelTreeManager; }
            set {
                _modelTreeManager = value;
                RaisePropertyChanged(() => ModelTreeManager);
            }
        }
        public IComponentGroupManager GroupManager {
            get { return _groupManager; }
            set {
                _groupManager = value;
                RaisePropertyChanged(() => GroupManager);
            }
        }

        /// <summary>
        /// This and RevitMappingManager are property imports, so they are null inside the
        /// constructor and usable only after composition, as in Initialize.
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager {
            get { return _revitModelManager; }
            set {
                _revitModelManager = value;
                RaisePropertyChanged(() => RevitModelManager);
            }
        }

        [Import]
        public IRevitMappingManager RevitMappingManager {
            get { return _revitMappingManager; }
            set {
                _revitMappingManager = value;
                RaisePropertyChanged(() => RevitMappingManager);
            }
        }

        public ReadOnlyObservableCollection<ModelTreeNode> BimTreeItems {
            get { return _bimTreeItems; }
            set {
                _bimTreeItems = value;
                RaisePropertyChanged(() => BimTreeItems);
            }
        }

        public ReadOnlyObservableCollection<ModelTreeNode> RevitTreeItems {
            get { return _revitTreeItems; }
            set {
                _revitTreeItems = value;
                RaisePropertyChanged(() => RevitTreeItems);
            }
        }

        public bool AutoRefresh {
            get { return _autoRefresh; }
            set {
                _autoRefresh = value;
                RaisePropertyChanged(() => AutoRefresh);
            }
        }

        public bool ApplyEnable {
            get { return _applyEnable; }
            set {
                _applyEnable = value;
                RaisePropertyChanged(() => ApplyEnable);
            }
        }

        /// <summary>
        /// Each read calls Base.GetIcon again; ApplyCommandExecute tests check state against
        /// ModelTreeManager.CheckedIconSource, not against these properties.
        /// </summary>
        public ImageSource CheckedIconSource {
            get { return Base.GetIcon("ShowComponentList.Resources.checked_16x35.png"); }
        }

        public ImageSource UncheckedIconSource {
            get { return Base.GetIcon("ShowComponentList.Resources.unchecked_16x35.png"); }
        }

        public ImageSource CheckboxNullIconSource {
            get { return Base.GetIcon("ShowComponentList.Resources.checkbox-null_16x35.png"); }
        }

        /// <summary>
        /// Only the group manager arrives through the constructor; the property imports are set
        /// afterwards.
        /// </summary>
        [ImportingConstructor]
        public ModelPaneViewModel(IComponentGroupManager groupManager) {
            GroupManager = groupManager;
        }

        /// <summary>
        /// Must run after MEF composition and before any command or pane call, because the
        /// ModelTreeManager, the external event and Toolbox.UiControlledApp are all set here; a
        /// second call would add each event handler again.
        /// </summary>
        public void Initialize(UIControlledApplication uiControlledApplication) {
            _uiControlledApplication = uiControlledApplication;
            ComponentShowExternalEvent = ExternalEvent.Create(ComponentShowExtEvent);
            Toolbox.UiControlledApp = uiControlledApplication;
            ModelTreeManager = new ModelTreeManager(RevitModelManager, RevitMappingManager, GroupManager);
            // Load runs once here; later reloads happen only in Application_DocumentChanged while
            // AutoRefresh is on.
            ModelTreeManager.Load();
            _uiControlledApplication.ViewActivated += OnViewActivated;
            // Any tree update turns Apply back on through PropertyChangedHandler.
            ModelTreeManager.Updated += PropertyChangedHandler;
            // The document events come from the host application, whether documents are open yet or not.
            _uiControlledApplication.ControlledApplication.DocumentChanged += Application_DocumentChanged;
            _uiControlledApplication.ControlledApplication.DocumentClosed += Applicatioin_DocumentClosed;
        }
        /// <summary>
        /// CanExecute predicate for the select and mode commands: a null or non-Document parameter
        /// gives false, as does a linked or family document, so the commands run only for a project
        /// document opened directly.
        /// </summary>
        private static bool OpenedDocumentFilter(object entity) {
            var doc = entity as Document;
            if (doc != null) {
                return !(doc.IsLinked || doc.IsFamilyDocument);
            }
            return false;
        }
        /// <summary>
        /// Looks up the pane by the id UiHelper reports and asks Revit whether it is visible; it
        /// needs the application stored by Initialize.
        /// </summary>
        public bool IsModelTreePaneShow() {
            UiHelper helper = new UiHelper();
            DockablePane dockablePane =
                _uiControlledApplication.GetDockablePane(helper.GetDockablePaneId());
            return dockablePane.IsShown();
        }

        public void PaneShowOrHide(bool show) {
            UiHelper helper = new UiHelper();

            if (show) {
                helper.Show();
            }
            else {
                helper.Hide();
            }
        }

        /// <summary>
        /// Built lazily on first read and then reused; the setter can swap in another command.
        /// </summary>
        public ICommand SelectCommand {
            get {
                return _selectCommand ??
                       (_selectCommand = new RelayCommand(e => SelectChangedEventHandler(e), OpenedDocumentFilter));
            }
            set { _selectCommand = value; }
        }

        public ICommand ModeChangedCommand {
            get {
                return _modeChangedCommand ??
                       (_modeChangedCommand = new RelayCommand(e => ModeChangedCommandExecute(e), OpenedDocumentFilter));
            }
            set { _modeChangedCommand = value; }
        }

        /// <summary>
        /// Apply has no document filter; it becomes executable once Initialize has created the
        /// ModelTreeManager.
        /// </summary>
        public ICommand ApplyCommand {
            get {
                return _applyCommand ??
                       (_applyCommand =
                           new RelayCommand((e => ApplyCommandExecute()),
                               delegate { return ModelTreeManager != null; }));
            }
            set { _applyCommand = value; }
        }
        /// <summary>
        /// Passes every mapped Revit element to the manager so it can work out the selected
        /// objects.
        /// </summary>
        private void GetRevitSelectObjects() {
            ModelTreeManager.GetSelectedObjects(_revitMappingManager.GetRvtElements());
        }
        /// <summary>
        /// 选择更改事件
        /// </summary>
        public void SelectChangedEventHandler(object param) {
            // A preceding mode change set this flag, so this call only clears it.
            if (_isSelectChanged) {
                _isSelectChanged = false;
                return;
            }
            Document document = Toolbox.UiControlledApp.GetRevitDocument();
            if (document != null) {
                    // The transaction is committed before the document checks below, so changes
                    // made during linking stay even when a message is shown.
                    Transaction t = new Transaction(document, "Highlight elements");
                    t.Start();
                    List<ModelInstance> neoList = ModelTreeManager.LinkByBimModel(document,
                        _revitMappingManager.GetRvtElements(), param);
                    t.Commit();

                    // Groups matches by file path: two instances from two different files give a
                    // count of 2, so the message box appears and nothing is raised.
                    if (neoList.GroupBy(o => o.Document.PathName).Count() > 1) {
                        MessageService.MessageServiceInstance.ShowMessageBox("当前选中关联对象不在当前文档中！");
                        return;
                    }
                    // An empty result ends the method silently.
                    if (neoList.Any()) {
                        ModelInstance selectedObjectIndex = neoList.FirstOrDefault();
                        Document selectedObjectIndexSystem = selectedObjectIndex.Document.RevitDocument();
                        // All matches now share one path, so testing the first one tells whether
                        // they all belong to the active document.
                        if (!selectedObjectIndexSystem.Equals(Toolbox.UiControlledApp.GetRevitDocument())) {
                            MessageService.MessageServiceInstance.ShowMessageBox("当前选中关联对象不在当前文档中！");
                            return;
                        }

                        ShowRvtSelectComponentCommand(neoList);
                        return;
                    }
            }
        }
        /// <summary>
        /// ApplyEnable is cleared only when control reaches the end of the method.
        /// </summary>
        public void ApplyCommandExecute() {
            Document document = Toolbox.UiControlledApp.GetRevitDocument();
            if (ModelTreeStyle == ModelTreeStyle.ViewModelTree) {
                // A null list leads to the else branch, which turns off temporary hide/isolate in
                // the active view.
                List<NeoObject> neoObjectList = ModelTreeManager.GetDocumentSelectedModelElements(RevitModelManager.Document);
                if (neoObjectList != null) {
                    // Keeps only objects whose tree node shows the manager's checked icon.
                    var neoList =
                        neoObjectList.Where(
                            neoObject =>
                                ModelTreeManager.CheckedIconSource.Equals(neoObject.NeoTreeNode.CheckBoxIconSource))
                            .ToList();
                    if (neoList.Any()) {
                        HashSet<ElementId> hasSet = new HashSet<ElementId>();

                        // Doors come from the document of the first checked object. They are
                        // mapped back to NeoObjects and reset to full opacity, and the returned
                        // ids form the isolation set.
                        CategoryElementCollector theClass = new CategoryElementCollector();
                        List<Element> instances = theClass.ByCategory(neoList.First().Document,
                            BuiltInCategory.OST_Doors);

                        List<Object> neoObjects = ModelTreeManager.BimModelSelectedLinkToRvtMaste(instances);
                        List<NeoObject> neoOjbectsLst = neoObjects.OfType<NeoObject>().ToList();
                        IList<ElementId> ele = new InstanceDisplaySettingsViewModel().ReSetTransparency(
                            neoOjbectsLst, 1.0, false, true);

                        foreach (ElementId item in ele) {
                            hasSet.Add(item);
                        }
                        if (document != null) {
                            document.ActiveView.IsolateElementsTemporary(hasSet);
                        }
                    }
                    // Runs whether or not any object is checked. The check state of the first
                    // object alone picks which ReSetTransparency overload handles the whole list.
                    if (neoObjectList.Any()) {
                        IList<ElementId> ele;
                        if (ModelTreeManager.CheckedIconSource.Equals(neoObjectList.First().NeoTreeNode.CheckBoxIconSource)) {
                            ele = new InstanceDisplaySettingsViewModel().ReSetTransparency(
                                neoObjectList, 1.0, false, true);
                        }
                        else {
                            ele = new InstanceDisplaySettingsViewModel().ReSetTransparency(
                                neoObjectList, 1.0, false);
                        }

                        // The HashSet drops duplicate ids before isolating.
                        HashSet<ElementId> hasSet = new HashSet<ElementId>();
                        foreach (ElementId item in ele) {
                            hasSet.Add(item);
                        }
                        if (document != null) {
                            document.ActiveView.IsolateElementsTemporary(hasSet);
                        }
                    }
                }
                else {
                    document.ActiveView.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
                }
            }
            else {
                // In element-tree mode with no active document, nothing happens and ApplyEnable
                // keeps its value.
                if (document == null) {
                    return;
                }
                Transaction t = new Transaction(document, "Highlight elements");
                t.Start();
                List<ModelInstance> neoList = ModelTreeManager.LinkByBimModel(document,
                    _revitMappingManager.GetRvtElements());
                t.Commit();

                if (neoList.GroupBy(o => o.Document.PathName).Count() > 1) {
                    MessageService.MessageServiceInstance.ShowMessageBox("当前选中关联对象不在当前文档中！");
                    return;
                }
                // Returning here, or after either message above, skips the ApplyEnable reset, so
                // in this mode Apply stays enabled unless no instance was linked.
                if (neoList.Any()) {
                    ModelInstance selectedObjectIndex = neoList.FirstOrDefault();
                    Document selectedObjectIndexSystem = selectedObjectIndex.Document.RevitDocument();
                    if (!selectedObjectIndexSystem.Equals(Toolbox.UiControlledApp.GetRevitDocument())) {
                        MessageService.MessageServiceInstance.ShowMessageBox("当前选中关联对象不在当前文档中！");
                        return;
                    }

                    //自动导航Revit视窗中视窗到选区之上
                    ShowRvtSelectComponentCommand(neoList);
                    return;
                }
            }
            ApplyEnable = false;
        }

        /// <summary>
        /// Sets the skip flag first, even when no document is active, then rebuilds the tree for
        /// the current style; ModelTreeStyle itself is not changed here.
        /// </summary>
        public void ModeChangedCommandExecute(object param) {
            _isSelectChanged = true;
            Document document = Toolbox.UiControlledApp.GetRevitDocument();
            if (document == null) {
                return;
            }
            switch (ModelTreeStyle) {
                case ModelTreeStyle.ModelElementTree:
                // SetElementTree is called once per open document with that document's mapped
                // elements.
                foreach (Document doc in RevitModelManager.GetOpenDocument()) {
                    CategoryElementCollector theClass = new CategoryElementCollector();
                    List<Element> instances = theClass.ByMapping(doc, RevitMappingManager.GetRvtElements());
                    ModelTreeManager.SetElementTree(instances);
                }
                // Leaving this case, temporary hide/isolate is off in the active view.
                document.ActiveView.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
                break;
                case ModelTreeStyle.ViewModelTree:
                ModelTreeManager.SetViewTree();
                break;
            }
        }

        /// <summary>
        /// Callers check that the list is not empty, because First throws on an empty one. Raise
        /// asks Revit to run the handler when it can, so the handler's fields must be set
        /// beforehand.
        /// </summary>
        private void ShowRvtSelectComponentCommand(IList<ModelInstance> param) {
            ModelInstance neoObj = param.First();
            Document document = neoObj.Document.RevitDocument();
            ComponentShowExtEvent.Document = document;
            ComponentShowExtEvent.CustomObject = neoObj;
            ComponentShowExtEvent.ActiveView = document.ActiveView;
            ComponentShowExternalEvent.Raise();
        }

        /// <summary>
        /// Subscribed to ModelTreeManager.Updated in Initialize.
        /// </summary>
        public void PropertyChangedHandler() {
            ApplyEnable = true;
        }

        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e) {
            // With auto refresh on, the tree follows the components as the model changes.
            if (AutoRefresh) {
                ModelTreeManager.Load();
            }
        }

        /// <summary>
        /// Rebuilds the element tree from the newly active view's document, whatever ModelTreeStyle
        /// is; a sender that is not a UIApplication is ignored.
        /// </summary>
        public void OnViewActivated(object sender, ViewActivatedEventArgs e) {
            CategoryElementCollector theClass = new CategoryElementCollector();
            UIApplication app = sender as UIApplication;
            if (app == null) {
                return;
            }
            Document doc = app.ActiveUIDocument.ActiveView.Document;
            List<Element> instances = theClass.ByMapping(doc, RevitMappingManager.GetRvtElements());
            ModelTreeManager.SetElementTree(instances);
        }

        /// <summary>
        /// Runs for every closed document, whatever AutoRefresh and ModelTreeStyle are set to.
        /// </summary>
        private void Applicatioin_DocumentClosed(object sender, Autodesk.Revit.DB.Events.DocumentClosedEventArgs e) {
            // The components of a closed document leave the tree.
            ModelTreeManager.RemoveClosed();
        }
    }
}
