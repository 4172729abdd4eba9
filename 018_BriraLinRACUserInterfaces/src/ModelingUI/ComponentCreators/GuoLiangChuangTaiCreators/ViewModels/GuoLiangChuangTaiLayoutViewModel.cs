/*
 * A MEF-exported, non-shared view model that drives the GuoLiangChuangTai layout dialog and the
 * layout steps after it. InitializeData fills the option lists and rule list from
 * CommonProvider.ArchitectureUpdater, and must run after CommonProvider has been imported. The two
 * mode commands close the dialog, record LayoutMode and hand control to ModelingService. The later
 * layout command then branches on that stored mode on a background task. Opening mode builds
 * layout infos from wall openings and outer walls, and manual mode builds them from the selected
 * elements and commits them inside an async transaction. Three further commands draw, delete or
 * clear annotation lines in a plan view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModels;
using System.Windows.Input;
using Microsoft.Win32;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Common.Execption;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GuoLiangChuangTaiLayoutViewModel : NotificationObject
    {
        /// <summary>
        /// MEF fills this imported property only after the constructor returns, so the constructor
        /// must not touch it; every member that uses it runs later.
        /// </summary>
        [Import]
        public IBaseCommonProvider CommonProvider { get; set; }
        [ImportingConstructor]
        public GuoLiangChuangTaiLayoutViewModel()
        {
            // Only builds delegate objects and never reads CommonProvider, which is still null at
            // this point; this is why it can run in the constructor.
            InitCommand();

        }

        /// <summary>
        /// Filled by InitializeData from the provider's level names and kept private to this class.
        /// </summary>
        private IList<string> _levelNames;

        private string _titleName;

        /// <summary>
        /// Each call replaces every list and the selected rule, so running it again discards
        /// earlier user choices. SelectedRule is matched by name against the provider's current
        /// rule.
        /// </summary>
        public void InitializeData(ComponentType componentType)
        {
            this.LayoutComponentType = componentType;
            // Tells bound controls to re-query the layout command once the component type has been
            // set.
            this.LayoutGuoLiangCommand.RaiseCanExecuteChanged();
            this.AddImagePath = "/RstLocalPublish;component/Images/add.png";
            this.DeleteImagePath = "/RstLocalPublish;component/Images/delete.png";
            this.ClearImagePath = "/RstLocalPublish;component/Images/clear.png";
            this._levelNames = CommonProvider.ArchitectureUpdater.GetLevelNames();
            this.Materials = CommonProvider.ArchitectureUpdater.GetMaterialNames();
            this.WallThicks = CommonProvider.ArchitectureUpdater.GetWallThicks();
            this.OpeningWidths = CommonProvider.ArchitectureUpdater.GetOpeningWidths();
            // The ObservableCollection constructor copies the provider's items into a new
            // collection. Adding or removing entries here leaves the provider's list unchanged,
            // but the rule objects themselves are shared.
            this.RuleDatas = new System.Collections.ObjectModel.ObservableCollection<GuoLiangChuangTaiRuleData>(CommonProvider.ArchitectureUpdater.GuoLiangChuangTaiRuleDatas);
            this.LayerNameList = CommonProvider.ArchitectureUpdater.QueryLayerNameList();
            this.BianHaoList = CommonProvider.ArchitectureUpdater.QueryBianHaoList();
            // Picks the first rule whose RuleName equals the current rule's name, so duplicate
            // names resolve to the earliest entry. First throws InvalidOperationException if no
            // rule matches, for example if the current rule's name is absent from the list.
            this.SelectedRule = this.RuleDatas.Where(d => d.RuleName == CommonProvider.ArchitectureUpdater.CurrentGuoLiangChuangTaiRuleData.RuleName).First();
            this.TitleName = AppConstants.GuoLiangChuangTaiTitle;
            // The group label is derived from the component type's group code, not from its title.
            this.GroupName = ComponentExtendUtility.GetGroupName(componentType.ComponentGroupCode());

        }


        private void InitCommand()
        {
            // Commands typed on Window receive the dialog as their parameter, so each one can set
            // DialogResult on the window that invoked it.
            this.LayoutGuoLiangCommand = new DelegateCommand<Window>(LayoutGuoLiangCommand_Execute);
            this.CancelCommand = new DelegateCommand<Window>(CancelCommand_Execute);
            this.AddLineCommand = new DelegateCommand(DoAddLineCommand);
            this.DeleteLineCommand = new DelegateCommand(DeleteLineCommand_Execute);
            this.ClearLineCommand = new DelegateCommand(ClearLineCommand_Execute);
            this.LevelWindowShowCommand = new DelegateCommand<Window>(LevelWindowShowCommand_Execute);
            this.LayoutByOpeningCommand = new DelegateCommand<Window>(LayoutByOpeningCommand_Execute);
            this.ManualSettingCommand = new DelegateCommand<Window>(ManualSettingCommand_Execute);
        }

        /// <summary>
        /// 手动设置方式时执行
        /// </summary>
        /// <param name="window"></param>
        private void ManualSettingCommand_Execute(Window window)
        {
            // Reuses the cancel path, so this dialog closes with DialogResult false, whereas
            // opening mode closes it with true.
            this.CancelCommand_Execute(window);
            this.LayoutMode = Models.LayoutMode.ManualSetting;
            // The BeginInputMessage is removed before the service starts, matching the same step
            // in opening mode.
            CommonProvider.RemoveInputMessage(new BeginInputMessage());
            CommonProvider.ModelingService.ManualSetting(AppConstants.GuoLiangChuangTaiTitle);
        }

        private void LayoutByOpeningCommand_Execute(Window window)
        {
            // The dialog closes with DialogResult true before the mode is stored and the service
            // is started, so picking on the model happens with no dialog in the way.
            window.DialogResult = true;
            this.CloseWindow();
            this.LayoutMode = Models.LayoutMode.LayoutByOpening;
            CommonProvider.RemoveInputMessage(new BeginInputMessage());
            CommonProvider.ModelingService.LayoutByOpening(AppConstants.GuoLiangChuangTaiTitle);


        }

        /// <summary>
        /// 根据开洞布置
        /// </summary>
        /// <param name="callback"></param>
        public void GetAutoLayoutInfos(Action<int, int, string> callback)
        {
            // Opening data is read only for wall-kind components of the active document.
            var readOpeningInfo = CommonProvider.ActiveDocument.ReadOpenInfo(BriraLin.RAC.Core.DataEntity.ComponentDataEntity.BriraLinComponentKind.Wall);
            var outerWall = CommonProvider.ActiveDocument.QueryOuterWalls();
            // Both the rule picked in the dialog and the provider's current rule are passed in;
            // they can be different objects if the user changed the selection.
            var layoutInfo = ComponentCreator.CreateGuoLiangChuangTaiAutoLayoutInfos(readOpeningInfo, outerWall, this.SelectedRule, CommonProvider.ArchitectureUpdater.CurrentGuoLiangChuangTaiRuleData, this.SelectedLevel);

            // The callback is forwarded untouched to the service. Storing the result raises
            // PropertyChanged for the layout list.
            this.GuoLiangChuangTaiLayoutInfos = CommonProvider.ModelingService.ExcuteAutoLayoutInFoService(layoutInfo, this.LayoutComponentType, callback);

        }

        /// <summary>
        /// 手动设置
        /// </summary>
        /// <param name="keyeses"></param>
        /// <param name="currentComponentType"></param>
        public IList<GuoLiangChuangTaiLayoutInfo> ManualLayoutExecute(IList<IElement> keyeses, ComponentType currentComponentType)
        {
            // Unlike GetAutoLayoutInfos, this uses the given elements instead of reading opening
            // info. It also returns the list rather than storing it, so the caller decides when to
            // assign it.
            var outerWalls = CommonProvider.ActiveDocument.QueryOuterWalls();
            var layoutInfo = ComponentCreator.CreateGuoLiangChuangTaiAutoLayoutInfos(keyeses, outerWalls, this.SelectedRule, CommonProvider.ArchitectureUpdater.CurrentGuoLiangChuangTaiRuleData, this.SelectedLevel);

            return CommonProvider.ModelingService.CreateLayoutInfoByAutoLayoutInfoRules(layoutInfo, currentComponentType);


        }


        #region property

        /// <summary>
        /// Assigned only in InitializeData, from a constant, so its value does not depend on the
        /// component type.
        /// </summary>
        public string TitleName
        {
            get { return _titleName; }
            private set
            {
                _titleName = value;
                this.RaisePropertyChanged(() => this.TitleName);
            }
        }

        private string _groupName;

        public string GroupName
        {
            get { return _groupName; }
            private set
            {
                _groupName = value;
                this.RaisePropertyChanged(() => this.GroupName);
            }
        }

        private bool _isCancelled;

        public bool IsCancelled
        {
            get { return _isCancelled; }
            set
            {
                _isCancelled = value;
                this.RaisePropertyChanged(() => this.IsCancelled);
            }
        }

        private ComponentType _layoutComponentType;

        /// <summary>
        /// The setter also raises a TitleName notification, so bindings to the title refresh
        /// whenever the type changes.
        /// </summary>
        public ComponentType LayoutComponentType
        {
            get { return _layoutComponentType; }
            private set
            {
                _layoutComponentType = value;
                this.RaisePropertyChanged(()=>this.LayoutComponentType);
                this.RaisePropertyChanged(() => this.TitleName);
            }
        }

       

        private LayoutMode _layoutMode;

        /// <summary>
        /// Written only by the two mode commands; LayoutGuoLiangCommand_Execute reads it to choose
        /// its branch. Any value other than the two handled members makes that task do nothing.
        /// </summary>
        public LayoutMode LayoutMode
        {
            get { return _layoutMode; }
            private set
            {
                _layoutMode = value;
                this.RaisePropertyChanged(() => this.LayoutMode);
            }
        }

        private List<GuoLiangChuangTaiLayoutInfo> _guoLiangChuangTaiLayoutInfos;

        /// <summary>
        /// The setter requires a List, so IList results must be cast before assignment, as the
        /// manual branch does.
        /// </summary>
        public List<GuoLiangChuangTaiLayoutInfo> GuoLiangChuangTaiLayoutInfos
        {
            get { return _guoLiangChuangTaiLayoutInfos; }
            private set
            {
                _guoLiangChuangTaiLayoutInfos = value;
                this.RaisePropertyChanged(() => this.GuoLiangChuangTaiLayoutInfos);
            }
        }



        #endregion



        private string _deleteImagePath;

        public string DeleteImagePath
        {
            get { return _deleteImagePath; }
            private set
            {
                _deleteImagePath = value;
                this.RaisePropertyChanged(() => this.DeleteImagePath);
            }
        }

        private string _addImagePath;

        public string AddImagePath
        {
            get { return _addImagePath; }
            private set
            {
                _addImagePath = value;
                this.RaisePropertyChanged(() => this.AddImagePath);
            }
        }

        private string _clearImagePath;

        public string ClearImagePath
        {
            get { return _clearImagePath; }
            private set
            {
                _clearImagePath = value;
                this.RaisePropertyChanged(() => this.ClearImagePath);
            }
        }

        private IList<string> _materials;
        public IList<string> Materials
        {
            get { return _materials; }
            private set
            {
                _materials = value;
                this.RaisePropertyChanged(() => this.Materials);
            }
        }

        private IList<double> _wallThicks;
        public IList<double> WallThicks
        {
            get { return _wallThicks; }
            private set
            {
                _wallThicks = value;
                this.RaisePropertyChanged(() => this.WallThicks);
            }
        }

        private IList<double> _openingWidths;
        public IList<double> OpeningWidths
        {
            get { return _openingWidths; }
            private set
            {
                _openingWidths = value;
                this.RaisePropertyChanged(() => this.OpeningWidths);
            }
        }

        private IList<string> _layerNameList;
        public IList<string> LayerNameList
        {
            get { return _layerNameList; }
            private set
            {
                _layerNameList = value;
                this.RaisePropertyChanged(() => this.LayerNameList);
            }
        }

        private IList<string> _bianHaoList;
        public IList<string> BianHaoList
        {
            get { return _bianHaoList; }
            private set
            {
                _bianHaoList = value;
                this.RaisePropertyChanged(() => this.BianHaoList);
            }
        }


        private System.Collections.ObjectModel.ObservableCollection<GuoLiangChuangTaiRuleData> _ruleDatas;
        public System.Collections.ObjectModel.ObservableCollection<GuoLiangChuangTaiRuleData> RuleDatas
        {
            get { return _ruleDatas; }
            set
            {
                _ruleDatas = value;
                this.RaisePropertyChanged(() => this.RuleDatas);

            }
        }

        /// <summary>
        /// Read by both layout builds as the user's chosen rule; it is not copied, so later edits
        /// to the object are seen.
        /// </summary>
        private GuoLiangChuangTaiRuleData selectedRule;
        public GuoLiangChuangTaiRuleData SelectedRule
        {
            get { return selectedRule; }
            set
            {
                selectedRule = value;

                this.RaisePropertyChanged(() => this.SelectedRule);
            }
        }


        /// <summary>
        /// Null blocks DoAddLineCommand with a message. The same value is passed as the level to
        /// both layout builds.
        /// </summary>
        private string _SelectedLevel;
        public string SelectedLevel
        {
            get { return _SelectedLevel; }
            set
            {
                _SelectedLevel = value;
                this.RaisePropertyChanged(() => this.SelectedLevel);
            }
        }
        #region command

        public DelegateCommand<Window> LayoutGuoLiangCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }
        public ICommand AddLineCommand { get; private set; }
        public ICommand DeleteLineCommand { get; private set; }
        public ICommand ClearLineCommand { get; private set; }
        public DelegateCommand<Window> LevelWindowShowCommand { get; private set; }
        public DelegateCommand<Window> LayoutByOpeningCommand { get; private set; }
        public DelegateCommand<Window> ManualSettingCommand { get; private set; }

        private void LevelWindowShowCommand_Execute(Window window)
        {

        }

        /// <summary>
        /// 执行布置过梁
        /// </summary>
        /// <param name="window"></param>
        private void LayoutGuoLiangCommand_Execute(Window window)
        {
            // The work runs on a thread-pool task so the UI thread is not held while layout infos
            // are computed. Only TaskCanceledException is caught, and it ends the task quietly.
            Task task = new Task(() =>
            {
                try
                {
                    switch (this.LayoutMode)
                    {
                        case LayoutMode.LayoutByOpening:
                            {
                                // CommonProvider.LayoutResultShow becomes the callback that the
                                // auto-layout service receives.
                                this.GetAutoLayoutInfos(CommonProvider.LayoutResultShow);
                                break;
                            }
                        case LayoutMode.ManualSetting:
                            {
                                // With a null or empty selection, the manual branch exits without
                                // building anything or showing a message.
                                if (this.CommonProvider.ActiveDocument.SelectedElements != null && this.CommonProvider.ActiveDocument.SelectedElements.Count > 0)
                                {
                                    // The progressor is disposed when the using block ends.
                                    using (var progress = this.CommonProvider.ProgressHelper.CreateProgressor("正在布置..."))
                                    {

                                        // The layout infos are computed before the transaction, so
                                        // only the model changes run inside it.
                                        IList<GuoLiangChuangTaiLayoutInfo> refreshLayout = ManualLayoutExecute(this.CommonProvider.ActiveDocument.SelectedElements, this.LayoutComponentType);
                                        CommonProvider.ActiveDocument.AsyncTransaction.Start("窗台分窗", () =>
                                        {
                                            // The cast succeeds only if the service returned a
                                            // List at runtime; any other IList implementation
                                            // throws InvalidCastException here.
                                            GuoLiangChuangTaiLayoutInfos = (List<GuoLiangChuangTaiLayoutInfo>)refreshLayout;
                                            // Order matters: the stored list is inserted, then
                                            // saved, then its BlockIds are highlighted, and
                                            // finally the child window with the title is activated
                                            // again.
                                            this.CommonProvider.ModelingService.InsertModelGuoLiangChuangTaiFromLayoutInfoSuccessOnRMenu(CommonProvider, GuoLiangChuangTaiLayoutInfos, this.LayoutComponentType);
                                            this.CommonProvider.ModelingService.SaveGuoLiang(GuoLiangChuangTaiLayoutInfos);
                                            this.CommonProvider.SceneInteractor.ElementHighlight(GuoLiangChuangTaiLayoutInfos.Select(e => e.BlockId));

                                            CommonProvider.WpfWindowHelper.ActivateChild(AppConstants.GuoLiangChuangTaiTitle);
                                        }, 1);
                                    }
                                }
                                break;
                            }
                    }
                }
                catch (TaskCanceledException) { }

            });
            // Start schedules the task and returns at once, so the command finishes before the
            // layout does.
            task.Start();


        }

        /// <summary>
        /// 取消布置过梁
        /// </summary>
        /// <param name="window"></param>
        private void CancelCommand_Execute(Window window)
        {
            // DialogResult is set before CloseWindow so the caller that showed the dialog sees
            // false.
            window.DialogResult = false;

            this.CloseWindow();
        }

        /// <summary>
        /// 增加平面图层次线
        /// </summary>
        public void DoAddLineCommand()
        {
            // All three line commands silently return when the active view is not a plan, before
            // any other check.
            if (!CommonProvider.ModelingService.CheckActiveViewIsPlan())
                return;
            ExecuteResult result = ExecuteResult.Failed;
            // Asks for a level instead of drawing, because lines are drawn on the selected level.
            if (this.SelectedLevel == null)
            {
                MessageBox.Show("请选择楼层标高！");
                return;
            }

            // A CancelCommandException from drawing ends the command with no message; other
            // exceptions are not caught here.
            try
            {
                result = CommonProvider.ModelingService.DrawAnnontationLine(this.SelectedLevel);
                // A confirmation appears only on Success; any other result ends silently.
                if (result == ExecuteResult.Success)
                    MessageBox.Show("绘制线成功,线条属于所在的层");
            }
            catch (CancelCommandException)
            {
                return;
            }

        }

        /// <summary>
        /// 删除平面图层次线
        /// </summary>
        private void DeleteLineCommand_Execute()
        {
            if (!CommonProvider.ModelingService.CheckActiveViewIsPlan())
                return;
            // Deletes only the selected lines, whereas ClearLineCommand_Execute removes all of
            // them.
            var result = CommonProvider.ModelingService.DeleteAnnotationLine();
            if (result == ExecuteResult.Success)
                MessageBox.Show("所选线删除成功！");
        }

        /// <summary>
        /// 清空平面图中平面图层次线
        /// </summary>
        private void ClearLineCommand_Execute()
        {
            if (!CommonProvider.ModelingService.CheckActiveViewIsPlan())
                return;
            // Removes every annotation line through the service; the message appears only on
            // Success.
            var result = CommonProvider.ModelingService.DeleteAllAnnontationLine();
            if (result == ExecuteResult.Success)
                MessageBox.Show("删除线条成功！");
        }

        #endregion

    }
}
