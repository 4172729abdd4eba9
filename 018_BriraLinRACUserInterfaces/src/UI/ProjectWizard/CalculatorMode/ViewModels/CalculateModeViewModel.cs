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
using System.IO;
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
            isFirstIn = true;
        }

        /// <summary>
        /// The rule service's conversion rules of the project's components, its quantity classes (cached),
        /// the method tree node chosen and its work method's relation.
        /// </summary>
        public List<BriraLin.RAC.Plugin.Extend.Model.DeConversionInformation> ComponentConversionList { get; } = new List<BriraLin.RAC.Plugin.Extend.Model.DeConversionInformation>();

        public List<BriraLin.RAC.Core.Common.Structures.StringWithId> Caches { get; } = new List<BriraLin.RAC.Core.Common.Structures.StringWithId>();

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
            var window = MefContainer.Container.GetExportedValue<GroupNumberWindow>();
            window.ShowDialog();
        }
        #endregion
        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化页面信息: the project's name, the quota (定额) and bill (清单) rule databases with
        /// the active ones chosen, and the calculation mode.
        /// </summary>
        public void InitData(bool isDeMode)
        {
            try
            {
                // Without the imported services the page is left unfilled. RationList and BillList
                // keep their previous values, which are null on first use.
                if (CalDbDataManager == null || SoftwareDataService == null)
                {
                    return;
                }
                //显示链接管理
                IsShowLinkDocumentWindow = !isDeMode;
                var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
                HasLinkInstance = model != null && model.LinkRevitModels != null && model.LinkRevitModels.Count > 0;
                //算量名称
                ProName = model == null || string.IsNullOrEmpty(model.PathName) ? string.Empty : Path.GetFileNameWithoutExtension(model.PathName);

                //定额规则
                RationList = DbNames(Mode.De);
                var ration = CalDbDataManager.GetActiveDbData(Mode.De);
                RationName = ration == null ? null : ration.DbName;

                //清单规则
                BillList = DbNames(Mode.Qd);
                var bill = CalDbDataManager.GetActiveDbData(Mode.Qd);
                BillName = bill == null ? null : bill.DbName;

                //零楼地面标高
                FloorZeroHeight = 0;

                // The list and rate flags are set only while neither three-column mode is active.
                // This keeps a three-column choice from being overwritten on re-initialisation.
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
                // Any failure during setup is shown to the user instead of being thrown to the
                // caller, so a partly filled page can remain.
                MessageBox.Show("构建算量设置界面，抛出异常:"+ex);
            }
            
        }
        /// <summary>
        /// 把设置页面信息更新到模型信息当中: the chosen database of the calculation mode becomes the
        /// active one of its mode.
        /// </summary>
        public void UpdataToProject()
        {
            try
            {
                if (IsDeMode)
                {//定额计算模式下，只设定额规则
                    Activate(Mode.De, RationName);
                }
                else
                {
                    // A bill name that names no bill database is refused and nothing changes.
                    if (string.IsNullOrEmpty(BillName) || !DbNames(Mode.Qd).Contains(BillName))
                    {
                        MessageBox.Show("专业错误");
                        return;
                    }
                    Activate(Mode.Qd, BillName);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown instead of being rethrown.
                MessageBox.Show("工程信息录入更改时，出现异常:" +ex);
            }
          
        }

        /// <summary>
        /// The names of the rule databases of a mode.
        /// </summary>
        private IList<string> DbNames(Mode mode)
        {
            IDictionary<string, CalDbData> dbs;
            if (CalDbDataManager.CalDbDict == null || !CalDbDataManager.CalDbDict.TryGetValue(mode, out dbs))
            {
                return new List<string>();
            }
            return dbs.Values.Select(d => d.DbName).ToList();
        }

        /// <summary>
        /// Makes the database of that name the only active one of its mode; an unknown name
        /// changes nothing.
        /// </summary>
        private void Activate(Mode mode, string dbName)
        {
            IDictionary<string, CalDbData> dbs;
            if (string.IsNullOrEmpty(dbName) || CalDbDataManager.CalDbDict == null || !CalDbDataManager.CalDbDict.TryGetValue(mode, out dbs)
                || !dbs.Values.Any(d => d.DbName == dbName))
            {
                return;
            }
            foreach (var db in dbs.Values)
            {
                db.IsActive = db.DbName == dbName;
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
