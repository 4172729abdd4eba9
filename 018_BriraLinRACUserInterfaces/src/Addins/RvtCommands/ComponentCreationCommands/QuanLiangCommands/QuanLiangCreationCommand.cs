/*
 * Lays out ring-beam family instances in Revit from settings the user picks in a WPF window, and
 * removes instances whose host elements were deleted. CreateProgressable and LayoutWithProgressBar
 * both call GetLayoutInfos, which shows a modal dialog owned by the Revit main window and returns
 * the view model's InstanceInfos only when the user confirms. AutoLayoutInstances then clears
 * existing ring beams, hands each layout info to QuanLiangLayoutThreadService and blocks, polling
 * the progress view model, until that service stops progressing. The dialog field and
 * qianLiangsDictionary are shared state: RaiseIsCancelled reads both, so a dialog must have been
 * created before it runs. RemoveInvalidInstances runs separately and reports the deleted instance
 * ids back through Result as a string.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Views;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.ServiceLocation;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Interop;
using RvtWinForms = System.Windows.Forms;
using System.Threading;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.QuanLiangCommands
{
    /// <summary>
    /// 圈梁布置命令。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public partial class QuanLiangCreationCommand : ComponentBaseCreationCommand<QuanLiangLayoutInfo>
    {
        /// <summary>
        /// Replaced on every GetLayoutInfos call; RaiseIsCancelled and the command delegates act on
        /// whichever window was created last.
        /// </summary>
        QuanLiangLayoutView quanliangView;

        /// <summary>
        /// 族实例管理器。
        /// </summary>
        IDictionary<string, IList<IFamilyInstance>> qianLiangsDictionary;

        /// <summary>
        /// A null list from the dialog means it was not confirmed; otherwise each progress message
        /// from layout is forwarded to the progress view model.
        /// </summary>
        protected override void CreateProgressable()
        {
            IList<QuanLiangLayoutInfo> familyTypes = GetLayoutInfos();
            if (familyTypes != null)
            {
                AutoLayoutInstances(familyTypes, new Action<int, int, string>((i,j,str) => ProgressableCreatorViewModel.RenewMessage(i, j, str)));
            }
            else
            {
                // Marks the shared progress view model as cancelled so the progress host does not
                // wait for work that will never start.
                ProgressableCreatorViewModel.ProgressViewModel.IsCancelled = true;
            }
        }

        /// <summary>
        /// 显示圈梁布置设置对话框。
        /// </summary>
        /// <returns></returns>
        private IList<QuanLiangLayoutInfo> GetLayoutInfos()
        {
            quanliangView = new QuanLiangLayoutView();
            // The same view model is also stored on LayoutSettingsModel.Singleton, where
            // RaiseIsCancelled later reads IsCancelAutoLayouting.
            QuanLiangLayoutViewModel viewModel = ServiceLocator.Current.GetInstance<QuanLiangLayoutViewModel>();
            LayoutSettingsModel.Singleton.ViewModel = viewModel;
            quanliangView.DataContext = viewModel;
            // Commands and the property handler must be attached before ShowDialog, because the
            // dialog's OK and Cancel buttons act only through these commands.
            RegistViewModelEvents(viewModel);
            quanliangView.ShowInTaskbar = false;
            // The per-element transforms captured here are reapplied right after the dialog
            // closes, so changes made while it was open are put back.
            IDictionary<ElementId, CoordsTransform> storedCoordsTransform = UIDocument.StoreCoordsTransform();
            //创建一个WindowInteropHelper  
            WindowInteropHelper wih = new WindowInteropHelper(quanliangView);
            //将wpf窗体的子窗体指向revit窗体  
            wih.Owner = RvtUtils.MainWindowHandle;
            // Blocks until ConfirmModificationsCommand or CancelButtonCommand sets DialogResult,
            // which closes the window.
            quanliangView.ShowDialog();
            UIDocument.ApplyCoordsTransform(storedCoordsTransform);
            // isOk is written by the commands registered in RegistViewModelEvents; false takes the
            // cancel path, which may delete preview ring beams before null is returned.
            if (quanliangView.isOk == false)
            {
                RaiseIsCancelled();
                return null;
            }

            return viewModel.InstanceInfos;
        }

        /// <summary>
        /// Same flow as CreateProgressable, but the caller supplies the progress callback, and a
        /// null result adds nothing beyond what RaiseIsCancelled already did.
        /// </summary>
        public override void LayoutWithProgressBar(Action<int, int, string> a)
        {
            IList<QuanLiangLayoutInfo> familyTypes = GetLayoutInfos();
            if (familyTypes != null)
            {
                AutoLayoutInstances(familyTypes, a);
            }
        }

        /// <summary>
        /// 以实时预览的方式布置圈梁。
        /// </summary>
        /// <param name="uiDoc">当前文档。</param>
        /// <param name="viewModel">圈梁布置视图模型。</param>
        private IList<QuanLiangLayoutInfo> GetLayoutInfos(UIDocument uiDoc, QuanLiangLayoutViewModel viewModel)
        {
            // Live-preview variant: the group is committed and disposed at the end of setup, while
            // the inner transaction stays started for the button handlers that capture it.
            TransactionGroup transGroup = new TransactionGroup(uiDoc.Document);
            transGroup.Start("创建瓷砖");

            Transaction trans = new Transaction(uiDoc.Document);
            trans.Start("创建实时预览墙面铺贴");
            LayoutSettingsModel.Singleton.ViewModel = viewModel;

            // Each call adds one more Click handler to the same button, so repeated calls on one
            // window run the handler several times.
            quanliangView.ThrowWallsTogetherButton.Click += (s, a) => OnThrowWallsTogetherButtonClick(trans, viewModel);
            // OK and ConfirmModifications run the same action and are enabled only while at least
            // one wall is selected.
            viewModel.OkButtonCommand = new DelegateCommand((o, a) => OnOkButtonClick(trans, layoutInfos: viewModel.InstanceInfos), (o, a) => viewModel.WallsInfo.Count > 0);
            viewModel.ConfirmModificationsCommand = new DelegateCommand((o, a) =>
            {
                OnOkButtonClick(trans, layoutInfos: viewModel.InstanceInfos);
            }, (o, a) => viewModel.WallsInfo.Count > 0);
            // The CanExecute delegate also re-enables the throw-walls-together button whenever
            // walls exist, undoing the disable done after a preview once WPF re-queries the
            // command.
            viewModel.PreviewCommand = new DelegateCommand((o, a) => 
            {
                OnOkButtonClick(trans, layoutInfos: viewModel.InstanceInfos);
                quanliangView.ThrowWallsTogetherButton.IsEnabled = false;
            }, (o, a) => 
            {
                if (viewModel.WallsInfo.Count > 0)
                {
                    quanliangView.ThrowWallsTogetherButton.IsEnabled = true;
                }
                return viewModel.WallsInfo.Count > 0;
            });

            // Cancel runs the cancel handler, deletes every ring beam, and then disposes the
            // transaction and the already-disposed group.
            viewModel.CancelButtonCommand = new DelegateCommand((o, a) =>
                {
                    OnCancelButtonClick(trans, viewModel);
                    DeleteAllQuanLiang();
                    trans.Dispose();
                    transGroup.Dispose();
                });

            AttachEventForThrowWallsTogetherButton(trans, viewModel);
            transGroup.Commit();
            transGroup.Dispose();
            IDictionary<ElementId, CoordsTransform> storedCoordsTransform = UIDocument.StoreCoordsTransform();
            quanliangView.ShowInTaskbar = false;
            quanliangView.Owner = MainWindow;
            // Show is non-modal and returns at once, so the isOk check below sees the state at the
            // moment the window opens, not the user's later choice.
            quanliangView.Show();
            
            quanliangView.ActivateTopDocument();
            
            UIDocument.ApplyCoordsTransform(storedCoordsTransform);
            if (quanliangView.isOk == false)
            {
                RaiseIsCancelled();
                return null;
            }

            return viewModel.InstanceInfos;
        }

        /// <summary>
        /// 注册视图模型的事件。
        /// </summary>
        /// <param name="viewModel"></param>
        private void RegistViewModelEvents(QuanLiangLayoutViewModel viewModel)
        {
            // Parameter edits in the dialog trigger a background re-layout through this handler
            // while the dialog is open.
            viewModel.PropertyChanged += CreatePropertyChangedHandler(viewModel);

            // Setting DialogResult to true is what makes ShowDialog in GetLayoutInfos return; the
            // command is disabled while no walls are selected.
            viewModel.ConfirmModificationsCommand = new DelegateCommand((o, a) => 
                {
                    quanliangView.DialogResult = true;
                    quanliangView.isOk = true;
                }, (o, a) => viewModel.WallsInfo.Count > 0);

            viewModel.CancelButtonCommand = new DelegateCommand((o, a) =>
                {
                    quanliangView.DialogResult = false;
                    quanliangView.isOk = false;
                });

            //将整体铺贴按钮、局部铺贴按钮置于使能状态
            viewModel.FormalTileSelected = true;
        }

        /// <summary>
        /// 捕捉圈梁参数更改之后激发的事件（用于触发重新布置）。
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private PropertyChangedEventHandler CreatePropertyChangedHandler(QuanLiangLayoutViewModel viewModel)
        {
            // Only changes to side length, edge thickness or the chosen ring-beam family
            // re-trigger layout; other property names are ignored. Names come from GetPropertyName
            // with lambda expressions.
            return new PropertyChangedEventHandler((s, a) =>
                {
                    if (a.PropertyName == viewModel.GetPropertyName(() => viewModel.QuanLiangSideLength)
                        || a.PropertyName == viewModel.GetPropertyName(() => viewModel.EdgeThickness)
                        || a.PropertyName == viewModel.GetPropertyName(() => viewModel.ExecutableQuanLiang))
                    {
                        // 手动调用RenewFamily会使UI线程无响应一段时间
                        QuanLiangLayoutThreadService.GetInstence().QuanLiangInfos = ((QuanLiangLayoutViewModel)s).InstanceInfos;
                        // Passes the sender's current InstanceInfos to the thread service before
                        // signalling it, so the service works on the latest settings.
                        QuanLiangLayoutThreadService.GetInstence().TriggerStartEvent();
                    }
                });
        }

        /// <summary>
        /// 布置圈梁（非实时预览模式）。
        /// </summary>
        /// <param name="layoutInfos">圈梁布置信息。</param>
        public override void AutoLayoutInstances(IList<QuanLiangLayoutInfo> layoutInfos, Action<int, int, string> a)
        {
            // Existing ring beams are removed first, and the dictionary is recreated;
            // RaiseIsCancelled treats an empty dictionary as "nothing laid out in this run".
            RemoveAllQuanLiangFamily();// 先清除已存在的圈梁族实例。
            qianLiangsDictionary = new Dictionary<string, IList<IFamilyInstance>>();

            // An empty list is handled as a cancel rather than as a run that creates nothing.
            if (layoutInfos.Count > 0)
            {
                foreach (QuanLiangLayoutInfo layoutInfo in layoutInfos)
                {
                    foreach (IWall wall in layoutInfo.WallsInfo)
                    {
                        // Debug.WriteLine output appears only in builds where DEBUG is defined.
                        Debug.WriteLine(layoutInfo.ExecutableQuanLiang.UnderlyingObject.Document.PathName);
                        Debug.WriteLine(wall.Id);
                    }
                    // The dictionary entry is added before creation, so it is populated while the
                    // service runs.
                    AddToDictionary(qianLiangsDictionary, layoutInfo);
                    CreateInstances(qianLiangsDictionary, layoutInfo, a);
                    GC.Collect();
                }
            }
            else
            {
                RaiseIsCancelled();
            }

            // 清理模块；
            if (ProgressableCreatorViewModel.ProgressViewModel.IsCancelled)
            {
                // If cancellation was flagged during any layout info, the ring beams from this run
                // are removed again.
                RemoveAllQuanLiangFamily();
            }

            UIDocument.RefreshActiveView();
        }

        /// <summary>
        /// 根据布置信息创建单个族实例；此命令不逐个创建，返回null。
        /// </summary>
        /// <param name="layoutInfo">布置信息。</param>
        /// <returns>null。</returns>
        protected override IFamilyInstance CreateInstance(QuanLiangLayoutInfo layoutInfo)
        {
            // Always returns null; instances are made by the thread service, not one per call
            // here.
            return null;
            
        }

        /// <summary>
        /// 将圈梁布置信息加入线程服务队列，并等待创建完成。
        /// </summary>
        /// <param name="qianLiangsDictionary">按照标高分类的对象词典。</param>
        /// <param name="layoutInfo">布置信息。</param>
        private void CreateInstances(IDictionary<string, IList<IFamilyInstance>> qianLiangsDictionary,
            QuanLiangLayoutInfo layoutInfo, Action<int, int, string> a = null)
        {
            // The passed dictionary becomes the shared field that RaiseIsCancelled inspects.
            this.qianLiangsDictionary = qianLiangsDictionary;

            // All three progress messages pass 0 of 3 as the counter; only the text changes
            // between steps.
            a?.Invoke(0, 3, "三步共分3步——开始第一步，初始化材质系统……");
            // If cancelled, returns before anything is queued or triggered.
            if (ProgressableCreatorViewModel.ProgressViewModel.IsCancelled)
            {
                return;
            }

            HashSet<IBoundedObject> coverableBoundedObjects;
            // The layout info is queued on the singleton service; its walls are processed only
            // after TriggerStartEvent below.
            QuanLiangLayoutThreadService.GetInstence().QueueWall(layoutInfo, out coverableBoundedObjects);

            Debug.WriteLine("qianLiangsDictionary:{0}", qianLiangsDictionary.Values.Sum((c) => c.Count));

            a?.Invoke(0, 3, "三步共分3步——开始第二步，铺贴构件……");
            // The service is told to create family types, then signalled; the 1 ms sleep yields
            // the thread before polling starts.
            QuanLiangLayoutThreadService.GetInstence().ShouldCreateFamilyTypes();
            QuanLiangLayoutThreadService.GetInstence().TriggerStartEvent();
            Thread.Sleep(1);

            // Polls once a second with no timeout; the calling thread stays here until something
            // clears IsProgressing.
            while (ProgressableCreatorViewModel.ProgressViewModel.IsProgressing)
            {
                Thread.Sleep(1000);
                GC.Collect();
            }

            a?.Invoke(0, 3, "三步共分3步——第二步完成，开始第三步，绑定更新器……");
            // The override in this class has an empty body, so this step amounts to the one-second
            // pause that follows.
            this.SetUpdataTrigger();//设置更新器触发条件
            Thread.Sleep(1000);
        }

        /// <summary>
        /// 触发线程服务创建族实例，并等待完成。
        /// </summary>
        /// <param name="qianLiangsDictionary">按照标高分类的对象词典。</param>
        /// <param name="layoutType">布置类型。</param>
        private void CreateInstances(IDictionary<string, IList<IFamilyInstance>> qianLiangsDictionary,
            QuanLiangLayoutType layoutType, Action<int, int, string> eventFunc = null, bool debugMode = false)
        {
            // Unlike the overload above, this one queues nothing and checks cancellation before
            // reporting any progress; it only triggers work already queued on the service.
            this.qianLiangsDictionary = qianLiangsDictionary;

            if (ProgressableCreatorViewModel.ProgressViewModel.IsCancelled)
            {
                return;
            }

            eventFunc?.Invoke(0, 3, "三步共分3步——开始第一步，铺贴构件……");
            QuanLiangLayoutThreadService.GetInstence().ShouldCreateFamilyTypes();
            QuanLiangLayoutThreadService.GetInstence().TriggerStartEvent();
            Thread.Sleep(1);

            while (ProgressableCreatorViewModel.ProgressViewModel.IsProgressing)
            {
                Thread.Sleep(1000);
                GC.Collect();
            }

            eventFunc?.Invoke(0, 3, "三步共分3步——第一步完成，开始第二步，绑定更新器……");
            this.SetUpdataTrigger();//设置更新器触发条件
            Thread.Sleep(1000);
        }

        /// <summary>
        /// 按墙创建圈梁族实例，返回null。
        /// </summary>
        /// <param name="wall">要布置圈梁的墙。</param>
        /// <param name="layoutType">布置类型。</param>
        /// <returns>null。</returns>
        private IList<IFamilyInstance> CreateInstances(IWall wall, QuanLiangLayoutType layoutType)
        {
            // Always returns null.
            return null;
        }

        /// <summary>
        /// 取消操作，清除预览的圈梁。
        /// </summary>
        public override void RaiseIsCancelled()
        {
            // The window takes a dialog result only while it is shown (cancel closes it first).
            if (quanliangView.IsVisible)
                quanliangView.DialogResult = false;
            // Set whether or not the window is visible, so GetLayoutInfos and the preview flow
            // both see the cancel.
            quanliangView.isOk = false;

            // 点击取消时，模型可能还没有初始化好时。
            // 场景：1.在界面上，直接点击删除；2. 选择不合法的区域创建圈梁。
            // 预期结果；恢复到布置之前的状态，若之前有圈梁，则不删除。
            if (qianLiangsDictionary == null || qianLiangsDictionary.Count == 0)
            {
                // Deletes ring beams only when this run laid out nothing and the view model is not
                // flagged IsCancelAutoLayouting; if the dictionary has any entry, nothing is
                // deleted here.
                if (LayoutSettingsModel.Singleton.ViewModel.IsCancelAutoLayouting == false)
                {
                    DeleteAllQuanLiang();
                    return;
                }
            }
        }

        /// <summary>
        /// 设置更新器的触发条件。
        /// </summary>
        protected override void SetUpdataTrigger()
        {
        }

        /// <summary>
        /// 若圈梁族实例所依附的元素被删除，则删除其背板，并回传被删除的族实例。
        /// </summary>
        public override void RemoveInvalidInstances()
        {
            // Removed ids are kept as strings; each must parse as an integer, or int.Parse throws
            // FormatException.
            ICollection<string> removedIds = RacContextService.GetInstance().CurrentDocumentContext.RemovedIds;
            // The transforms are reapplied after both transactions finish, so the deletions do not
            // leave a changed view.
            IDictionary<ElementId, CoordsTransform> storedCoordsTransform = UIDocument.StoreCoordsTransform();
            List<ElementId> exportRemovedElementIds = new List<ElementId>();
            List<ElementId> removedElementIds = new List<ElementId>();

            // 查找依附于已删除元素的圈梁族实例，删除其背板；
            using (Transaction trans = new Transaction(UIDocument.Document, "拆除瓷砖背板"))
            {
                // For example, "1234" becomes ElementId(1234) through the integer constructor.
                removedElementIds = removedIds.Select((c) => new ElementId(int.Parse(c))).ToList();
                // Takes generic-model family instances that pass IsQuanLiang and wraps each one in
                // the wrapper type.
                IList<IFamilyInstance> qiangWeiList = UIDocument.Document.GetElements(BuiltInCategory.OST_GenericModel).Where((c) => c is FamilyInstance)
                    .Where(IsQuanLiang).Cast<FamilyInstance>()
                    .Select<FamilyInstance, IFamilyInstance>((c) => new BriraLin.RvtWrapper.DB.FamilyInstance(c)).ToList();

                trans.Start();
                // Iterates backwards so RemoveAt(i) does not shift the items still to be visited.
                for (int i = qiangWeiList.Count - 1; i >= 0; i--)
                {
                    IFamilyInstance instance = qiangWeiList[i];
                    // An instance counts as invalid when any of its dependents that pass
                    // IsAbutmentElement appears among the removed ids.
                    IList<ElementId> intersectedIds = removedElementIds.IntersectElementIds(instance.UnderlyingObject().GetDependentElements(IsAbutmentElement));
                    if (intersectedIds.Count > 0)
                    {
                        // With a parent, only the first FaceWall or SlantedWall that depends on
                        // the grandparent is deleted; any further matches stay.
                        if (instance.Parent() != null)
                        {
                            IList<ElementId> removingId = instance.Parent().Parent().UnderlyingObject().GetDependentElements(
                                (c) => c.GetElementType() == typeof(FaceWall).Name || c.GetElementType() == typeof(SlantedWall).Name);
                            if (removingId.Count > 0)
                            {
                                UIDocument.Document.Delete(removingId[0]);
                            }
                        }
                        // The id is recorded whether or not a parent was found, so it is still
                        // reported back.
                        exportRemovedElementIds.Add(instance.UnderlyingObject().Id);
                        qiangWeiList.RemoveAt(i);
                    }
                }
                // Committed before the second transaction starts, because Revit allows only one
                // open transaction on a document at a time.
                trans.Commit();

                using (Transaction subTrans = new Transaction(UIDocument.Document, "删除失效元素"))
                {
                    subTrans.Start();
                    // Deletes the removed elements themselves after their ring beams' back panels
                    // are gone.
                    removedElementIds.DeleteRange();
                    subTrans.Commit();
                }
            }

            UIDocument.ApplyCoordsTransform(storedCoordsTransform);
            //向C#插件，回传已被删除的圈梁中的基础族
            string elementIds = string.Join(";", exportRemovedElementIds.Select((c) => c.ToString()).ToArray());

            // Ids are joined with semicolons, e.g. 101 and 205 become "101;205", and none gives an
            // empty string; the JSON string is checked and stored as Result.
            Result = QuanLiangCreationCommandJStr.GetInstence().CheckJStr(
                QuanLiangCreationCommandJStr.GetInstence().CreateJStr("1", "0", "", "", elementIds));
        }

    }

    /// <summary>
    /// 圈梁布置命令。
    /// </summary>
    public partial class QuanLiangCreationCommand : ComponentBaseCreationCommand<QuanLiangLayoutInfo>
    {
        #region 行为区构建材质命令

        /// <summary>
        /// 构造函数。
        /// </summary>
        public QuanLiangCreationCommand()
            : base()
        {
        }

        #endregion

        #region 主窗口工具条直接接触命令

        /// <summary>
        /// 圈梁选择过滤器。
        /// </summary>
        /// <param name="reference">用户选中的引用。</param>
        /// <returns>返回用户选择的族实例元素。</returns>
        private Element QuanLiangSelectionFilter(Reference reference)
        {
            // Passes GetElement a flag: the picked element's runtime type is checked with
            // IsAssignableFrom against FaceWall, SlantedWall and FamilyInstance through MarkAny.
            return RvtUtils.GetElement(new List<Type> 
                { typeof(FaceWall), typeof(SlantedWall), typeof(FamilyInstance) }.MarkAny(
                    (c) => c.IsAssignableFrom(reference.GetElement(UIDocument.Document).GetType())), reference);
        }

        /// <summary>
        /// 圈梁族实例选择器。
        /// </summary>
        private Element QuanLiangElementFilter(Reference reference)
        {
            // 当没有圈梁族时，无法选中；
            List<Type> types = new List<Type> { typeof(FamilyInstance) };
            // Collects the family symbols in the active context whose names match the Formal and
            // Rough layout modes.
            IList<FamilySymbol> quanLiangFactorys = RvtUtilities.InstancesOfTypeInActiveContext<FamilySymbol>(
                FamilyNameToTagType(new List<QuanLiangLayoutMode>() { QuanLiangLayoutMode.Formal, QuanLiangLayoutMode.Rough }));
            // True when at least one such symbol exists.
            bool hasRingBeamSymbols = quanLiangFactorys.Count == 0 ? false : true;
            // With no matching symbols the flag is false for any picked element, so ring beams
            // cannot be selected.
            return RvtUtils.GetElement(types.MarkAny((c) => c.IsAssignableFrom(reference.GetElement(UIDocument.Document).GetType())) && hasRingBeamSymbols, reference);

        }
        #endregion
    }
}
