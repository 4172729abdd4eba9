/*
 * Imports an exported output-rule archive into the current project. A transactional database
 * session is opened first. The archive is then unzipped into a folder beside it, and its top-level
 * xml files are passed to BasicExchangeManager. The extraction folder is then deleted, and six
 * rule managers reload so that memory reflects the imported data. If the import throws, the error
 * is logged and shown, and the method returns without reloading.
 */
using BriraLin.RAC.Core.Core.ProjectExchange;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Output.OutputRule;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.Views.Dialog;
using BriraLin.RAC.Utilities.Diagnostics;
using BriraLin.RAC.Utilities.Logging;
using BriraLin.RAC.Utilities.Utility;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    using Log = BriraLin.RAC.Utilities.Logging.Log;

    /// <summary>
    /// 输出导入服务
    /// </summary>
    [Export(typeof(IOutputImportService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OutputImportService : IOutputImportService
    {
        #region 字段
        /// <summary>
        /// 内存数据管理器
        /// </summary>
        private IRevitModelManager _rmDataManage;
        /// <summary>
        /// 输出规则管理
        /// </summary>
        private IProjOutputRuleManager iProjOutputRuleManager;
        /// <summary>
        /// 事务管理
        /// </summary>
        private BriraLin.Framework.Database.IDbOperator _projectSession;
        #endregion

        #region 构造函数
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="RMDataManage"></param>
        [ImportingConstructor]
        public OutputImportService(IRevitModelManager RMDataManage)
        {
            // The injected manager supplies the database access, the project id and every manager
            // that is reloaded after an import.
            _rmDataManage = RMDataManage;
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// 输出导入
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public void OutputImport(string xmlFilePath)
        {
            CreateProjectSession(true);
            // The session is disposed at the end of the block, including on the early returns.
            using (_projectSession)
            {
                //解压
                var fastZip = new FastZip();
                string fileFilter = null;

                var outRuleSoureDir = xmlFilePath; //源目录
                // The extraction folder takes the archive's directory and base name, so
                // "exports/rules.zip" extracts to "exports/rules".
                var outRuleTargetDir = PathUtil.Combine(Path.GetDirectoryName(outRuleSoureDir), Path.GetFileNameWithoutExtension(outRuleSoureDir));
                fastZip.ExtractZip(outRuleSoureDir, outRuleTargetDir, fileFilter);

                //取出所有文件传入
                List<string> list = new List<string>();
                DirectoryInfo folder = new DirectoryInfo(outRuleTargetDir);
                // Only xml files directly inside the folder are collected; subfolders are not
                // searched.
                FileInfo[] fileInfo = folder.GetFiles("*.xml");
                foreach (FileInfo fi in fileInfo)
                {
                    list.Add(fi.FullName);
                }
                // This return comes before the try, so the finally cleanup does not run in this
                // case.
                if (list.Count <= 0)
                    return;

                // A new exchange manager is built over the model manager for each import.
                iProjOutputRuleManager = new BasicExchangeManager(_rmDataManage);
                try
                {
                    iProjOutputRuleManager.ImportProjOutputRuleConfig(list);
                }
                catch (Exception dbException)
                {
                    // The exception text is logged here, and the dialog helper logs a second,
                    // shorter entry.
                    Log.Singleton.Outlog(LogLevel.Error, "模型数据：引入工程失败:" + dbException);
                    ShowResetOutputDataDBErrorDialog();
                    return;
                }
                finally
                {
                    //导入后删除解压目录
                    if (Directory.Exists(outRuleTargetDir))
                        Directory.Delete(outRuleTargetDir, true);
                }
                // These reloads run only after a successful import and after the extraction folder
                // has been removed.
                _rmDataManage.ProjectOutputRuleManager.ReLoad();
                _rmDataManage.ProjectOutputCatagoryRuleManager.ReLoad();
                _rmDataManage.ProjectQuantitRuleManager.ReLoad();
                _rmDataManage.OutPutFactorManager.ReLoad();
                _rmDataManage.MaterialRuleManager.ReLoad();
                _rmDataManage.QuantitiesCalculationManager.ReLoad();
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 创建工程会话
        /// </summary>
        /// <param name="useTransaction"></param>
        private void CreateProjectSession(bool useTransaction)
        {
            // Each call replaces the stored session, which OutputImport then scopes with using.
            _projectSession = _rmDataManage.DbAccess.Connect(_rmDataManage.ProjectId, useTransaction);
        }
        /// <summary>
        /// 操作数据库失败
        /// </summary>
        private void ShowResetOutputDataDBErrorDialog()
        {
            Log.Singleton.Outlog(LogLevel.Error, "模型数据：引入工程失败");

            // A non-zero host window handle selects the BriraLinMessageBox; otherwise the standard
            // WPF MessageBox is used.
            if (!IntPtr.Zero.Equals(RevitServicesManager.GetWindowHandle()))
            {
                BriraLinMessageBox.ShowError("操作数据库失败");
            }
            else
            {
                MessageBox.Show("操作数据库失败");
            }
        }
        #endregion
    }
}
