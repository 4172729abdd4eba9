/*
 * Runs the automatic layout of GouZaoZhu family instances. CreateProgressable opens a non-modal
 * window and wires its apply, cancel and close callbacks. When a view's level allows it, it then
 * repeats the layout over the listed views, dividing the slider range among them by height. Each
 * layout pass goes through AutoLayoutInstances, which puts one GouZaoZhuLayoutInfo at a time into
 * FamilyCreationEntity.LayoutInfo and calls LayoutWithProgressBar; that calls CreateInstance and
 * appends the result to AddedInstances. Later steps move, register and record whatever
 * AddedInstances holds. One TransactionGroup spans the command, while the apply path also runs
 * inside its own Transaction and commits it only at the end.
 */
using Autodesk.Revit.Attributes;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RvtWrapper.Core.DB;
using XYZ = Autodesk.Revit.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// Manual transaction mode means the host opens no transaction for this command, so every model
    /// change below runs inside a Transaction or TransactionGroup that the command starts itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class GouZaoZhuCreationCommand : ComponentBaseCreationCommand<GouZaoZhuLayoutInfo>
    {
        /// <summary>
        /// The window is created only after the view model's lambdas are built. Those lambdas read
        /// this field when they run, not when they are written, so they see the window assigned
        /// later; the null checks cover a callback that fires before then.
        /// </summary>
        GouZaoZhuLayoutView view;

        /// <summary>
        /// Builds the view model and window, then runs the level-spread layout on the calling
        /// thread while the window stays open; the apply and cancel paths run later from the
        /// window's callbacks.
        /// </summary>
        protected override void CreateProgressable()
        {
            // One group for the whole command lets the cancel paths undo every pass with a single
            // RollBack.
            TransactionGroup transGroup = new TransactionGroup(Document, "GouZaoZhuCreationCommand");

            // The local is declared before it is assigned because the lambda passed to the
            // constructor refers to viewModel, and C# does not allow a local to be used inside its
            // own initializer.
            GouZaoZhuLayoutViewModel viewModel = null;
            viewModel = new GouZaoZhuLayoutViewModel(
                CommandId,
                AppContext.ComponentTypeDelegateManager,
                AppContext.FamilyDataSource,
                (d) =>
                {
                    viewModel.Progress.StartProgress();
                    transGroup.Start();
                    // With an empty list the first progress report is already 0 of 0, so the
                    // finish status is set at once.
                    AutoLayoutInstances(d, (p, t, m) =>
                    {
                        viewModel.Progress.UpdateProgress(p, t, m);
                        // Sleep(0) gives up the rest of the time slice so other ready threads,
                        // such as the window's, can run between reports.
                        Thread.Sleep(0);
                        if (p == t && !viewModel.Progress.IsCancelled)
                            viewModel.Status = "布置完成，请查看视图";
                    });
                }
                );
            using (viewModel)
            {
                // The apply path validates the window's input, lays out the instances, levels
                // them, records history and commits. An invalid input sets a status message and
                // returns before Commit, so nothing from this Transaction is committed.
                viewModel.ApplyCallback = () =>
                {
                    using (Transaction trans = new Transaction(Document, UIEnvironment.GenerateTransactionName(CommandId)))
                    {
                        trans.Start();
                        if (viewModel.Progress.IsCancelled)
                            throw new OperationCanceledException();
                        // The area is required only when there is exactly one view; with several
                        // views a missing selection passes this check.
                        if (viewModel.SelectedDistributedSpace == null && views.Count() == 1)
                        {
                            viewModel.Status = "请选择布置区域";
                            return;
                        }

                        if (viewModel.SelectedType == null)
                        {
                            viewModel.Status = "请选择要放置的族类型";
                            return;
                        }
                        if (double.IsNaN(viewModel.InstanceWidth))
                        {
                            viewModel.Status = "请检查设置的族实例的宽度";
                            return;
                        }

                        if (double.IsNaN(viewModel.DevisionLength))
                        {
                            viewModel.Status = "请检查设置的区域划分单位值";
                            return;
                        }

                        // A type with a parameter template must carry the classification-code
                        // parameter checked here; a type with no template skips this check.
                        if (viewModel.SelectedType.BIM6DParamTemplate != null)
                        {
                            if (viewModel.SelectedType.BIM6DParamTemplate.GetParamValueByParamName("分类编码") == null)
                            {
                                viewModel.Status = "族实例不含'分类编码'";
                                return;
                            }
                        }

                        // The height is in millimetres: level plus offset, or 0 without a window.
                        // It is converted to feet before use, for example 3000 + 100 becomes about
                        // 10.17 ft.
                        double originHeight = view == null ? 0 : view.GenerateLevel + view.HeightOffset;
                        if (viewModel.Progress.IsCancelled)
                            throw new OperationCanceledException();

                        //是否设置偏移
                        Func<bool> needOffset = () => { return view == null ? false : view.NeedOffset; };
                        // The same action is run here and also handed to the window, so the window
                        // can repeat the placement later with the same transaction and group.
                        Action action = () =>
                        {
                            try
                            {
                                AutoLayoutInstances(
                                    viewModel.Instances.Select(ins => new GouZaoZhuLayoutInfo()
                                    {
                                        Instance = ins,
                                        NeedOffsetInfo = needOffset(),
                                        NormalOffset = viewModel.ExtraOffset
                                    }).ToList(),
                                (p, t, m) => viewModel.Progress.UpdateProgress(p, t, m));
                                UIEnvironment.TransactGroupLogAction(transGroup, () => AddInstancesToCorrectSpace(viewModel.DesDistributedSpace.SpaceId.ToString()));

                            }
                            catch (OperationCanceledException ex)
                            {
                                // A cancellation rolls back this Transaction and is thrown on to
                                // the caller, while any other failure is reported, marks the
                                // command unsuccessful and raises cancellation instead of
                                // propagating.
                                trans.RollBack();
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                IsSuccess = false;
                                viewModel.Progress.RaiseCancelled();
                                UIEnvironment.ShowWarningMessage(ex.Message);
                                trans.RollBack();
                            }
                            finally
                            {
                                // The group is assimilated when it was started, whether the
                                // placement succeeded, was cancelled or failed.
                                if (transGroup.HasStarted())
                                    transGroup.Assimilate();
                            }
                        };
                        view.ApplyCallback = action;
                        viewModel.Progress.ProgressCallback =
                        (p, t, i) =>
                        {
                            viewModel.Progress.UpdateProgress(p, t, i);
                        };
                        // Placement runs on the current thread inside trans, as the host API
                        // requires.
                        UIEnvironment.TransactLogAction(trans, action);
                        if (viewModel.Progress.IsCancelled)
                            throw new OperationCanceledException();
                        double originAbs = DoubleUtil.MMToFeet(originHeight);
                        // Every instance that has a point location is set to the same absolute
                        // height; only X and Y are kept. Instances without a point location are
                        // skipped here and caught by the check that follows.
                        for (int i = 0; i < AddedInstances.Count; i++)
                        {
                            ILocationPoint lp = AddedInstances[i].Location as ILocationPoint;
                            if (lp == null) continue;
                            var p = lp.Point;
                            AddedInstances[i].MoveTo(new XYZ(p.X, p.Y, originAbs));
                        }
                        // Only the first added instance is tested. If it is not point-based, the
                        // whole Transaction is rolled back and nothing is recorded.
                        if (AddedInstances.Count > 0)
                        {
                            if ((AddedInstances[0].Location as ILocationPoint) == null)
                            {
                                UIEnvironment.ShowWarningMessage(("所选族或族类型不是基于点的族类型。无法沿主体定位。"));
                                trans.RollBack();
                                return;
                            }
                        }
                        if (viewModel.Progress.IsCancelled)
                            throw new OperationCanceledException();

                        // Closing the window comes before the history is built, yet the history
                        // still reads level, parent and offset values from the window object.
                        view.Close();
                        FamilyCreationHistory history = new FamilyCreationHistory()
                        {
                            //自动布置类型
                            AutoLayoutType = AutoLayoutWindow.GouZaoZhu,
                            //族尺寸参数
                            FamilyLayoutParam = new XYZ(viewModel.InstanceWidth, viewModel.InstanceDepth, viewModel.InstanceThickness),
                            LayoutParam = new double[] { viewModel.DevisionLength },
                            //快捷选择选项
                            ShortcutsChooseOptions = viewModel.ShortcutsChooseOptions,
                            //族中心
                            FamilyCenter = viewModel.SelectCenter,
                            //族实例偏移距离
                            FamilyOffsetToCenter = viewModel.ExtraOffset,
                            //生成标高
                            FamilyGenerateLevelHeight = view.GenerateLevel,
                            //绑定主体
                            ParentElement = view.QueryInstance(),
                            //OffsetValue
                            OffsetValue = view.CheckHeightOffset(),
                            //选择族
                            LayoutFamilyType = viewModel.SelectedType,
                        };
                        if (AddedInstances.Count > 0)
                        {
                            // Each added instance whose host model code is non-empty is saved to
                            // configuration as the code and the element id joined by a comma.
                            for (int i = 0; i < AddedInstances.Count; i++)
                            {
                                string hmc = view.queryHostModelCode(AddedInstances[i]);
                                if (hmc != null && hmc != "")
                                {
                                    string addtoConfig = hmc + "," + AddedInstances[i].Id.ToString();
                                    HmcConfigController.savetoconfig(addtoConfig);
                                }
                            }
                        }

                        // A stored offset of -1 is replaced by the window's extra offset,
                        // converted from millimetres to feet.
                        if (history.OffsetValue == -1)
                        {
                            history.OffsetValue = DoubleUtil.MMToFeet(view.CheckExtraOffset(view.ParentElement, view.NeedOffset));
                        }
                        SaveFamilyCreationHistory(history);
                        UIEnvironment.TransactGroupLogAction(transGroup, () => { (new GouZaoZhuViewAdjuster(view, Document, AddedInstances, viewModel.ViewSize)).FireAdjustView(); });
                        // The columns are kept: the layout's transaction is committed.
                        trans.Commit();
                    }
                };
                // Cancelling from the window raises cancellation and rolls back the group, undoing
                // every pass made so far.
                viewModel.CancelCallback =
                () =>
                {
                    viewModel.Progress.RaiseCancelled();
                    if (transGroup != null)
                        transGroup.RollBack();

                };
                // Closing the window counts as a cancellation, so loops that poll IsCancelled stop
                // once it is closed.
                viewModel.AfterClosed = viewModel.Progress.RaiseCancelled;
                viewModel.DistributedSpaces = views.Select(v => new DistributedSpace() { SpaceId = v.ViewId, SpaceName = v.ViewName }).ToList();
                // The target space is the one whose id matches the first view. First throws if the
                // list of views is empty.
                viewModel.DesDistributedSpace = viewModel.DistributedSpaces.Where(d => d.SpaceId == this.views.First().ViewId).First();
                view = new GouZaoZhuLayoutView(viewModel, CommandId);
                view.Title = viewModel.WindowName;
                view.Show();

                // Counts layout passes across all views. It drives the slider and is compared with
                // rangeValue to stop the spread.
                double integer = 0;
                // Shared exit for the cancel checks in the loops below: it rolls back the group,
                // warns only if the group reports it was started, and marks the command cancelled.
                Action cancelLayout = () =>
                {

                    if (transGroup != null)
                    {
                        transGroup.RollBack();
                        if (transGroup.HasStarted())
                            UIEnvironment.ShowWarningMessage("自动布置已取消。");
                    }

                    IsCancelled = true;
                };
                int rangeValue = view.getRange();

                // The spread over several views is enabled only when some view's level lies
                // strictly between -2700 and -2005. Checking stops at the first such view; views
                // checked before it set the range to 1 and disable the slider.
                if (canRangeValue)
                {
                    view.RangeSet(views.Count());
                }
                else
                {
                    foreach (var tran_view in views)
                    {
                        if (viewModel.Progress.IsCancelled)
                        {
                            cancelLayout();
                            return;
                        }

                        double value = tran_view.GenerateLevel;

                        if (value > -2700 && value < -2005)
                        {
                            canRangeValue = true;
                            view.RangeSet(views.Count());
                            break;
                        }
                        else
                        {
                            view.RangeSet(1);
                            // The slider is a WPF control, so it is changed through the
                            // window's dispatcher.
                            view.Dispatcher.Invoke(new Action(() => { view.Slider.IsEnabled = false; }));
                        }
                    }
                }
                if (canRangeValue)
                {
                    // The code takes views as ordered from highest to lowest level, so the first
                    // view gives the top and the last view gives the bottom.
                    double lowestLevel = views.Last().GenerateLevel;//最低楼层
                    double highestLevel = views.First().GenerateLevel;//最高楼层
                    double levelSpan = highestLevel - lowestLevel;//总的range
                    for (int i = 0; i < views.Count(); i++)
                    {
                        var tran_view = views[i];
                        if (viewModel.Progress.IsCancelled)
                        {
                            cancelLayout();
                            return;
                        }

                        // The cap on passes is checked once per view, before that view's passes,
                        // so the last view reached can still add passes beyond rangeValue.
                        if (integer > rangeValue || (views.Count() == 1)) break;

                        if (levelSpan == 0) break;

                        double viewLevel = tran_view.GenerateLevel;
                        double heightAboveLowest = viewLevel - lowestLevel;//净高度
                        double passShare = 0;
                        double passRemainder = 0;

                        // Levels are compared after truncation to whole numbers, so a view within
                        // less than a unit of the lowest level counts as lowest and gets exactly
                        // one pass.
                        int viewLevelMm = (int)viewLevel;
                        int lowestLevelMm = (int)lowestLevel;
                        if (viewLevelMm == lowestLevelMm)
                        {
                            passShare = 1;
                            passRemainder = 0;
                        }
                        else
                        {
                            // Each view gets a share of rangeValue in proportion to its height
                            // above the lowest level. For example, with rangeValue 3, a top level
                            // of 6000 and a bottom of 0 (levelSpan = 6000), a view at 3000 gives
                            // passShare = 1.5 and passRemainder = 3000, so it gets one pass. The top
                            // view gives passShare = 3 and passRemainder = 0, so it gets three passes.
                            passShare = (rangeValue * heightAboveLowest) / levelSpan;//除以总数---数目占比
                            passRemainder = (rangeValue * heightAboveLowest) % levelSpan;//除以总数---余物
                            // When rounding leaves the remainder just under the span, the share is
                            // raised by one. For example, with rangeValue 3, span 6000 and height
                            // 1999.9, the share is 0.99995 and the remainder 5999.7, whose ceiling
                            // is 6000, so the share becomes 1.99995 and the view gets one pass
                            // instead of none.
                            if (Math.Ceiling(passRemainder) == levelSpan)
                            {
                                passShare = passShare + 1;
                            }
                        }
                        int passCount = (int)passShare;
                        // Records where this view's instances begin in AddedInstances, so that
                        // only they are re-levelled below.
                        int firstNew = AddedInstances.Count;
                        for (int k = 1; k <= passCount; k++)
                        {
                            if (viewModel.Progress.IsCancelled)
                            {
                                cancelLayout();
                                return;
                            }
                            integer = integer + 1;
                            // The slider is a WPF control, so its value is set through the
                            // window's dispatcher, the same way it is disabled above.
                            view.Dispatcher.Invoke(new Action(() => { view.Slider.Value = integer; }));
                            AutoLayoutInstances(
                                viewModel.Instances.Select(ins => new GouZaoZhuLayoutInfo()
                                {
                                    Instance = ins,
                                    NeedOffsetInfo = view.NeedOffset,
                                    NormalOffset = viewModel.ExtraOffset
                                }).ToList(),
                            (p, tr, cax) => viewModel.Progress.UpdateProgress(p, tr, cax));
                            // Each pass's new instances are assigned to the space of the view
                            // being processed, not to the target space chosen in the window.
                            UIEnvironment.TransactGroupLogAction(transGroup, () => AddInstancesToCorrectSpace(tran_view.ViewId.ToString()));
                        }
                        foreach (var item in AddedInstances.Skip(firstNew))
                        {
                            if (viewModel.Progress.IsCancelled)
                            {
                                cancelLayout();
                                return;
                            }
                            try
                            {
                                LocationPoint location = item.Location as LocationPoint;
                                XYZ p = location.Point;
                                // Instances are re-levelled only for this combination of level
                                // choice and host-code setting. Every instance added for this
                                // view is moved to the current view's level plus the extra offset.
                                if (view.CheckLevelSelect() == 1 && view.CheckHostModelcode() == 2)
                                {
                                    item.MoveTo(new XYZ(p.X, p.Y, DoubleUtil.MMToFeet(tran_view.GenerateLevel + view.CheckExtraOffset(view.ParentElement, view.NeedOffset))));
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // A failure moving one instance is shown as a warning, and the
                                // loop goes on with the next instance.
                                UIEnvironment.ShowWarningMessage(ex.Message);
                            }
                        }
                    }
                }

            }
            // With a single view the range is set back to 1 after layout.
            if (views.Count() == 1)
            {
                view.RangeSet(1);
            }
            // The success window is shown unless the apply action caught a failure and cleared
            // IsSuccess; cancelling alone does not clear it.
            if (IsSuccess)
                UIEnvironment.ShowInfoWindow((w) =>
                {
                    w.Title = "族装配";
                    w.ShowIcon = true;
                    w.Width = 230;
                    w.Height = 150;
                    w.ShowMinButton = false;
                    w.ShowMaxRestoreButton = false;
                    w.Content = "构造柱已装配成功！";
                });
        }

        /// <summary>
        /// Creates one instance per layout info and reports progress before, after each, and at the
        /// end. The final report is always count of count, which the first callback in
        /// CreateProgressable uses to set its finish status.
        /// </summary>
        public override void AutoLayoutInstances(IList<GouZaoZhuLayoutInfo> roomViewLayoutInfos, Action<int, int, string> progressCallback)
        {

            string message = string.Format("共计 {0} 个实例", roomViewLayoutInfos.Count);
            int i = 0;
            // Wraps the callback so that a null progressCallback is simply not called.
            Action<int, int, string> action = (p, t, m) => { if (progressCallback != null) progressCallback(p, t, m); };
            action(i, roomViewLayoutInfos.Count, message);
            // Each pass creates the instance of its info (FamilyCreationEntity.LayoutInfo).
            foreach (var info in roomViewLayoutInfos)
            {
                // LayoutWithProgressBar takes its input from FamilyCreationEntity.LayoutInfo
                // rather than a parameter, so it must be set first on every pass.
                FamilyCreationEntity.LayoutInfo = info;
                LayoutWithProgressBar(action);
                action(++i, roomViewLayoutInfos.Count, message);
            }
            action(roomViewLayoutInfos.Count, roomViewLayoutInfos.Count, message);
            // The offset move runs only when the command is not cancelled. It runs inside
            // CreationTransaction within the base TransactionGroup, not the group created in
            // CreateProgressable.
            if (!IsCancelled)
                UIEnvironment.TransactGroupLogAction(TransactionGroup, () => UIEnvironment.TransactLogAction(CreationTransaction, () => WithOffsetMove(roomViewLayoutInfos)));
        }

        /// <summary>
        /// Builds creation data from the info and stores it on FamilyCreationEntity, then creates
        /// the instance at its insert point with its symbol, level and structural type. The as
        /// casts give null when an element is not a FamilySymbol or Level. The instance is wrapped
        /// before it is returned.
        /// </summary>
        protected override IFamilyInstance CreateInstance(GouZaoZhuLayoutInfo info)
        {
            FamilyInstanceCreationData data = this.FamilyCreationEntity.CreationInfo = (FamilyInstanceCreationData)info.CreateCreationData(Document);
            FamilyInstance instance = Document.Create.NewFamilyInstance(data.InsertPoint,
                Document.GetElement(data.SymbolId) as FamilySymbol, Document.GetElement(data.HostId) as Level, data.Structural);
            // The column stands its wall's height and is the project's 构造柱 component under its wall, on the wall's storey.
            var service = new GouZaoZhuColumnService(Document, _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel);
            // When the info carries no source instance, the info itself is passed in its place.
            service.Stand(instance, info.Instance ?? info, Document.GetElement(data.HostId) as Level);
            service.Register(instance, info.Instance ?? info, Document.GetElement(data.HostId) as Level);
            return BriraLin.RAC.UserInterfaces.Common.Utils.RvtWrapperUtils.WapperElement(instance) as IFamilyInstance;
        }

        /// <summary>
        /// Creates the instance for the current FamilyCreationEntity.LayoutInfo, copies column
        /// width data from the source instance when there is one, and appends it to AddedInstances.
        /// The creation record set here holds the creation time, element id, the info as text and
        /// the layout type. This override does not use progressCallback.
        /// </summary>
        public override void LayoutWithProgressBar(Action<int, int, string> progressCallback)
        {
            GouZaoZhuLayoutInfo info = FamilyCreationEntity.LayoutInfo;
            var instance = CreateInstance(info);
            if (info.Instance != null)
                instance.SetColumnWidthData(info.Instance.GetColumnWidthData());
            AddedInstances.Add(instance);
            FamilyCreationEntity.FamilyInstance = instance;
            FamilyCreationEntity.FamilyCreationInfo = new FamilyCreationInfo()
            {
                ComponentType = ComponentType.GouZaoZhu,
                CreationTime = CreationTime,
                FamilyInstanceId = instance.Id.IntegerValue,
                LayoutedFamilyInfo = info.ToString(),
                AutoLayoutType = (int)AutoLayoutWindow.GouZaoZhu,
            };
        }

        /// <summary>
        /// On cancellation, closes the shortcuts menu inside CreationTransaction. The adjuster is
        /// built without a view size because only closing the menu is needed here.
        /// </summary>
        public override void RaiseIsCancelled()
        {
            GouZaoZhuViewAdjuster adjuster = new GouZaoZhuViewAdjuster(view, Document, AddedInstances);
            Action action = () =>
            {
                UIEnvironment.TransactLogAction(CreationTransaction, () => adjuster.CloseShortcutsMenu());
            };
            action();
        }

        /// <summary>
        /// The symbol property trigger is set only when a type updater exists; otherwise it is left
        /// as it was. Creation events are always forwarded to EventUpdator.
        /// </summary>
        protected override void SetUpdataTrigger()
        {
            if (ComponentTypeUpdater != null)
                FamilySymbolPropertyTrigger = ComponentTypeUpdater.UpdateSymbol;
            FamilyCreatedTrigger = (p) => EventUpdator.CallEvents(p);
        }
    }
}
