/*
 * A shared, MEF-exported view model runs a three-step wizard over the calculation mode, component
 * naming and project keyword pages, and also holds the structure and layer setting pages.
 * OnImportsSatisfied builds the commands and then calls InitData, which loads each page and calls
 * RegisterRadioButton to create the step buttons and select the first one. Each change of
 * CurrentRadioButton resets CanLast, CanNext and the confirm flag, so navigation state follows the
 * selected step. ConfirmCommand leads to OnConfirm, which may upload conversion entries, writes
 * every page back to the project, closes the window and resets the calculation page.
 * RefreshDeConversion builds or updates conversion entries from the family instances in the active
 * view, with GetQuantityMapping formatting each entry's quantity text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Windows;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.Common.Structures;
using BriraLin.RAC.Core.Implementations;
using BriraLin.RAC.Core.Utilities;
using BriraLin.RAC.Plugin;
using BriraLin.RAC.Plugin.Extend.Model;
using BriraLin.RAC.UserInterfaces.Extensions;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.MappingRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using IRvtFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel
{
    /// <summary>
    /// 作为向导的整个VIEW的VM
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MainWindowViewModel : NotificationObject, IPartImportsSatisfiedNotification
    {
        //向导区域
        private readonly Microsoft.Practices.Prism.Regions.IRegionManager m_regionManager;
        /// <summary>
        /// CanNext and CanLast are bound through SetProperty, so the view sees their changes.
        /// </summary>
        private bool m_canNext;
        private bool m_canLast;
        /// <summary>
        /// m_canConfirm is a plain field read by ConfirmCommand's can-execute predicate, so any
        /// change must be followed by ConfirmCommand.RaiseCanExecuteChanged before the view notices
        /// it.
        /// </summary>
        private bool m_canConfirm;
        public string TitleName { get { return "测算向导"; } }
        private DelegateCommand m_nextCommand;

        //进入下一步 上一步状态
        public bool CanNext { get { return m_canNext; } set { SetProperty(ref m_canNext, value); } }
        public bool CanLast { get { return m_canLast; } set { SetProperty(ref m_canLast, value); } }
        /// <summary>
        /// The command setters raise no change notification, and each command property returns null
        /// until OnImportsSatisfied assigns it.
        /// </summary>
        public DelegateCommand NextCommand { get { return m_nextCommand; } set { m_nextCommand = value; } }

        private DelegateCommand m_lastCommand;
        public DelegateCommand LastCommand { get { return m_lastCommand; } set { m_lastCommand = value; } }

        /// <summary>
        /// Confirm and Cancel receive the window as their parameter so the view model can close it
        /// without holding a reference.
        /// </summary>
        private DelegateCommand<Window> m_confirmCommand;
        public DelegateCommand<Window> ConfirmCommand { get { return m_confirmCommand; } set { m_confirmCommand = value; } }

        private DelegateCommand<Window> m_cancelCommand;

        public DelegateCommand<Window> CancelCommand { get { return m_cancelCommand; } set { m_cancelCommand = value; } }

        private DelegateCommand m_listChangedCommand;
        /// <summary>
        /// The view calls this when its list changes, so Update can recompute the navigation flags
        /// from the calculation page's state.
        /// </summary>
        public DelegateCommand ListViewChangedCommand { get { return m_listChangedCommand; } set { m_listChangedCommand = value; } }

        /// <summary>
        /// MEF sets these imports after the importing constructor has run, so nothing here can use
        /// them before OnImportsSatisfied.
        /// </summary>
        [Import]
        public CalculateModeViewModel CalculatorModeViewModel { get; set; }

        [Import]
        public StructInfoMainControlViewModel StructInfoMainControlViewModel { get; set; }

        [Import]
        public ComponentMappingRuleViewModel ComponentMappingRuleViewModel { get; set; }

        [Import]
        public ProjectFeatureViewModel ProjectFeatureViewModel { get; set; }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public LayerSettingViewModel LayerSettingViewModel { get; set; }

        [Import]
        public ICreationApplication CreationApplication { get; set; }

        [ImportingConstructor]
        public MainWindowViewModel(Microsoft.Practices.Prism.Regions.IRegionManager regionManager)
        {
            // This constructor only stores the region manager; the pages arrive later through the
            // imports.
            m_regionManager = regionManager;
        }

        /// <summary>
        /// The window's own view model: its pages come from the add-in's container (none in design mode).
        /// </summary>
        public MainWindowViewModel(bool isInDesignMode)
        {
            // In design mode every page stays null and OnImportsSatisfied is not called, so the
            // commands, buttons and flags keep their defaults.
            if (!isInDesignMode)
            {
                // Each page is pulled from the shared container by hand. OnImportsSatisfied is
                // then called directly, because MEF sends that notification only to instances it
                // composes itself.
                var container = MefContainer.Container;
                CalculatorModeViewModel = container.GetExportedValue<CalculateModeViewModel>();
                StructInfoMainControlViewModel = container.GetExportedValue<StructInfoMainControlViewModel>();
                ComponentMappingRuleViewModel = container.GetExportedValue<ComponentMappingRuleViewModel>();
                ProjectFeatureViewModel = container.GetExportedValue<ProjectFeatureViewModel>();
                RevitModelManager = container.GetExportedValue<IRevitModelManager>();
                LayerSettingViewModel = container.GetExportedValue<LayerSettingViewModel>();
                CreationApplication = container.GetExportedValue<ICreationApplication>();
                OnImportsSatisfied();
            }
        }

        /// <summary>
        /// Whether the wizard is completed (closing the window reports it not completed).
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// The view model of the page shown.
        /// </summary>
        private object m_currentShowView;
        /// <summary>
        /// Changes go through SetProperty, so a view bound to this property sees each new value.
        /// </summary>
        public object CurrentShowView { get { return m_currentShowView; } set { SetProperty(ref m_currentShowView, value); } }

        /// <summary>
        /// The pages are imported only after construction, so the wizard starts when they are set.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // These starting flags are short-lived: InitData ends up selecting the first step,
            // whose setter branch turns CanLast off.
            CanNext = true;
            CanLast = true;
            m_canConfirm = false;
            ComponentMappingRuleViewModel.IsFirstIn = true;

            ListViewChangedCommand = new DelegateCommand(() =>
            {
                Update();
            });

            // Next wraps around: at the third step it returns to the first. This relies on each
            // button's IndexPos equalling its position in RadioButtons, so from IndexPos 1 it
            // selects RadioButtons[2]. The command has no can-execute predicate and does not check
            // CanNext.
            NextCommand = new DelegateCommand(() =>
            {
                if (CurrentRadioButton != RadioButtons[2])
                {
                    CurrentRadioButton = RadioButtons[CurrentRadioButton.IndexPos + 1];
                }
                else
                {
                    CurrentRadioButton = RadioButtons[0];
                }
            });

            // Last wraps the other way: from the first step it jumps to RadioButtons[2], and
            // otherwise it selects the entry at IndexPos minus one.
            LastCommand = new DelegateCommand(() =>
            {
                if (CurrentRadioButton != RadioButtons[0])
                {
                    CurrentRadioButton = RadioButtons[CurrentRadioButton.IndexPos - 1];
                }
                else
                {
                    CurrentRadioButton = RadioButtons[2];
                }
            });

            // The predicate returns m_canConfirm, which the CurrentRadioButton setter sets to true
            // for the third step and false for the others.
            ConfirmCommand = new DelegateCommand<Window>((p) =>
            {
                OnConfirm(p);
            }, (p) => { return m_canConfirm; });

            CancelCommand = new DelegateCommand<Window>((p) =>
            {
                OnCancel(p);
            });
            // This replaces whatever handler the shared model manager held with one that does
            // nothing.
            this.RevitModelManager.SelectionChanged = () =>
            {
            };

            // The pages' data after the commands: the first step's state raises ConfirmCommand's change.
            InitData();
        }

        #region RadioButtons

        /// <summary>
        /// 绑定的RadioButton
        /// </summary>
        public IList<RadioButtonViewModel> RadioButtons { get; private set; }
        /// <summary>
        /// Each call builds new button view models and replaces RadioButtons. Any exception is
        /// shown in a message box rather than thrown, which can leave RadioButtons null or stale
        /// and CurrentRadioButton unset.
        /// </summary>
        public void RegisterRadioButton()
        {
            try
            {
                // Each page's button shows that page (by the captions the buttons know): the calculation mode as
                // the project setting, the mapping rule as the component naming, the features as the project's keys.
                var pages = new ShowActiveView { ProjectSetting = CalculatorModeViewModel, NoteViewModel = ComponentMappingRuleViewModel, XMModel = ProjectFeatureViewModel, StructInfoViewModel = StructInfoMainControlViewModel };
                // Only these three pages get buttons, numbered 0, 1 and 2 in the same order as the
                // list, which Next, Last and the setter depend on. The structure page travels in
                // pages but has no button of its own.
                CalculatorModeViewModel.RadioButtonViewModel = new RadioButtonViewModel(this) { IndexPos = 0, ButtonName = "项目设置", showActiveView = pages, IsEnable = true, IsSelected = true };
                ComponentMappingRuleViewModel.RadioButtonViewModel = new RadioButtonViewModel(this) { IndexPos = 1, ButtonName = "构件命名", showActiveView = pages, IsEnable = true };
                ProjectFeatureViewModel.RadioButtonViewModel = new RadioButtonViewModel(this) { IndexPos = 2, ButtonName = "项目关键字", showActiveView = pages, IsEnable = true };
                RadioButtons = new List<RadioButtonViewModel>
                {
                    CalculatorModeViewModel.RadioButtonViewModel,
                    ComponentMappingRuleViewModel.RadioButtonViewModel,
                    ProjectFeatureViewModel.RadioButtonViewModel
                };


                // Assigning the first button runs the setter's IndexPos 0 branch: Last is
                // disabled, Next is enabled and confirm is turned off.
                CurrentRadioButton = CalculatorModeViewModel.RadioButtonViewModel;
                CurrentRadioButton.CheckedCommandExecute();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        private RadioButtonViewModel m_currentRadioButton;


        /// <summary>
        /// The value must not be null, because the setter reads value.IndexPos after storing it. An
        /// IndexPos outside 0 to 2 is stored but leaves all three flags unchanged.
        /// </summary>
        public RadioButtonViewModel CurrentRadioButton
        {
            get
            {
                return m_currentRadioButton;
            }
            set
            {
                SetProperty(ref m_currentRadioButton, value);
                //刷新按钮
                if (value.IndexPos == 0)
                {
                    CanLast = false;
                    CanNext = true;
                    m_canConfirm = false;
                    // ConfirmCommand must already exist when this runs, so the setter cannot be
                    // used before OnImportsSatisfied has created the commands.
                    ConfirmCommand.RaiseCanExecuteChanged();
                }
                else if (value.IndexPos == 1)
                {
                    CanLast = true;
                    CanNext = true;
                    m_canConfirm = false;
                    ConfirmCommand.RaiseCanExecuteChanged();
                }
                else if (value.IndexPos == 2)
                {
                    CanLast = true;
                    CanNext = false;
                    m_canConfirm = true;
                    ConfirmCommand.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion



        #region 响应事件
        /// <summary>
        /// 根据计算模式刷新上一步、下一步状态
        /// </summary>
        private void Update()
        {
            // A special global type (anything other than None or TempData) with SelectedNode set
            // but empty disables both directions until a node is chosen. If SelectedNode is null
            // under a special type, none of the branches match and the flags stay as they were.
            if ((CalculatorModeViewModel.GlobalType.SpeType != Core.Enums.GlobalSpeType.None && CalculatorModeViewModel.GlobalType.SpeType != Core.Enums.GlobalSpeType.TempData) &&
                (CalculatorModeViewModel.SelectedNode != null && !CalculatorModeViewModel.SelectedNode.Any()))
            {
                CanNext = false;
                CanLast = false;
            }
            else if ((CalculatorModeViewModel.GlobalType.SpeType != Core.Enums.GlobalSpeType.None && CalculatorModeViewModel.GlobalType.SpeType != Core.Enums.GlobalSpeType.TempData) &&
                (CalculatorModeViewModel.SelectedNode != null && CalculatorModeViewModel.SelectedNode.Any()))
            {
                // A special type with at least one selected node enables both directions,
                // whichever step is shown.
                CanNext = true;
                CanLast = true;
            }
            else if ((CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.None || CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.TempData)
                && CurrentRadioButton.IndexPos == 0)
            {
                // Under None or TempData the flags follow the step: the first step can only go
                // forward, the middle step both ways, and the last step only back.
                CanNext = true;
                CanLast = false;
            }
            else if ((CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.None || CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.TempData)
                && CurrentRadioButton.IndexPos == 1)
            {
                CanNext = true;
                CanLast = true;
            }
            else if ((CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.None || CalculatorModeViewModel.GlobalType.SpeType == Core.Enums.GlobalSpeType.TempData)
                && CurrentRadioButton.IndexPos == 2)
            {
                CanNext = false;
                CanLast = true;
            }
        }
        #endregion

        #region 刷新转化规则
        /// <summary>
        /// 刷新转化规则
        /// </summary>
        private void RefreshDeConversion<T>(ComponentType typeId, IEnumerable<T> methodItems)
                     where T : MethodItemBase
        {
            // Every exception in this method is swallowed, so entries changed before a failure
            // stay changed and no error reaches the caller.
            try
            {
                //0.刷新构件工程量转化规则
                List<MRevitViewComponent> viewModelComponents = new List<MRevitViewComponent>();

                // Only family instances in the active view are collected. An instance whose
                // component cannot be built is skipped silently by the empty catch.
                var nowView = this.RevitModelManager.Document.ActiveView;
                var viewComponents = nowView.GetAllElements();
                foreach (var ins in viewComponents)
                {
                    if (ins is IRvtFamilyInstance)
                    {
                        var ee = ins;
                        var e = ((IRvtFamilyInstance)ins).Symbol.Family.Name;

                        try
                        {
                            viewModelComponents.Add(new MRevitViewComponent(ins.Id.ToString(), e, nowView.Id, ee,
                                ((IRvtFamilyInstance)ins).Symbol.Category.Id));
                        }
                        catch
                        {
                        }
                    }

                }


                // Components are grouped by their ComponentTypeId, and each group keeps its
                // distinct component names, so a name appearing on several instances is handled
                // once per type.
                var comTypeWithComponents = from component in viewModelComponents
                                            group component by component.ComponentTypeId
                    into types
                                            select new
                                            {
                                                TypeId = types.Key,
                                                DistinctComponents = types.Select(p => p.ComponentName).Distinct()
                                            };
                var distinctComponents = comTypeWithComponents.ToDictionary(p => p.TypeId, p => p.DistinctComponents);

                // The enum description of typeId is split on semicolons, and each entry becomes a
                // ComponentType key through GetInt. A description such as "a;b" gives two keys,
                // and any key with no components in the view adds nothing.
                var types1 = typeId.GetEnumDescription().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                var components = from t in types1
                                 where distinctComponents.ContainsKey(t.GetInt<int, ComponentType>())
                                 from p in distinctComponents[t.GetInt<int, ComponentType>()]
                                 select p;

                // The relations for all method codes are fetched once and then reused for every
                // component.
                var methodKeys = methodItems.Select(p => p.NumberText).ToList();
                var methodRelations = CalculatorModeViewModel.GetMethodRelation(methodKeys);


                foreach (var com in components)
                {
                    var quantities = new List<QuantitiesCombinationItem>();
                    foreach (var item in methodItems)
                    {
                        // Only the first relation with a matching code counts, and method items
                        // without a relation add no quantities.
                        var relation = methodRelations.FirstOrDefault(p => p.MethodCode == item.NumberText);
                        if (relation != null)
                        {
                            quantities.AddRange(QuantitiesCombinationItem.ParseQuantitiesCombination(relation.Value));
                        }

                    }
                    //工作内容中不包含此构件分类的工程量
                    if (!quantities.Any())
                    {
                        continue;
                    }

                    // pos counts the quantities from 1 and is stored as QuantitiesCombinationIndex
                    // on new entries, so the third quantity of a component gets index 3.
                    int pos = 0;
                    var hiaac = Properties.Resource.HiAAClass;
                    foreach (var qua in quantities)
                    {
                        pos++;
                        // An existing entry is found by component name and work code together, and
                        // an entry that matches both is left unchanged.
                        var target = CalculatorModeViewModel.ComponentConversionList.FirstOrDefault(
                                        p => p.ComponentName == com && p.MethodCode == qua.WorkCode);

                        //1.判断是否已经存在
                        if (target != null)
                        {
                            if (target.MethodCode == qua.WorkCode)
                            {
                                continue;
                            }

                            if (target.MethodCode != qua.WorkCode)
                            {
                                target.MethodCode = qua.WorkCode;
                                target.BackUp = GetQuantityMapping(CalculatorModeViewModel.Caches, qua.ID, typeId);
                                target.ConversionRule = "";
                                target.QuantityType = true;
                                target.QuantityMapping = GetQuantityMapping(hiaac, qua.ID, typeId);
                                continue;
                            }
                        }
                        else
                        {
                            // A new entry is inserted at the front of the list with ChangeMark
                            // set, which is the mark OnConfirm uses to choose the entries it
                            // uploads.
                            var conversionItem = new DeConversionInformation();

                            // Models takes the identifier string of the current Revit model, and
                            // the tree catalog and project item keys come from the calculation
                            // page's DetailData.
                            conversionItem.Models = this.RevitModelManager.CurrentRevitModelInfo.IDString;

                            conversionItem.ComponentName = com;
                            conversionItem.QuantityType = true;
                            conversionItem.QuantityMapping = GetQuantityMapping(hiaac, qua.ID, typeId);
                            conversionItem.BackUp = GetQuantityMapping(CalculatorModeViewModel.Caches, qua.ID, typeId);
                            conversionItem.MethodCode = qua.WorkCode;
                            conversionItem.MethodTreeCatalogKey = CalculatorModeViewModel.DetailData.Node_ID;
                            conversionItem.ProjectItemKey = CalculatorModeViewModel.DetailData.ID;
                            conversionItem.QuantitiesCombinationIndex = pos;
                            conversionItem.ChangeMark = true;
                            CalculatorModeViewModel.ComponentConversionList.Insert(0, conversionItem);
                            // The name and unit are filled in after the insert; the list holds the
                            // same object, so it sees them. They stay unset when there is no
                            // current relation.
                            if (CalculatorModeViewModel.CurrentRelation != null)
                            {
                                conversionItem.MethodName = CalculatorModeViewModel.CurrentRelation.WorkName;
                                conversionItem.MethodUnit = CalculatorModeViewModel.CurrentRelation.WorkUnit;
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Returns the first item whose Id equals quantityId as "attr:value", using SupAttr[2] for
        /// Space and SupAttr[0] for every other type. An item with SupAttr "A" and Value "B" gives
        /// "A:B". With no match the result is "3:" for Space and "0:" otherwise, with nothing after
        /// the colon.
        /// </summary>
        private string GetQuantityMapping(List<StringWithId> items, string quantityId, ComponentType typeId)
        {
            //通过id筛选符合的工程量对象
            foreach (var item in items)
            {
                if (item.Id == quantityId)
                {
                    if (typeId == ComponentType.Space)
                        return item.SupAttr[2] + ":" + item.Value;
                    return item.SupAttr[0] + ":" + item.Value;

                }
            }
            if (typeId == ComponentType.Space)
                return "3:";
            return "0:";
        }
        #endregion

        /// <summary>
        /// 完成反写操作
        /// </summary>
        /// <param name="window"></param>
        private void OnConfirm(Window window)
        {
            try
            {
                // The upload runs only when there is no current cache object. Every entry is
                // marked Changed first, but only entries with ChangeMark set are sent.
                if (BriraLin.RAC.Core.Implementations.ClientImplement.Instance.Caching.CachingImplement.Instance.
                    CurrentCacheObject == null)
                {
                    var conversionRuleManager =
                        new ConversionRuleManager(ClientImplement.Instance.PluginManager.ConversionRulePluginProxy,
                            GlobalParameters.Instance.DbConnectionSettings,
                            ClientImplement.Instance.User,
                            () =>
                            {
                            }, () => { });

                    conversionRuleManager.HasSendConversionRule = false;
                    this.CalculatorModeViewModel.ComponentConversionList.ForEach(p => p.FormState = FormState.Changed);
                    conversionRuleManager.UploadComponentConversion(
                        this.CalculatorModeViewModel.ComponentConversionList.Where(p => p.ChangeMark),
                        GlobalParameters.Instance.CurrentUser, null);
                }
                // The pages' settings are written into the current project.
                CalculatorModeViewModel.UpdataToProject();
                ComponentMappingRuleViewModel.SaveData();
                ProjectFeatureViewModel.UpdateToProject();
                LayerSettingViewModel.UpdateToProject();
                StructInfoMainControlViewModel.SaveData();

                if (window != null) window.Close();
            }
            catch (Exception)
            {
            }
            // The calculation page is reset whether the saves succeeded or failed.
            CalculatorModeViewModel.Reset();
        }

        /// <summary>
        /// Cancel saves nothing and does not reset the calculation page; it only closes the window
        /// when one is passed.
        /// </summary>
        private void OnCancel(Window window)
        {
            if (window != null)
            {
                window.Close();
            }
        }

        #region 初始化数据
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // The shared calculation page loads only on the first InitData call. Its flag is
            // cleared before loading, so later calls skip this step even if the load throws.
            if (CalculatorModeViewModel.isFirstIn == true)
            {
                CalculatorModeViewModel.isFirstIn = false;
                CalculatorModeViewModel.InitData(CalculatorModeViewModel.IsDeMode);
            }
            // The mapping rule, feature and structure pages read the current project's rows.
            ComponentMappingRuleViewModel.InitData();
            ProjectFeatureViewModel.InitData();
            StructInfoMainControlViewModel.InitData();
            // The buttons are built after the pages have loaded, and the first step is selected
            // again on every call.
            RegisterRadioButton();
            LayerSettingViewModel.InitData();
            // The layer setting page is reset to the None type with its button disabled each time
            // the wizard is initialised.
            LayerSettingViewModel.SpeType = Core.Enums.GlobalSpeType.None;
            LayerSettingViewModel.ButtonIsEnable = false;
        }
        #endregion
    }
}
