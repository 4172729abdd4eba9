/*
 * Backs the dialog that saves the method being edited, either as a new method tied to a
 * calculation template or, when recalculating quota, by only renaming the component. The opener
 * calls Initialize with its IMethodHandler, which stores the handler, sets the judge-condition
 * flags and collects the templates of the current Revit model's data rules into the handler's
 * standard template provider. The opener must also set MethodViewModel and MethodTemplates before
 * SaveCommand runs, because SaveCommandExecute reads both without a null check. SaveCommandExecute
 * checks the input, writes the dialog fields onto the MethodInfo and passes it to the handler's
 * SaveAsNewMethod. Accept and Exit set DialogResult to true or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

using System.Linq;
using System.Windows;
using BriraLin.RAC.Common;
using BriraLin.RAC.Common.Helpers;

using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.Properties;


using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail;

using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation
{
    /// <summary>
    /// 保存做法
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MethodSaveViewModel : NotificationObject
    {

        #region Properties

        #region Imports

        /// <summary>
        /// Filled by MEF; Initialize and SaveCommandExecute both read CurrentModel from it, so it
        /// must be composed before either runs.
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Filled by MEF; Initialize uses it to find the calculation data and templates that match
        /// the model's data rules file path.
        /// </summary>
        [Import]
        public ICalDbDataManager CalDbDataManager { get; set; }

        #endregion



        /// <summary>
        /// 是否可见
        /// </summary>
        public bool ShowJudgeCondition
        {
            get
            {
                return showJudgeCondition;
            }

            set
            {
                // Like the other notifying setters here, it raises PropertyChanged only when the
                // value actually changes, so assigning the same value again sends no notification.
                if (showJudgeCondition != value)
                {
                    showJudgeCondition = value;
                    this.RaisePropertyChanged("ShowJudgeCondition");
                }
            }
        }
        /// <summary>
        /// 是否可见
        /// </summary>
        public Visibility JudgeConditionVisibility
        {
            get
            {
                return judgeConditionVisibility;
            }

            set
            {
                if (judgeConditionVisibility != value)
                {
                    judgeConditionVisibility = value;
                    this.RaisePropertyChanged("JudgeConditionVisibility");
                }
            }
        }

        /// <summary>
        /// The handler passed to Initialize; SaveCommandExecute reads its SaveType, providers,
        /// ItemDetailViewModel and SelectedMethodInfo, so Initialize has to run before a save.
        /// </summary>
        private IMethodHandler _methodsViewModelsImp;

        private bool showJudgeCondition;
        /// <summary>
        /// The candidate templates; SaveCommandExecute picks the one whose UniqueId equals
        /// SelectedIndex, so this list must not be null when saving.
        /// </summary>
        private IList<MethodTemplateBase> methodTemplates;
        private Visibility judgeConditionVisibility;

        private IRevitModelManager _revitModelRepository;
        private ICalDbDataManager _codeSettingRepository;
        private bool isCaled;

        /// <summary>
        /// 模板列表
        /// </summary>
        public IList<MethodTemplateBase> MethodTemplates
        {
            get
            {
                return methodTemplates;
            }

            set
            {
                if (methodTemplates != value)
                {
                    methodTemplates = value;
                    this.RaisePropertyChanged("MethodTemplates");
                }
            }
        }

        /// <summary>
        /// Holds a template UniqueId rather than a list position: SaveCommandExecute matches it
        /// against MethodTemplateBase.UniqueId, and if no template has that id the lookup yields
        /// null.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// 选中的模板
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }

            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    this.RaisePropertyChanged("SelectedIndex");
                }
            }
        }

        private string componentName;

        /// <summary>
        /// 构件名称
        /// </summary>
        public string ComponentName
        {
            get
            {
                return componentName;
            }

            set
            {
                if (componentName != value)
                {
                    componentName = value;
                    this.RaisePropertyChanged("ComponentName");
                }
            }
        }

        private string createdDate;

        /// <summary>
        /// 保存日期
        /// </summary>
        public string CreatedDate
        {
            get
            {
                return createdDate;
            }

            set
            {
                if (createdDate != value)
                {
                    createdDate = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }

        private string methodName;

        /// <summary>
        /// 做法名称
        /// </summary>
        public string MethodName
        {
            get
            {
                return methodName;
            }

            set
            {
                if (methodName != value)
                {
                    methodName = value;
                    this.RaisePropertyChanged("MethodName");
                }
            }
        }

        private string methodDescription;

        /// <summary>
        /// 做法描述
        /// </summary>
        public string MethodDescription
        {
            get
            {
                return methodDescription;
            }

            set
            {
                if (methodDescription != value)
                {
                    methodDescription = value;
                    this.RaisePropertyChanged("MethodDescription");
                }
            }
        }
        private string autoJudgeCondition;

        /// <summary>
        /// 自动判断条件
        /// </summary>
        public string AutoJudgeCondition
        {
            get
            {
                return autoJudgeCondition;
            }

            set
            {
                if (autoJudgeCondition != value)
                {
                    autoJudgeCondition = value;
                    this.RaisePropertyChanged("AutoJudgeCondition");
                }
            }
        }
        /// <summary>
        /// 做法视图模型: the method shown, handed in by the window's opener before a save.
        /// </summary>
        public IMethod MethodViewModel
        {
            get { return methodViewModel; }
            set { methodViewModel = value; }
        }




        /// <summary>
        /// 模板工具
        /// </summary>
        public IMethodTemplateProvider MethodTemplateProvider
        {
            // Read-only; it is null until Initialize reaches one of the branches that takes the
            // handler's StandernTemplateProvider, so it stays null when there is no current model,
            // no rule definition or no matching calculation data.
            get { return methodTemplateProvider; }
        }



        private IMethod methodViewModel;
        private IMethodTemplateProvider methodTemplateProvider;
        private bool? dialogResult;

        /// <summary>
        /// 对话框结果
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }

            set
            {
                // Both Accept and Exit go through here, so an Exit on a dialog whose result is
                // already false sends no further change notification.
                if (dialogResult != value)
                {
                    dialogResult = value;
                    this.RaisePropertyChanged("DialogResult");
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 做法保存窗口初始化
        /// </summary>
        /// <param name="methodsViewModelsImp">被调用窗口</param>
        public void Initialize(IMethodHandler methodsViewModelsImp)
        {
            _methodsViewModelsImp = methodsViewModelsImp;
            // The judge condition is offered only when the handler is saving as a new method;
            // every other SaveType leaves it false.
            this.ShowJudgeCondition = _methodsViewModelsImp.SaveType == SaveType.SaveAsNew;
            // The visibility is set to Visible on every call, whatever the save type.
            JudgeConditionVisibility = Visibility.Visible;
            // Without a current model, or below without a rule definition, Initialize returns
            // early and no templates are gathered.
            IRevitModel revitModel = RevitModelManager.CurrentModel;
            if (revitModel == null)
            {
                return;
            }

            RuleDefinition ruleDefinitionId = revitModel.RuleDefinition;
            if (ruleDefinitionId == null)
            {
                return;
            }

            // The data rules file path picks which branch gathers the templates: the first branch
            // runs when it is null or empty, the second when it holds a path.
            string code = ruleDefinitionId.DataRulesFilePath;
            if (string.IsNullOrEmpty(code))
            {

                // Looks up the calculation data by the same path value that the branch condition
                // tested.
                CalDbData c = CalDbDataManager.GetCalDbDataByDataFile(code);

                // revitModel cannot be null here because of the early return above, so the filter
                // always compares against the model's classification code.
                List<Template> oss = c.Templates.Where(x => x.ClassificationCode == (revitModel != null ? revitModel.ClassificationCode : null)).ToList();



                // From here on methodTemplateProvider refers to the provider the handler exposes
                // as StandernTemplateProvider, and the templates built below are appended to its
                // ModelMethodTemplateProvider list.
                methodTemplateProvider = _methodsViewModelsImp.StandernTemplateProvider;

                if (oss.Count > 0)
                {

                    foreach (Template template in oss)
                    {


                        // Each matching Template yields one entry: the built template, or a
                        // placeholder when the build returns null, so the list grows by exactly
                        // the number of matching templates.
                        IMethodTemplateFromRevitModel t = _methodsViewModelsImp.StandernTemplateProvider.CreateMethodTemplateFromRevitModel(template);

                        if (t != null)
                        {

                            methodTemplateProvider.ModelMethodTemplateProvider.Add(t);
                        }
                        else
                        {

                            IMethodTemplateFromRevitModel t2 = _methodsViewModelsImp.StandernTemplateProvider.CreatePlaceHolderMethodTemplateFromRevitModel();

                            methodTemplateProvider.ModelMethodTemplateProvider.Add(t2);

                        }



                    }

                    // OrderBy on !IsExit puts entries with IsExit true first, because false sorts
                    // before true, and being a stable sort it keeps their relative order; for
                    // example [A(false), B(true), C(true)] becomes [B, C, A].
                    methodTemplateProvider.ModelMethodTemplateProvider = methodTemplateProvider.ModelMethodTemplateProvider.OrderBy(x => !x.IsExit).ToList();

                    // The provider is switched to the model provider type only when at least one
                    // template matched; otherwise its Type is left as it was.
                    methodTemplateProvider.Type = MethodTemplateProviderType.ModelProvider;
                }
            }
            else
            {
                // Finds the calculation data whose Path equals the rule file path; when none
                // match, the provider is not assigned and MethodTemplateProvider stays null.
                IEnumerable<CalDbData> t = CalDbDataManager.CalDbDataCollection.Where(x => x.Path == code);
                if (t.Any())
                {
                    // Only the first match is used, so if several entries share the path, only the
                    // templates belonging to the first one's Id are gathered.
                    string id = t.FirstOrDefault().Id;
                    // Templates are matched by RuleDefinitionId against that Id, not by
                    // classification code as in the other branch.
                    IEnumerable<Template> oss = CalDbDataManager.TemplateDataManager.TemplateCollection.Where(x => x.RuleDefinitionId == id);

                    methodTemplateProvider = _methodsViewModelsImp.StandernTemplateProvider;

                    if (oss.Any())
                    {

                        foreach (Template template in oss)
                        {

                            // Same fallback as the other branch: a null result from
                            // CreateMethodTemplateFromRevitModel is replaced by a placeholder, so
                            // each matching template still adds one entry.
                            IMethodTemplateFromRevitModel t2 = _methodsViewModelsImp.StandernTemplateProvider.CreateMethodTemplateFromRevitModel(template);
                            if (t2 != null)
                            {
                                methodTemplateProvider.ModelMethodTemplateProvider.Add(t2);
                            }
                            else
                            {

                                IMethodTemplateFromRevitModel t3 = _methodsViewModelsImp.StandernTemplateProvider.CreatePlaceHolderMethodTemplateFromRevitModel();

                                methodTemplateProvider.ModelMethodTemplateProvider.Add(t3);

                            }
                        }


                        // Puts entries with IsExit true ahead of the others in a stable order, the
                        // same way as in the other branch.
                        methodTemplateProvider.ModelMethodTemplateProvider = methodTemplateProvider.ModelMethodTemplateProvider.OrderBy(x => !x.IsExit).ToList();

                        methodTemplateProvider.Type = MethodTemplateProviderType.ModelProvider;


                    }
                }
            }

        }
        #endregion


        #region

        #region Prop

        //this is the Prop 
        public DelegateCommand IllustrateCommand
        {
            get { return this.illustrateCommand; }
            set
            {
                this.illustrateCommand = value;
                this.RaisePropertyChanged("IllustrateCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand EditCommand
        {
            get { return this.editCommand; }
            set
            {
                this.editCommand = value;
                this.RaisePropertyChanged("EditCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand MoveUpCommand
        {
            get { return this.moveUpCommand; }
            set
            {
                this.moveUpCommand = value;
                this.RaisePropertyChanged("MoveUpCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand MoveDownCommand
        {
            get { return this.moveDownCommand; }
            set
            {
                this.moveDownCommand = value;
                this.RaisePropertyChanged("MoveDownCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand DeleteCommand
        {
            get { return this.deleteCommand; }
            set
            {
                this.deleteCommand = value;
                this.RaisePropertyChanged("DeleteCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand SaveCommand
        {
            get { return this.saveCommand; }
            set
            {
                this.saveCommand = value;
                this.RaisePropertyChanged("SaveCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand AcceptCommand
        {
            get { return this.acceptCommand; }
            set
            {
                this.acceptCommand = value;
                this.RaisePropertyChanged("AcceptCommand");
            }
        }

        //this is the Prop 
        public DelegateCommand ExitCommand
        {
            get { return this.exitCommand; }
            set
            {
                this.exitCommand = value;
                this.RaisePropertyChanged("ExitCommand");
            }
        }

        #endregion Prop

        #region Private fields

        //Command fields
        private DelegateCommand illustrateCommand;
        private DelegateCommand editCommand;
        private DelegateCommand moveUpCommand;
        private DelegateCommand moveDownCommand;
        private DelegateCommand deleteCommand;
        private DelegateCommand saveCommand;
        private DelegateCommand acceptCommand;
        private DelegateCommand exitCommand;

        #endregion Private fields

        #region Cons

        /// <summary>
        /// MEF creates a new instance for each import, so every dialog starts with fresh commands
        /// and an unset MethodTemplateProvider.
        /// </summary>
        public MethodSaveViewModel()
        {

            InitializeCommand();
        }

        #endregion Cons

        /// <summary>
        /// Command初始化
        /// </summary>
        private void InitializeCommand()
        {
            // Only Save, Accept and Exit do anything; the other handlers have empty bodies.
            this.IllustrateCommand = new DelegateCommand(IllustrateCommandExecute);

            this.EditCommand = new DelegateCommand(EditCommandExecute);

            this.MoveUpCommand = new DelegateCommand(MoveUpCommandExecute);

            this.MoveDownCommand = new DelegateCommand(MoveDownCommandExecute);

            this.DeleteCommand = new DelegateCommand(DeleteCommandExecute);

            this.SaveCommand = new DelegateCommand(SaveCommandExecute);

            this.AcceptCommand = new DelegateCommand(AcceptCommandExecute);

            this.ExitCommand = new DelegateCommand(ExitCommandExecute);
        }

        //this is the IllustrateCommandExecute
        public void IllustrateCommandExecute()
        {
        }

        //this is the EditCommandExecute
        public void EditCommandExecute()
        {
        }

        //this is the MoveUpCommandExecute
        public void MoveUpCommandExecute()
        {
        }

        //this is the MoveDownCommandExecute
        public void MoveDownCommandExecute()
        {
        }

        //this is the DeleteCommandExecute
        public void DeleteCommandExecute()
        {
        }

        //this is the SaveCommandExecute
        public void SaveCommandExecute()
        {
            // Names longer than 30 characters are refused before anything changes; blank or null
            // names pass, so the length is checked only on non-blank text.
            if (!string.IsNullOrWhiteSpace(this.ComponentName) && this.ComponentName.Length > 30)
            {
                CommonForViewModel.ShowInfoMsg(UIFrameworkRes._componentNameMaxLength30);

                return;
            }

            // Applies the same 30-character limit to the method view model's component name, which
            // means MethodViewModel must be set before saving.
            if (!string.IsNullOrWhiteSpace(this.MethodViewModel.ComponentName) && this.MethodViewModel.ComponentName.Length > 30)
            {
                CommonForViewModel.ShowInfoMsg(UIFrameworkRes._componentNameMaxLength30);
                return;
            }

            // For quota recalculation the save only renames the selected method's component and
            // closes the dialog, without checking the model, the templates or the rules.
            if (_methodsViewModelsImp.SaveType == SaveType.RecalculateQuota)
            {
                _methodsViewModelsImp.SelectedMethodInfo.ComponentName = this.ComponentName;
                CommonForViewModel.ShowInfoMsg("保存成功");
                this.ExitCommandExecute();
            }
            else
            {
                IRevitModel revitModel = this.RevitModelManager.CurrentModel;
                if (revitModel == null)
                {
                    CommonForViewModel.ShowErrorMsg("获取模型失败");

                    return;
                }
                // This checks StandernMethodTemplateProvider, which is a different handler
                // property from the StandernTemplateProvider tested below.
                if (_methodsViewModelsImp.StandernMethodTemplateProvider == null)
                {
                    CommonForViewModel.ShowErrorMsg("获取模板失败");

                    return;
                }
                // The item details are needed only when the method's template type is undefined,
                // to check whether any item carries templates.
                ItemDetailViewModel itemDetailViewModel = this._methodsViewModelsImp.ItemDetailViewModel;

                MethodInfo method = this.MethodViewModel.Method;


                var templateType = method.GetTemplateTypeBase();

                // With no standard template provider, the method is always saved as a custom
                // property template, whatever its own template type is.
                if (this._methodsViewModelsImp.StandernTemplateProvider == null)
                {
                    templateType = MethodTemplateType.CustomPropertyTemplate;
                }
                else
                {
                    // Types are compared by Code, so any type whose Code equals Undefine's Code
                    // takes this path.
                    if (templateType.Code == MethodTemplateType.Undefine.Code)
                    {
                        // Check
                        var pieceItemViewModels =
                            itemDetailViewModel.Items.Where(
                                x => x.UnitProjectType != UnitProjectType.MeasureLaborPrice).ToList();

                        // Items of the measure labor price type are left out before the check; for
                        // example, if the only item with Templates is a measure labor price item,
                        // the list is empty of templated items and the save stops with a message.
                        if (!pieceItemViewModels.Any(x => x.Templates != null))
                        {
                            CommonForViewModel.ShowInfoMsg("要保存为新模板，需要至少一个带有模板的子项！");

                            return;
                        }

                        // An undefined type that passes the check is saved as a Revit model
                        // template.
                        templateType = MethodTemplateType.RevitModelTemplate;
                    }
                }

                // The rule file path found below becomes the method's TemplateFilePath.
                string code = "";
                // revitModel was already checked above, so this branch always runs.
                if (revitModel != null)
                {
                    var ruleDefinitionId = revitModel.RuleDefinition;
                    if (ruleDefinitionId == null)
                    {
                        CommonForViewModel.ShowErrorMsg("获取规则失败");

                        return;
                    }

                    code = ruleDefinitionId.DataRulesFilePath;

                    // Only null is refused here; an empty path gets through and is stored on the
                    // method as it is.
                    if (code == null)
                    {
                        CommonForViewModel.ShowErrorMsg("不能保存到临时文件中");

                        return;
                    }
                }

                // FirstOrDefault returns null when no template's UniqueId equals SelectedIndex.
                var template = this.MethodTemplates.FirstOrDefault(x => x.UniqueId == this.SelectedIndex);

                // When saving as new with the no-template entry or a not-used template type,
                // nothing is saved: a dialog that already has a result just closes, and otherwise
                // the user is told that the template cannot be generated.
                if ((template == MethodTemplateBase.NoTemplate || templateType == MethodTemplateType.NotUsedTemplate) && this._methodsViewModelsImp.SaveType == SaveType.SaveAsNew)
                {

                    if (this.DialogResult != null)
                        this.ExitCommandExecute();
                    else
                        CommonForViewModel.ShowInfoMsg("不能生成不正确的编制依据模板！");

                    return;
                }
                // In the chained assignment both timestamps receive the same DateTime.Now value,
                // so a newly saved method has equal create and edit times.
                method.EditTime = method.CreateTime = System.DateTime.Now;
                method.ComponentName = this.ComponentName;
                method.MethodName = this.MethodName;
                method.Description = this.MethodDescription;
                // The template has to be applied before the path is set and before the handler
                // saves the method, because SaveAsNewMethod receives the fully filled MethodInfo.
                method.CreateTemplateFromMethodTemplate(template);

                method.TemplateFilePath = code;

                var saveAsNewMethod = this._methodsViewModelsImp.SaveAsNewMethod(method);
                // When SaveAsNewMethod returns false, no message appears and the dialog stays
                // open, leaving any error reporting to the handler.
                if (saveAsNewMethod)
                {
                    CommonForViewModel.ShowInfoMsg("保存成功");

                    this.ExitCommandExecute();
                }
            }

        }

        //this is the AcceptCommandExecute
        public void AcceptCommandExecute()
        {
            // Setting true raises a DialogResult change that the view can observe; no data is
            // saved by this command.
            this.DialogResult = true;
        }

        //this is the ExitCommandExecute
        public void ExitCommandExecute()
        {

            // SaveCommandExecute also ends here after a successful save, so a false DialogResult
            // comes both from a cancel and from a save that finished.
            this.DialogResult = false;
        }

        #endregion region

    }
}
