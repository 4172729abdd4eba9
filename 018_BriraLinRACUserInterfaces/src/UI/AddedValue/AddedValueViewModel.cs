/*
 * This is the shared view model for the added-value pane. MEF builds it with an add-in manager and
 * imports the cost, plan and animation view models. InitDatas must be called with the controlled
 * application before any Revit events are handled. On each view activation it resets the tab,
 * updates the window title, refreshes the cost tab's visibility, builds a UIApplication and a
 * model manager, and prompts for login if needed. When a document closes it clears per-document
 * state held in static modules. It then either announces another project document as active or
 * refreshes the plan commands.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.RevitUIFrameWork.UICommand;
using BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using Microsoft.Practices.Prism.ViewModel;
using Omu.ValueInjecter;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue
{
    /// <summary>
    /// 增值面板的ViewModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class AddedValueViewModel : NotificationObject
    {
        /// <summary>
        /// Only OnViewActivated assigns this, and OnDocumentClosed dereferences it, so a view must
        /// have been activated before any close is handled.
        /// </summary>
        private UIApplication _uiApplication;

        /// <summary>
        /// InitDatas assigns this, and InitEvents subscribes through it.
        /// </summary>
        private UIControlledApplication _uiControlledApplication;
        /// <summary>
        /// 外挂应用程序管理器 
        /// </summary>
        private readonly IAddInAppManager _addInAppManager;  
        /// <summary>
        /// Revit模型管理器
        /// </summary>
        [Import]
        private IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 造价数据面板ViewModel
        /// </summary>
        [Import]
        public ZaoJiaPropertyViewModel ZaoJiaPropertyViewModel { get; set; }

        /// <summary>
        /// 计划制定Control的ViewModel
        /// </summary>
        [Import]
        public ManagePlansControlViewModel ManagePlansControlViewModel { get; set; }

        /// <summary>
        /// 动画Control的ViewModel
        /// </summary>
        [Import]
        public AnimationControlViewModel AnimationControlViewModel { get; set; }

        /// <summary>
        /// 当前选中Tab页签
        /// </summary>
        public int TabControlSelectedIndex { get; set; }

        /// <summary>
        /// 是否显示造价Tab页签
        /// </summary>
        public Visibility ShowZaoJiaTab
        {
            get
            {
                // The value is derived rather than stored, so OnViewActivated raises a change for
                // it by name after the model manager may have changed.
                if (RevitModelManager != null && RevitModelManager.ServerDesignModel != null)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 事件绑定
        /// </summary>
        private void InitEvents()
        {
            // Each call to InitDatas subscribes these handlers again.
            _uiControlledApplication.ViewActivated += OnViewActivated;
            _uiControlledApplication.ControlledApplication.DocumentClosed += OnDocumentClosed;
        }

        
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="addInAppManager">外挂应用程序管理器</param>
        [ImportingConstructor]
        public AddedValueViewModel(IAddInAppManager addInAppManager)
        {
            //外挂应用程序管理器赋值
            _addInAppManager = addInAppManager;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="uiControlledApplication"></param>
        public void InitDatas(UIControlledApplication uiControlledApplication)
        {
            _uiControlledApplication = uiControlledApplication;
            InitEvents();
        }

        /// <summary>
        /// 视图被激活事件
        /// </summary>
        private void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // Every activation selects the first tab.
            TabControlSelectedIndex = 0;
            Document currentDoc = e.CurrentActiveView.Document;
            // This uses the UIApplication from the previous activation, so the title is not set on
            // the very first activation, while the field is still null.
            if (_uiApplication != null && currentDoc != null)
            {
                string title = RevitUtils.GetDocumentNameFromModelPath(currentDoc.PathName);
                _uiApplication.MainWindowTitle = title;
            }
            RaisePropertyChanged("ShowZaoJiaTab");

            // The UIApplication is rebuilt from the event's document on every activation, after
            // the title step above.
            _uiApplication = new UIApplication(e.Document.Application);
            // When MEF supplied no manager, one is created and published through EditorManager, so
            // later code reading EditorManager.RevitModelManager shares this instance.
            if (RevitModelManager == null)
            {
                EditorManager.RevitModelManager = new RevitModelManager(_uiApplication);
                RevitModelManager = EditorManager.RevitModelManager;
            }

            // The login command runs on every activation for as long as no user is set.
            if(ViewModelDataModule.CurrentUser==null)
            {
                ViewModelDataModule.LoginCommand.Execute();
            }
        }

        /// <summary>
        /// 文档被关闭后事件
        /// </summary>
        private void OnDocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            // Zero remaining documents sets the index to -1, which deselects every tab.
            if (_uiApplication.Application.Documents.Size <= 0)
            {
                TabControlSelectedIndex = -1;
            }

            // The shared per-document caches are cleared even if the close did not succeed.
            EditorManager.RevitModelManager.DocSvnKeyDefns.Clear();
            ZaoJiaPropertyViewModel.Datas.IDList_CurrentDoc.Clear();
            ZaoJiaPropertyViewModel.Datas.IsDatasLoaded = false;
            ViewModelDataModule.CurrentSvrDesc = null;
            ViewModelDataModule.CurrentUserPlans = null;
            bool showMsgNotify = false;
            // For any status other than Succeeded, the active-document notification below is
            // suppressed.
            if (e.Status != EventStatus.Succeeded)
            {
                showMsgNotify = true;
            }

            // This picks the first open document that is neither linked nor a family document,
            // which is the project that remains after the close.
            Document otherDoc = _uiApplication.Application.Documents.OfType<Document>().FirstOrDefault(doc => doc.IsLinked == false && doc.IsFamilyDocument == false);

            if (otherDoc != null)
            {
                if (ManagePlansControlViewModel == null) return;
                // The environment is typed dynamic, so the Finish call is resolved at runtime.
                dynamic env = ManagePlansControlViewModel.CurrentEnv;
                if (env != null)
                {
                    env.Finish();
                }
                ManagePlansControlViewModel.CurrentEnv = null;
                // Once CurrentEnv is null, these commands re-query CanExecute so that bound
                // buttons update.
                ManagePlansControlViewModel.SaveCurrentPlanCommand.RaiseCanExecuteChanged();
                ManagePlansControlViewModel.CloseDocCommand.RaiseCanExecuteChanged();
                ManagePlansControlViewModel.ViewModelDatas.CurrentUserPlan = null;
                ManagePlansControlViewModel.ViewModelDatas.MyPlans = null;
                // The notification appears only for a successful close while the animation's
                // KeepTransFormUpdater flag is false.
                if (showMsgNotify == false&&AnimationControlViewModel.KeepTransFormUpdater==false)
                {
                    RevitUtils.ShowMsgNotify("文档：" + RevitUtils.GetDocumentNameFromModelPath(otherDoc.PathName) + "\n当前已成为活动文档", UIFW.MagicIcon.Info);
                    ZaoJiaPropertyViewModel.Datas.IsDatasLoaded = false;
                    ViewModelDataModule.CurrentSvrDesc = null;
                }
                if (AnimationControlViewModel.KeepTransFormUpdater == false)
                {
                    RevitUtils.SetMainWindowTitle(RevitUtils.GetDocumentNameFromModelPath(otherDoc.PathName), "计划");
                }
            }
            else
            {
                // When no project document remains, this refreshes the commands that create an
                // environment, query conditions and load content.
                ManagePlansControlViewModel.CreateEnvironmentCommand.RaiseCanExecuteChanged();
                ManagePlansControlViewModel.ChooseQueryItemCondictionsCommand.RaiseCanExecuteChanged();
                ManagePlansControlViewModel.LoadNoTaskContentCommand.RaiseCanExecuteChanged();
            }
        }

        private void CheckAddInRegistryLog()
        {
            if(null==_addInAppManager)
            {
                return;
            }
            // A null manager returns early, before this call is reached.
            _addInAppManager.CheckAddInRegistryLog(_AddInAppExceptionCommandData.AddInUILocation);
        }

    }
}
