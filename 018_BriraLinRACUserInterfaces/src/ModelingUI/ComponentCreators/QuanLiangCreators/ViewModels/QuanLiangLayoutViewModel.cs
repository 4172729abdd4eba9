/*
 * Backs a WPF dialog that edits wall-thickness rules for QuanLiang layout and runs automatic or
 * manual layout through the injected CommonProvider. The constructor stores the two providers and
 * calls InitData, which loads layer names, saved rules and resource lists. It then wires every
 * command as a lambda over the shared rule collection, the rule text values and the enable flags.
 * Each command that changes QuanLiangRuleDatas calls WallThickDelegate, so the three enable flags
 * follow which rule types exist. Layout commands store their result in QuanLiangLayoutInfos and
 * report wall counts through a callback that either shows a message or writes the selected rule's
 * Explain text.
 */
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DataContract.AutoLayoutDataContract;
using BriraLin.RAC.Core.DataEntity.BasicDataDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Common.BCOMUtils;
using Common.Utilities;
using Common.Utilities.CommonHandle.Logger;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QuanLiangLayoutViewModel : NotificationObject
    {
        /// <summary>
        /// Filled by MEF, and also assigned by the importing constructor before InitData runs,
        /// because InitData reads every resource through this provider.
        /// </summary>
        [Import]
        public IBaseCommonProvider CommonProvider { get; set; }
        [Import]
        IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// Holds the dialog outcome: ConfirmCommand sets it to false and CancelCommand sets it to
        /// true, each just before closing the window.
        /// </summary>
        bool isCancel;
        public bool IsCancelled
        {
            get { return isCancel; }
            set
            {
                isCancel = value;
            }
        }

        /// <summary>
        /// 量筋的布置规则信息
        /// </summary>
        public ObservableCollection<QuanLiangRuleData> QuanLiangRuleDatas { get; set; }
        /// <summary>
        /// 量筋布置信息
        /// </summary>
        public List<QuanLiangLayoutInfo> QuanLiangLayoutInfos { get; private set; }

        /// <summary>
        /// 布置模式
        /// </summary>
        public QuanLiangLayoutRuleMode LayoutMode { get; private set; }

        /// <summary>
        /// 量筋图集文件路径
        /// </summary>
        public string JitPath { get; set; }

        /// <summary>
        /// 清空是否可用
        /// </summary>
        bool isClearEnable;
        /// <summary>
        /// Set to true by SelectLevelCommand and back to false each time the
        /// SelectWallLayoutCommand callback runs.
        /// </summary>
        public bool IsClearEnable
        {
            get { return isClearEnable; }
            set
            {
                isClearEnable = value;
            }
        }

        /// <summary>
        /// InitData starts this at 200, the same value as SelectedWallThickLess.
        /// </summary>
        double selectedWallThickMore;
        /// <summary>
        ///指定墙厚大于此墙厚时布置
        /// </summary>
        public double SelectedWallThickMore
        {
            get { return selectedWallThickMore; }
            set
            {
                selectedWallThickMore = value;
            }
        }
        /// <summary>
        /// InitData starts this at 200.
        /// </summary>
        double selectedWallThickLess;
        /// <summary>
        ///指定墙厚小于此墙厚时布置
        /// </summary>
        public double SelectedWallThickLess
        {
            get { return selectedWallThickLess; }
            set
            {
                selectedWallThickLess = value;
            }
        }

        /// <summary>
        /// Rule one (LessEqualThan) takes a pair of values. AddRuleCommand rejects zero in either
        /// value and requires the first to be strictly smaller than the second, so 200 and 300 pass
        /// while 300 and 200 are rejected.
        /// </summary>
        double ruleOneTextOne;
        public double RuleOneTextOne
        {
            get { return ruleOneTextOne; }
            set
            {
                ruleOneTextOne = value;
                
            }
        }

        double ruleOneTextTwo;
        public double RuleOneTextTwo
        {
            get { return ruleOneTextTwo; }
            set
            {
                ruleOneTextTwo = value;
                
            }
        }

        double ruleTwoText;
        public double RuleTwoText
        {
            get { return ruleTwoText; }
            set
            {
                ruleTwoText = value;
                
            }
        }

        /// <summary>
        /// Rule three (GreatEqualThan) takes a pair in the opposite order: the first must be
        /// strictly greater than the second, so 300 and 200 pass while 200 and 300 are rejected.
        /// Zero in either value is also rejected.
        /// </summary>
        double ruleThreeTextOne;
        public double RuleThreeTextOne
        {
            get { return ruleThreeTextOne; }
            set
            {
                ruleThreeTextOne = value;
                
            }
        }

        double ruleThreeTextTwo;
        public double RuleThreeTextTwo
        {
            get { return ruleThreeTextTwo; }
            set
            {
                ruleThreeTextTwo = value;
                
            }
        }

        /// <summary>
        /// Single value for a Special rule. It is stored in WallThickParameterOne, and
        /// AddRuleCommand rejects zero.
        /// </summary>
        double specialText;

        public double SpecialText
        {
            get { return specialText; }
            set
            {
                specialText = value;
                
            }
        }


        /// <summary>
        /// ChangeRuleEnable sets this false while any LessEqualThan rule exists and true otherwise.
        /// AddRuleCommand and ConfirmCommand both branch on it.
        /// </summary>
        bool ruleOneEnable;
        public bool RuleOneEnable
        {
            get { return ruleOneEnable; }
            set
            {
                ruleOneEnable = value;
                
            }
        }

        /// <summary>
        /// ChangeRuleEnable sets this false while any AutoEqualWallThick rule exists and true
        /// otherwise.
        /// </summary>
        bool ruleTwoEnable;
        public bool RuleTwoEnable
        {
            get { return ruleTwoEnable; }
            set
            {
                ruleTwoEnable = value;
                
            }
        }

        /// <summary>
        /// ChangeRuleEnable sets this false while any GreatEqualThan rule exists and true
        /// otherwise.
        /// </summary>
        bool ruleThreeEnable;
        public bool RuleThreeEnable
        {
            get { return ruleThreeEnable; }
            set
            {
                ruleThreeEnable = value;
                
            }
        }

        /// <summary>
        /// ChangeRuleEnable does not derive this from the rules. Only the setter changes it, and
        /// InitData starts it at false.
        /// </summary>
        bool isSpecialRuleChecked;
        /// <summary>
        /// 特殊布置
        /// </summary>
        public bool IsSpecialRuleChecked
        {
            get { return isSpecialRuleChecked; }
            set
            {
                isSpecialRuleChecked = value;
                
            }
        }
        /// <summary>
        /// 材质列表
        /// </summary>
        public IList<string> Materials { get; private set; }
        /// <summary>
        /// 墙厚范围
        /// </summary>
        public IList<double> WallThickRange { get; private set; }
        /// <summary>
        /// 量筋规格范围
        /// </summary>
        public IList<string> QuanLiangSizeRange { get; private set; }
        /// <summary>
        /// 图层集合
        /// </summary>
        public IList<string> LayerNameList { get; set; }
        /// <summary>
        /// 编号列表
        /// </summary>
        public IList<string> BianHaoList { get; set; }
        /// <summary>
        /// Every non-null assignment, including the ones made by AddRuleCommand, runs RuleExplain
        /// with the new item as the source.
        /// </summary>
        QuanLiangRuleData ruleSelectedItem;
        public QuanLiangRuleData RuleSelectedItem
        {
            get
            {
                return ruleSelectedItem;
            }
            set
            {
                ruleSelectedItem = value;
                if (value != null)
                    RuleExplain(value);
            }
        }

        /// <summary>
        /// Source for the Explain text that the layout callbacks restore. RuleExplain does nothing
        /// while this field or RuleSelectedItem is null.
        /// </summary>
        QuanLiangRuleData originalData;

        string selectedLevel;
        /// <summary>
        ///已选择的当前层
        /// </summary>
        public string SelectedLevel
        {
            get { return selectedLevel; }
            set
            {
                selectedLevel = value;
                
                   
            }
        }

        /// <summary>
        /// 添加规则
        /// </summary>
        public ICommand AddRuleCommand { get; private set; }
        /// <summary>
        /// 删除规则
        /// </summary>
        public ICommand DeleteCommand { get; private set; }
        /// <summary>
        /// 全部删除规则
        /// </summary>
        public ICommand ClearCommand { get; private set; }
        /// <summary>
        /// 确定
        /// </summary>
        public DelegateCommand<Window> ConfirmCommand { get; private set; }
        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }
        /// <summary>
        /// 手动选择墙线
        /// </summary>
        public DelegateCommand<Window> SelectWallLayoutCommand { get; private set; }
        /// <summary>
        /// 手动布置设置
        /// </summary>
        public DelegateCommand<Window> ManualSettingCommand { get; private set; }
        /// <summary>
        /// 选择层
        /// </summary>
        public DelegateCommand<Window> SelectLevelCommand { get; private set; }
        /// <summary>
        /// 选项改变
        /// </summary>
        public ICommand SelectItemChangeCommand { get; private set; }

      

        /// <summary>
        /// The providers must be assigned before InitData, which uses them, and InitData must run
        /// before the commands can be used against the loaded collection.
        /// </summary>
        [ImportingConstructor]
        public QuanLiangLayoutViewModel(IBaseCommonProvider commonProvider, IFeetUtils feetUtils)
        {
            CommonProvider = commonProvider;
            FeetUtils = feetUtils;
            InitData();
            AddRuleCommand = new DelegateCommand(() =>
            {
                // Only one branch runs per click: the first rule whose enable flag is false. The
                // Special branch is reached only when all three flags are true and
                // IsSpecialRuleChecked is set.
                if (RuleOneEnable == false)
                {                    
                    if (RuleOneTextOne == 0 || RuleOneTextTwo == 0)
                    {
                        MessageBox.Show("规则一数据错误");
                        return;
                    }
                    if (RuleOneTextOne >= RuleOneTextTwo)
                    {
                        MessageBox.Show("数值一必须小于数值二");
                        return;
                    }
                    // A duplicate means exact double equality on both parameters among rules of
                    // the same type. A match aborts the add before WallThickDelegate is called.
                    foreach (var item in QuanLiangRuleDatas.Where(c => c.WallThickRuleType == WallRuleType.LessEqualThan))
                    {
                        if (item.WallThickParameterOne == RuleOneTextOne && item.WallThickParameterTwo == RuleOneTextTwo)
                        {
                            MessageBox.Show("已存在该参数的规则");
                            return;
                        }
                    }
                    // The new rule is selected at once, and the RuleSelectedItem setter then runs
                    // RuleExplain on it.
                    QuanLiangRuleData newRule = new QuanLiangRuleData() { WallThickRuleType = WallRuleType.LessEqualThan ,
                    WallThickParameterOne = RuleOneTextOne, WallThickParameterTwo = RuleOneTextTwo};
                    QuanLiangRuleDatas.Add(newRule);
                    RuleSelectedItem = newRule;
                }
                else if (RuleTwoEnable == false)
                {
                    if (RuleTwoText == 0)
                    {
                        MessageBox.Show("规则二数据错误");
                        return;
                    }
                    // Rule two rules are single-valued, so a duplicate is a match on
                    // WallThickParameterOne alone.
                    foreach (var item in QuanLiangRuleDatas.Where(c => c.WallThickRuleType == WallRuleType.AutoEqualWallThick))
                    {
                        if (item.WallThickParameterOne == RuleTwoText)
                        {
                            MessageBox.Show("已存在该参数的规则");
                            return;
                        }
                    }
                    QuanLiangRuleData newRule = new QuanLiangRuleData() { WallThickRuleType = WallRuleType.AutoEqualWallThick,
                    WallThickParameterOne = RuleTwoText};
                    QuanLiangRuleDatas.Add(newRule);
                    RuleSelectedItem = newRule;
                }
                else if (RuleThreeEnable == false)
                {
                    if (RuleThreeTextOne == 0 || RuleThreeTextTwo == 0)
                    {
                        MessageBox.Show("规则三数据错误");
                        return;
                    }
                    if (RuleThreeTextOne <= RuleThreeTextTwo)
                    {
                        MessageBox.Show("数值一必须大于数值二");
                        return;
                    }
                    // Same duplicate check as rule one, limited to GreatEqualThan rules.
                    foreach (var item in QuanLiangRuleDatas.Where(c => c.WallThickRuleType == WallRuleType.GreatEqualThan))
                    {
                        if (item.WallThickParameterOne == RuleThreeTextOne && item.WallThickParameterTwo == RuleThreeTextTwo)
                        {
                            MessageBox.Show("已存在该参数的规则");
                            return;
                        }
                    }
                    QuanLiangRuleData newRule = new QuanLiangRuleData() { WallThickRuleType = WallRuleType.GreatEqualThan ,
                    WallThickParameterOne = RuleThreeTextOne, WallThickParameterTwo = RuleThreeTextTwo};
                    QuanLiangRuleDatas.Add(newRule);
                    RuleSelectedItem = newRule;
                }
                else if (IsSpecialRuleChecked == true)
                {
                    if (SpecialText == 0)
                    {
                        MessageBox.Show("特殊数据错误");
                        return;
                    }
                    // Special rules compare only WallThickParameterOne, as rule two does.
                    foreach (var item in QuanLiangRuleDatas.Where(c => c.WallThickRuleType == WallRuleType.Special))
                    {
                        if (item.WallThickParameterOne == SpecialText)
                        {
                            MessageBox.Show("已存在该参数的规则");
                            return;
                        }
                    }

                    QuanLiangRuleData newRule = new QuanLiangRuleData() { WallThickRuleType = WallRuleType.Special,
                    WallThickParameterOne = SpecialText};
                    QuanLiangRuleDatas.Add(newRule);
                    RuleSelectedItem = newRule;
                }

                // Reached after a successful add, or when no branch matched. Every validation
                // failure returns before this point, which leaves the enable flags unchanged.
                WallThickDelegate();
            });

            DeleteCommand = new DelegateCommand(() =>
            {
                // With nothing selected, the command does nothing and the flags are not
                // recomputed.
                if (RuleSelectedItem == null)
                    return;
                // Recomputing the flags after removal sets a type's flag back to true once its
                // last rule is gone.
                QuanLiangRuleDatas.Remove(RuleSelectedItem);
                WallThickDelegate();
            });

            ClearCommand = new DelegateCommand(() =>
            {
                // An empty collection makes ChangeRuleEnable set all three rule flags to true.
                QuanLiangRuleDatas.Clear();
                WallThickDelegate();
            });

            ConfirmCommand = new DelegateCommand<Window>((win) =>
            {
                #region 保存模式
                // A fresh mode is built on every confirm, so a rule whose flag is false stays
                // unset in the result. Rule two and Special fill only DataOne.
                LayoutMode = new QuanLiangLayoutRuleMode();
                if (RuleOneEnable == true)
                {
                    LayoutMode.RuleOne = true;
                    LayoutMode.RuleOneData = new WallThickData() { DataOne = RuleOneTextOne, DataTwo = RuleOneTextTwo };
                }
                if (RuleTwoEnable == true)
                {
                    LayoutMode.RuleTwo = true;
                    LayoutMode.RuleTwoData = new WallThickData() { DataOne = RuleTwoText };
                }
                if (RuleThreeEnable == true)
                {
                    LayoutMode.RuleThree = true;
                    LayoutMode.RuleThreeData = new WallThickData() { DataOne = RuleThreeTextOne, DataTwo = RuleThreeTextTwo };
                }
                if (IsSpecialRuleChecked == true)
                {
                    LayoutMode.RuleSpecial = true;
                    LayoutMode.RuleSpecialData = new WallThickData() { DataOne = SpecialText };
                }
                #endregion
                // The outcome is recorded before Close, so anything that reads IsCancelled or
                // LayoutMode after the dialog closes sees this confirm.
                IsCancelled = false;
                win.Close();
            });

            CancelCommand = new DelegateCommand<Window>((win) =>
            {
                IsCancelled = true;
                win.Close();
            });

            SelectWallLayoutCommand = new DelegateCommand<Window>((win) =>
            {
                       // The callback receives a as the total wall count, b as the walls that
                       // match a rule, and c as optional extra text.
                       GetAutoLayoutInfos((a,b,c) => 
                       {
                           IsClearEnable = false;
                           // Example: if 7 walls were processed and 5 matched, the message reports
                           // 7, 5 and 2 unplaced. When either count is zero, no message is shown
                           // and only the Explain text is restored.
                           if (a > 0 && b > 0) {
                               string text = string.Format("墙：共布置{0}道墙,其中{1}道墙符合布置规则，{2}道,未布置量筋.\r\n如需设置墙未布置量筋的原因，请点击手动布置按钮.\r\n", a, b, a - b);
                               if (c != null) {
                                   text += string.Format("{0}\r\n", c);
                               }
                               MessageBox.Show(text);
                           }
                           else
                           {
                               
                               RuleExplain(originalData);
                           }
                       });
            });

            ManualSettingCommand = new DelegateCommand<Window>((win) =>
            {
                // The helper is given a lambda that runs SelectWallLayoutCommand with a null
                // window, which that command's lambda never reads. If the helper returns true, the
                // user is told to run wall selection first and manual layout is skipped.
                if (CommonHandleHelper.HandleHelper.CommandInvalidWithWindow(() => { this.SelectWallLayoutCommand.Execute(null);}))
                {
                    MessageBox.Show("请先执行”手动选择墙线“");
                    return;
                }
                // A null wall list is passed straight to ManualLayout.
                ManualLayoutExecute(null);
            });

            SelectLevelCommand = new DelegateCommand<Window>((win) =>
            {
                // The layer window is modal and owned by the calling window, so this command
                // returns only after that window closes.
                IsClearEnable = true;
                SelectLayerWindow window;
                window = new SelectLayerWindow() { Owner = win };
                window.ShowDialog();
            });

            // Passes the selected item as the source, so its own Explain is written back onto it,
            // and nothing happens when the selection is null.
            SelectItemChangeCommand = new DelegateCommand(() => RuleExplain(RuleSelectedItem));

            
        }

        /// <summary>
        /// 启用规则
        /// </summary>
        void ChangeRuleEnable()
        {
            // Special rules are never counted here. Only the three wall-thickness types drive the
            // flags.
            if (QuanLiangRuleDatas.Count == 0)
            {
                RuleOneEnable = true;
                RuleTwoEnable = true;
                RuleThreeEnable = true;
            }
            else
            {
                if (QuanLiangRuleDatas.Any(c => c.WallThickRuleType == WallRuleType.LessEqualThan))
                {
                    RuleOneEnable = false;
                }
                else
                    RuleOneEnable = true;
                if (QuanLiangRuleDatas.Any(c => c.WallThickRuleType == WallRuleType.AutoEqualWallThick))
                {
                    RuleTwoEnable = false;
                }
                else
                    RuleTwoEnable = true;
                if (QuanLiangRuleDatas.Any(c => c.WallThickRuleType == WallRuleType.GreatEqualThan))
                {
                    RuleThreeEnable = false;
                }
                else
                    RuleThreeEnable = true;
            }
        }

        public void InitData()
        {
            // Both thickness thresholds default to 200 before any data is loaded.
            selectedWallThickLess = 200;
            selectedWallThickMore = 200;
            isSpecialRuleChecked = false;

            // CommonHandle wraps the RPC call. A null result is replaced with an empty list so
            // bindings always get a collection.
            LayerNameList = CommonHandleHelper.HandleHelper.CommonHandle(new Func<IList<string>>(() =>
            {
                return CommonProvider.CommonQueryRpcService.GetLayerNamesByMajorType(CoreBimCode.CBN_Architecture.ToString(), EnumDataCategory.PipeLine);
            }), null, EnumCallerType.Model_UI);
            if (LayerNameList == null)
                LayerNameList = new List<string>();

            // Loads the saved rules for the "All" key and falls back to an empty collection on
            // null. WallThickDelegate then sets the enable flags from whatever was loaded.
            QuanLiangRuleDatas = CommonHandleHelper.HandleHelper.CommonHandle<ObservableCollection<QuanLiangRuleData>>(() =>
            {
                return CommonProvider.QuanLiangRuleDatasProvider.GetSelectedLayerQuanLiangRuleDatas("All");
            }, null, EnumCallerType.Model_UI);
            if (QuanLiangRuleDatas == null)
                QuanLiangRuleDatas = new ObservableCollection<QuanLiangRuleData>();
            WallThickDelegate();

            BianHaoList = FeetUtils.GetConnectorsNumberList();
            // Unlike the two lists above, these resource lists are assigned directly with no null
            // fallback.
            Materials = CommonProvider.LocalLayoutResourceProvider.LayoutTypeMapMaterial.Values.ToList();
            WallThickRange = CommonProvider.LocalLayoutResourceProvider.WallThickRange;
            // Only the Name of each LayoutDistance resource is kept, in the order the provider
            // returns them.
            QuanLiangSizeRange = CommonProvider.LocalLayoutResourceProvider.BaseResourceProvider.GetResources<LayoutDistance>().Select(c => c.Name).ToList();
            JitPath = CommonProvider.FileProvider.GetResource("DatabaseInstall", "量筋布置图集");
        }
        #region Command Methond

        /// <summary>
        /// 更新规则数据
        /// </summary>
        void WallThickDelegate()
        {
            // The only step is recomputing the rule enable flags. Every path that changes the rule
            // collection goes through here.
            ChangeRuleEnable();
        }

        /// <summary>
        /// 自动布置墙线
        /// </summary>
        public void GetAutoLayoutInfos(Action<int,int,string> action)
        {
            // The counters start at zero and the text at null. Any value the delegate does not set
            // reaches the callback unchanged, as (0, 0, null) in the worst case.
            string text = null;
            int notContainedWallCount = 0;
            int count = 0;
            QuanLiangLayoutInfos = CommonHandleHelper.HandleHelper.CommonHandle<List<QuanLiangLayoutInfo>>(() =>
              {
                  // The out values are written into the captured locals, which is how they escape
                  // the CommonHandle delegate.
                  var QuanLiangLayouts = CommonProvider.QuanLiangLayoutInfosProvider.AutoLayout(out notContainedWallCount,out count) ;
                  var result = CommonProvider.LocalLayoutResourceProvider.SetQuanLiangLayoutInfoResources(QuanLiangLayouts);
                  if (notContainedWallCount > 0) {
                      // The extra rule text is fetched only when at least one wall matched no
                      // rule.
                      text = CommonProvider.QuanLiangLayoutInfosProvider.NotContainedWallRuleText;
                  }
                  return result;
              }, null, EnumCallerType.Model_UI);
            // The callback always runs after the handled call. The first argument is the sum of
            // the two counters: for example, count 5 and notContainedWallCount 2 give (7, 5,
            // text).
            action(count + notContainedWallCount, count, text);
        }

        /// <summary>
        /// 手动布置墙线
        /// </summary>
        public IList<QuanLiangLayoutInfo> ManualLayoutExecute(IList<IWall> wallList)
        {
            // This manual result is stored first but is then replaced, because GetAutoLayoutInfos
            // below assigns QuanLiangLayoutInfos again. The return value is therefore the
            // automatic layout's list.
            this.QuanLiangLayoutInfos = CommonHandleHelper.HandleHelper.CommonHandle<List<QuanLiangLayoutInfo>>(() =>
              {
                  var QuanLiangLayouts= CommonProvider.QuanLiangLayoutInfosProvider.ManualLayout(wallList);
                  return CommonProvider.LocalLayoutResourceProvider.SetQuanLiangLayoutInfoResources(QuanLiangLayouts);
              }, null, EnumCallerType.Model_UI);
            this.GetAutoLayoutInfos((a, b, c) => 
            {
                // When both counts are positive, the rule text from the provider takes priority,
                // then the beam count from RuleExplain(), and last the wall summary.
                if (a > 0 && b > 0) {
                    if (c != null)
                    {
                        RuleSelectedItem.Explain = c;
                    }
                    else {
                        string result = this.RuleExplain();
                        if (result != null)
                        {
                            RuleSelectedItem.Explain = result;
                        }
                        else
                        {
                            RuleSelectedItem.Explain = string.Format("墙：共布置{0}道墙,其中{1}道墙符合布置规则，{2}道,未布置量筋.", a, b, a-b);
                        }
                    }
                }
                else
                {
                    // The wall summary is written when nothing matched. Otherwise the Explain text
                    // is restored from originalData.
                    if (b == 0)
                    {
                        RuleSelectedItem.Explain = string.Format("墙：共布置{0}道墙,其中{1}道墙符合布置规则，{2}道,未布置量筋.", a, b, a - b);
                    }
                    else
                        RuleExplain(originalData);
                }
            });
            return QuanLiangLayoutInfos;
        }

        /// <summary>
        /// 规则解释
        /// </summary>
        /// <returns></returns>
        private string RuleExplain()
        {
            // Uses the list last stored in QuanLiangLayoutInfos. An empty list returns null, which
            // sends ManualLayoutExecute to its wall-count fallback.
            int count = QuanLiangLayoutInfos.Count();
            if (count > 0)
            {
                return string.Format("梁：共布置{0}道梁", count);
            }
            return null;
        }
        /// <summary>
        /// 规则显示
        /// </summary>
        /// <param name="originalData"></param>
        private void RuleExplain(QuanLiangRuleData originalData)
        {
            // Either reference being null makes this a no-op, which keeps the callbacks from
            // overwriting Explain with nothing.
            if (RuleSelectedItem == null || originalData == null)
                return;
            RuleSelectedItem.Explain = originalData.Explain;
        }

        private int QuanLiangLayoutInfoslength()
        {
            // Returns the traversal provider's result. The detailed info list comes back through
            // the out parameter and is discarded.
            return CommonHandleHelper.HandleHelper.CommonHandle(() =>
            {
                IList<ViewQuanLiangLayoutInfo> infoLists;
                return CommonProvider.WallQuanLiangTraversalProvider.TraversalQuanLiangInfo(out infoLists);
            }, null, EnumCallerType.Model_UI);
        }

        private IList<double> SetColTraveValue()
        {
            // Each length starts at zero, so any value not read inside the handled delegate is
            // returned as 0.
            double traverseLength = 0;
            double traverseLength2 = 0;
            double traverseKPLength = 0;
            double traverseKPLength2 = 0;
            double originalLength = 0;
            CommonHandleHelper.HandleHelper.CommonHandle(() =>
            {
                var BatchQuanLiang = CommonProvider.QuanLiangLayoutProvider;
                traverseLength = BatchQuanLiang.QuanLiangLengthColTrave;
                traverseLength2 = BatchQuanLiang.QuanLiangLengthColTrave2;
                traverseKPLength = BatchQuanLiang.QuanLiangLengthColTraveKP;
                traverseKPLength2 = BatchQuanLiang.QuanLiangLengthColTraveKP2;
                originalLength = BatchQuanLiang.OrigionGonJinLength;
            }, null, EnumCallerType.Model_UI);
            // The order is fixed: the two traverse lengths, the two KP lengths, then the original
            // length.
            return new List<double> { traverseLength, traverseLength2, traverseKPLength, traverseKPLength2, originalLength };
        }

        #endregion

        private bool VerifyPropertyWallumessage(QuanLiangRuleData a)
        {
            // Returns true when a rule is missing a required value. The two-value types need both
            // parameters to be nonzero, and the single-value types need the first. For example,
            // LessEqualThan with (0, 300) returns true. Any other rule type returns false.
            if (a.WallThickRuleType == WallRuleType.LessEqualThan && (a.WallThickParameterOne == 0 || a.WallThickParameterTwo == 0))
            {
                return true;
            }
            else if (a.WallThickRuleType == WallRuleType.AutoEqualWallThick && a.WallThickParameterOne == 0)
            {
                return true;
            }
            else if (a.WallThickRuleType == WallRuleType.GreatEqualThan && (a.WallThickParameterOne == 0 || a.WallThickParameterTwo == 0))
            {
                return true;
            }
            else if (a.WallThickRuleType == WallRuleType.Special && a.WallThickParameterOne == 0)
            {
                return true;
            }
            return false;
        }

    


        private bool ConversionList(QuanLiangRuleData a)
        {
            // A null rule counts as failing, the same as a rule with a zero parameter.
            if (a == null)
                return true;
            else
                return VerifyPropertyWallumessage(a);
        }
    }
}
