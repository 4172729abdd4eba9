/*
 * Backs a wizard page where the user picks the project's bill rules, quota rules and calculation
 * mode, and writes those choices back to the project. InitData fills the rule and bill lists from
 * the calculation database service, reads the name from the Revit model's project information, and
 * sets the mode flags. UpdataToProject later maps the chosen BillName back to a rule item code.
 * Where that code differs from the model's current or rule-QT database, it reconciles them through
 * ModuleInfoHelper and SwitchItemCode, then stores the mode in the project configuration. The
 * class is a Shared MEF export, so the container hands out one instance and its mode flags and
 * proInfos carry over between calls.
 */
using Emoa.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.GroupNumber;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels
{
    /// <summary>
    /// 项目设置
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CalculateModeViewModel : NotificationObject
    {
        #region 全局变量声明
        /// <summary>
        /// Revit模型管理接口
        /// </summary>
        private IRevitModelManager revitModelManager;
        /// <summary>
        /// 系统清单数据库管理接口
        /// </summary>
        private ICalDbDataManager calDbDataManager;
        /// <summary>
        /// 软件数据服务
        /// </summary>
        /// 
        private ISoftwareDataService softwareDataService;
        /// <summary>
        /// 项目信息类Modle
        /// </summary>
        private ProInfos proInfos;
        /// <summary>
        /// 是否显示链接管理窗口
        /// </summary>
        private bool isShowLinkDocumentWindow;
        /// <summary>
        /// 是否存在链接
        /// </summary>
        private bool hasLinkInstance;
        /// <summary>
        /// 算程名称
        /// </summary>
        private string proName;
        /// <summary>
        /// 清单规则集合
        /// </summary>
        private IList<string> rationList;
        /// <summary>
        /// 清单专辑规则集合
        /// </summary>
        private IList<string> billList;
        /// <summary>
        /// 零楼地面标高
        /// </summary>
        private double floorZeroHeight;
        /// <summary>
        /// 清单专业
        /// </summary>
        private string billName;
        /// <summary>
        /// 清单规则
        /// </summary>
        private string rationName;
        
       #endregion

        #region 公共属性
        /// <summary>
        /// Revit模型管理接口
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }
        /// <summary>
        /// 系统清单数据库管理接口
        /// </summary>
        [Import]
        public ICalDbDataManager CalDbDataManager { get; set; }
        /// <summary>
        /// 软件数据服务
        /// </summary>
        [Import]
        public ISoftwareDataService SoftwareDataService { get; set; }
        /// <summary>
        /// 是否显示链接管理窗口
        /// </summary>
        public bool IsShowLinkDocumentWindow
        {
            get { return isShowLinkDocumentWindow; }
            // Every setter in this group stores the value and raises a change notification, even
            // when the new value equals the old one.
            set { isShowLinkDocumentWindow = value; RaisePropertyChanged(() => IsShowLinkDocumentWindow); }
        }
        /// <summary>
        /// 是否存在链接
        /// </summary>
        public bool HasLinkInstance
        {
            get { return hasLinkInstance; }
            set { hasLinkInstance = value; RaisePropertyChanged(() => HasLinkInstance); }
        }
        /// <summary>
        /// 算程名称
        /// </summary>
        public string ProName
        {
            get { return proName; }
            set { proName = value; RaisePropertyChanged(() => ProName); }
        }
        /// <summary>
        /// 清单规则集合
        /// </summary>
        public IList<string> RationList
        {
            get { return rationList; }
            set { rationList = value; RaisePropertyChanged(() => RationList); }
        }
        /// <summary>
        /// 清单专辑规则集合
        /// </summary>
        public IList<string> BillList
        {
            get { return billList; }
            set { billList = value; RaisePropertyChanged(() => BillList); }
        }
        /// <summary>
        /// 零楼地面标高
        /// </summary>
        public double FloorZeroHeight
        {
            get { return floorZeroHeight; }
            set { floorZeroHeight = value; RaisePropertyChanged(() => FloorZeroHeight); }
        }
        /// <summary>
        /// 清单专业
        /// </summary>
        public string BillName
        {
            get { return billName; }
            set { billName = value; RaisePropertyChanged(() => BillName); }
        }
        /// <summary>
        /// 清单规则
        /// </summary>
        public string RationName
        {
            get { return rationName; }
            set { rationName = value; RaisePropertyChanged(() => RationName); }
        }
        /// <summary>
        /// 算量出图模式
        /// </summary>
        private bool? outputMode;
        /// <summary>
        /// Unlike the properties above, this setter raises no change notification, so a binding is
        /// not told when it changes.
        /// </summary>
        public bool? OutputMode
        {
            get { return outputMode; }
            set { outputMode = value; }
        }
        ///后台程序的时候，判断用哪个工程量模式
        /// <summary>
        /// 清单计算模式
        /// </summary>
        public bool IsQdMode { get; set; }

        /// <summary>
        /// 定额计算模式
        /// </summary>
        public bool IsDeMode { get; set; }

        /// <summary>
        /// 三栏清单计算模式
        /// </summary>
        public bool IsSwlQdMode { get; set; }

        /// <summary>
        /// 三栏定额计算模式
        /// </summary>
        public bool IsSwlDeMode { get; set; }

        /// <summary>
        /// The page's button in the wizard.
        /// </summary>
        public RadioButtonViewModel RadioButtonViewModel { get; set; }

        /// <summary>
        /// Whether the wizard reads the page anew when it opens.
        /// </summary>
        public bool isFirstIn = true;

        /// <summary>
        /// The kind of the calculation; this page sets up ordinary ones.
        /// </summary>
        public GlobalType GlobalType { get; private set; } = new GlobalType();

        /// <summary>
        /// The nodes chosen for a calculation of a special kind (none here).
        /// </summary>
        public IList<object> SelectedNode { get; set; }

        /// <summary>
        /// The next opening of the wizard reads the page anew.
        /// </summary>
        public void Reset()
        {
            // Only the flag changes; the lists, names and mode flags keep their values until
            // InitData runs again.
            isFirstIn = true;
        }

        /// <summary>
        /// The rule service's conversion rules of the project's components, its quantity classes (cached),
        /// the method tree node chosen and its work method's relation.
        /// </summary>
        public List<BriraLin.RAC.Plugin.Extend.Model.DeConversionInformation> ComponentConversionList { get; } = new List<BriraLin.RAC.Plugin.Extend.Model.DeConversionInformation>();

        /// <summary>
        /// The list is created once and never replaced, so callers fill and clear this same
        /// instance.
        /// </summary>
        public List<BriraLin.RAC.Core.Common.Structures.StringWithId> Caches { get; } = new List<BriraLin.RAC.Core.Common.Structures.StringWithId>();

        /// <summary>
        /// Starts as an empty node rather than null; CurrentRelation below stays null until
        /// something assigns it.
        /// </summary>
        public BriraLin.RAC.Plugin.Extend.Model.MethodDetailNode DetailData { get; set; } = new BriraLin.RAC.Plugin.Extend.Model.MethodDetailNode();

        public BriraLin.RAC.Plugin.Extend.Model.MethodRelation CurrentRelation { get; set; }

        /// <summary>
        /// The work methods' relations to their quantities.
        /// </summary>
        public IList<BriraLin.RAC.Plugin.Extend.Model.MethodRelation> MethodRelations { get; } = new List<BriraLin.RAC.Plugin.Extend.Model.MethodRelation>();

        /// <summary>
        /// The relations of the work methods of these codes.
        /// </summary>
        public IList<BriraLin.RAC.Plugin.Extend.Model.MethodRelation> GetMethodRelation(IList<string> methodCodes)
        {
            // Keeps relations whose MethodCode is one of the given codes, in their stored order,
            // as a new list. For example, codes {"A"} over relations A, B, A give two relations.
            // Duplicate codes in the argument do not duplicate results.
            return MethodRelations.Where(r => methodCodes.Contains(r.MethodCode)).ToList();
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 项目设置构造函数
        /// </summary>
        public CalculateModeViewModel()
        {
            #region 命令初始化
            // The height, precision and rule settings only show a message box; the group-number
            // command opens its window.
            ChaoGaoSzCommand = new DelegateCommand(new Action(DoChaoGaoSzCommand));
            CalAccuracyCommand = new DelegateCommand(new Action(DoCalAccuracyCommand));
            CalculationRuleCommand = new DelegateCommand(new Action(DoCalculationRuleCommand));
            // Each command wraps a parameterless action, so no command parameter reaches these
            // handlers.
            ShowGroupNumberCommand = new DelegateCommand(new Action(DoShowGroupNumberCommand));
            #endregion
        }

        /// <summary>
        /// 层高设置命令
        /// </summary>
        public ICommand ChaoGaoSzCommand { get; private set; }
        /// <summary>
        /// 计算精度设置命令
        /// </summary>
        public ICommand CalAccuracyCommand { get; private set; }
        /// <summary>
        /// 计算规则设置命令
        /// </summary>
        public ICommand CalculationRuleCommand { get; private set; }
        /// <summary>
        /// 显示分组编号命令
        /// </summary>
        public ICommand ShowGroupNumberCommand { get; private set; }

        #region 命令事件
        /// <summary>
        /// 层高设置
        /// </summary>
        private void DoChaoGaoSzCommand()
        {
            
            MessageBox.Show("这个功能配置中");
        }
        /// <summary>
        /// 计算精度设置
        /// </summary>
        private void DoCalAccuracyCommand()
        {
            MessageBox.Show("这个功能配置中");
        }
        /// <summary>
        /// 计算规则设置
        /// </summary>
        private void DoCalculationRuleCommand()
        {
            MessageBox.Show("这个功能配置中");
        }
        /// <summary>
        /// 显示分组编号命令
        /// </summary>
        private void DoShowGroupNumberCommand()
        {
            // The window comes from the MEF container rather than being constructed here.
            // ShowDialog blocks until the user closes it.
            var window = MefContainer.Container.GetExportedValue<GroupNumberWindow>();
            window.ShowDialog();
        }
        #endregion
        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化页面信息
        /// </summary>
        public void InitData(bool isDeMode)
        {
            try
            {
                // Without both imported services the method returns silently, so the lists, names
                // and mode flags keep whatever they held before.
                if (CalDbDataManager == null || SoftwareDataService == null)
                {
                    return;
                }
                // proInfos is created on the first call and kept, so later calls reuse its ration
                // and bill values. ProName then joins the model's project number and name with
                // '#'; for example, number P01 and name Tower give "P01#Tower".
                if (proInfos == null)
                {
                    proInfos = new ProInfos();
                }
                //显示链接管理
                IsShowLinkDocumentWindow = !isDeMode;
                //算赢名称
                ProName = proInfos.proName = RevitShell.GetModel().ProjectInformation.Number + "#" + RevitShell.GetModel().ProjectInformation.Name;

                //清单规则
                var shareItemCodes = CalDbDataManager.GetCalDbService().GetShareCalRuoeItemCodes();
                // A new list is assigned on each call, so the binding sees a fresh reference
                // instead of entries appended to the old list.
                RationList = new List<string>();
                StandardHepler standardHepler = new StandardHepler();
                foreach (var item in shareItemCodes)
                {
                    // Item1 of each shared item is a database name, which StandardHepler turns
                    // into the standard shown in the list.
                    RationList.Add(standardHepler.GetStandardByDbName(item.Item1));
                }
                // The name is taken from proInfos and is not checked against RationList, so it
                // need not match one of the entries just added.
                RationName = proInfos.ration;

                //清单专辑
                var ruleItemCodes = CalDbDataManager.GetCalDbService().GetRuleItemCodes();
                BillList = new List<string>();

                foreach (var item in ruleItemCodes)
                {
                    // Only Item2 is kept for display; UpdataToProject turns the chosen BillName
                    // back into a rule code with GetRuleItemCode.
                    BillList.Add(item.Item2);
                }
                // As with RationName, this value comes from proInfos and is not checked against
                // BillList.
                BillName = proInfos.bill;

                //零楼地面标高
                FloorZeroHeight = 0;

                // Bill or quota mode is chosen only when neither three-column mode is set.
                // Otherwise IsQdMode and IsDeMode keep their earlier values. For example, isDeMode
                // true with both three-column flags false gives IsQdMode false and IsDeMode true.
                if (!IsSwlQdMode && !IsSwlDeMode)
                {
                    if (isDeMode)
                    {
                        IsQdMode = false;
                        IsDeMode = true;
                    }
                    else
                    {
                        IsQdMode = true;
                        IsDeMode = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure is shown to the user and swallowed, and properties already assigned
                // above keep their new values.
                MessageBox.Show("构建算量设置界面，抛出异常:"+ex);
            }
            
        }
        /// <summary>
        /// 把设置页面信息更新到模型信息当中
        /// </summary>
        public void UpdataToProject()
        {
            try
            {
                // In quota mode only CalMode is rewritten; the rule lookup and database
                // reconciliation below are skipped.
                if (IsDeMode)
                {//定额计算模式下，不存储方量设置
                    // The settings are read, changed and written back whole, so the other stored
                    // fields are kept as read.
                    var proJectInfos = ProJectInfoConfigManager.ReadProConfig(Models.ProJectInfoConfigManager.SETTINGS);
                    proJectInfos.CalMode = CalMode.DeMode.ToString();
                    ProJectInfoConfigManager.UpdateProConfig(Models.ProJectInfoConfigManager.SETTINGS, proJectInfos);
                }
                else
                {
                    // Maps the displayed bill name to its rule item code, then requires that code
                    // to appear as Item1 among the shared calculation rule items.
                    var rule = CalDbDataManager.GetCalDbService().GetRuleItemCode(BillName);
                    var oneRecord = (from x in CalDbDataManager.GetCalDbService().GetShareCalRuoeItemCodes()
                                     where x.Item1 == rule
                                     select x).ToList();
                    // With no matching shared item the user is told and the method returns before
                    // touching the databases or the configuration.
                    if (oneRecord.Count <= 0)
                    {
                        MessageBox.Show("专业错误");
                        return;
                    }

                    // The current database path and the rule-QT path are both compared directly
                    // with the rule item code, which picks one of the two branches below.
                    var procInfoNow = CalDbDataManager.GetCalDbService().GetDbPath();
                    var procInfoRule = CalDbDataManager.GetCalDbService().GetRuleQTDbPath();
                    string message = "此工程中所采用的清单/定额规则和导入模块信息的清单/定额规则不一致，继续操作以完成规则统一。";
                    if (procInfoNow != rule)
                    {
                        // A result of 1 only saves the rule. A result of 2 first switches the item
                        // code in both databases and then saves. Any other result changes nothing.
                        // The arguments here are ordered (current, rule-QT, rule), while the other
                        // branch passes (rule-QT, rule, current).
                        int result = ModuleInfoHelper.CheckModuleInfo(procInfoNow, procInfoRule, rule, "此工程中所采用的清单/定额规则和导入模块信息的清单/定额规则不一致，继续操作以完成规则统一。");
                        switch (result)
                        {
                            case 1://模块id不一致
                                CalDbDataManager.GetCalDbService().ModelCalRuleSave(rule);
                                break;
                            case 2://模块id-1不存在，
                                SwitchItemCode st = new SwitchItemCode();
                                st.ItemCode = rule;
                                // Here the current database is switched first with true and the
                                // rule-QT database second with false. The other branch uses the
                                // reverse order, and each call runs OnChanged on its database.
                                st.ChangeRule(procInfoNow, true, OnChanged);
                                st.ChangeRule(procInfoRule, false, OnChanged);
                                CalDbDataManager.GetCalDbService().ModelCalRuleSave(rule);
                                break;
                            default: break;
                        }
                        // CalMode is set to QdMode only when IsQdMode is true. Otherwise the
                        // configuration is written back with the CalMode it already had.
                        var proJectInfos = ProJectInfoConfigManager.ReadProConfig(Models.ProJectInfoConfigManager.SETTINGS);
                        if (IsQdMode)
                        {
                            proJectInfos.CalMode = CalMode.QdMode.ToString();
                        }
                        ProJectInfoConfigManager.UpdateProConfig(Models.ProJectInfoConfigManager.SETTINGS, proJectInfos);
                    }
                    else
                    {
                        // When both the current path and the rule-QT path equal the rule, no
                        // reconciliation runs and only the configuration is rewritten.
                        if (procInfoRule != rule)
                        {
                            int result = ModuleInfoHelper.CheckModuleInfo(procInfoRule, rule, procInfoNow, message);
                            switch (result)
                            {
                                case 1://模块id不一致
                                    CalDbDataManager.GetCalDbService().ModelCalRuleSave(rule);
                                    break;
                                case 2://模块id-1不存在，
                                    SwitchItemCode st = new SwitchItemCode();
                                    st.ItemCode = rule;
                                    //这两个的先后顺序不能更改，必须先保存数据，再更改规则
                                    st.ChangeRule(procInfoRule, false, OnChanged);
                                    st.ChangeRule(procInfoNow, true, OnChanged);
                                    CalDbDataManager.GetCalDbService().ModelCalRuleSave(rule);
                                    break;
                                default: break;
                            }
                        }
                        // Same configuration step as the first branch: CalMode becomes QdMode only
                        // when IsQdMode is true.
                        var proJectInfos = ProJectInfoConfigManager.ReadProConfig(Models.ProJectInfoConfigManager.SETTINGS);
                        if (IsQdMode)
                        {
                            proJectInfos.CalMode = CalMode.QdMode.ToString();
                        }
                        ProJectInfoConfigManager.UpdateProConfig(Models.ProJectInfoConfigManager.SETTINGS, proJectInfos);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, the reconciliation or the configuration write are
                // shown and swallowed, and steps already done are not undone.
                MessageBox.Show("工程信息录入更改时，出现异常:" +ex);
            }
          
        }

        /// <summary>
        /// 同步清单规则之后，重点处理数据
        /// </summary>
        /// <param name="dbPath"></param>
        private void OnChanged(string dbPath)
        {
            // Opens the database at the path handed over by ChangeRule and copies CANZHAOJIANMO
            // into QINGSUANCANZHAO. The statement has no WHERE clause, so it changes every
            // Workload row.
            DataManager dm = new DataManager(dbPath);
            dm.ExecuteSql("update Workload set QINGSUANCANZHAO=CANZHAOJIANMO", null);
        }

        /// <summary>
        /// 根据模型计算获取使用的工程量规则
        /// </summary>
        /// <returns></returns>
        private string GetCalDbName()
        {
            // A non-blank rule file path on the active model wins. Only when it is empty or
            // whitespace is the rule selected in the calculation database looked up among the
            // shared items.
            if (!string.IsNullOrWhiteSpace(RevitModelManager.GetActiveRevitModel().RuleDefinition.DataRulesFilePath))
            {
                return RevitModelManager.GetActiveRevitModel().RuleDefinition.DataRulesFilePath;
            }
            else
            {
                CalRuleService calRuleService = new CalRuleService(CalDbDataManager.GetCalDbService().GetDbPath());
                var oneRecord = (from x in CalDbDataManager.GetCalDbService().GetShareCalRuoeItemCodes() 
                                 where x.Item1==calRuleService.getSelCalRule() 
                                 select x).ToList();
                // The first match's Item1 is returned. If no shared item matches the selected
                // rule, indexing the empty list throws.
                return oneRecord[0].Item1;
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 设置清单
        /// </summary>
        private bool? SetCalDb(short cateoryId)
        {
            return null;
        }
        /// <summary>
        /// 获取清单规则数据
        /// </summary>
        /// <returns></returns>
        private string GetBillName()
        {
            return null;
        }
        #endregion
    }
}
