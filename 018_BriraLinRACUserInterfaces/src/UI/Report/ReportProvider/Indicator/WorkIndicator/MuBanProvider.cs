/*
 * Builds the Stimulsoft report for the indicator's template quantity data. GenerateReport loads
 * the template file and strips its stored databases, then InitializeReport reads the real-work
 * models through ModelInterface, keeps those matching the current configuration, project and
 * location, and writes three named parameters into the report.
 */
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Models;
using Stimulsoft.Report;
using BriraLin.Framework.Database;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.Core.DB.Common;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.Log;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Indicator.WorkIndicator
{
    /// <summary>
    /// 【指标】 【工程量】 【模板中数据】 报表 Provider
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.WI_MuBan)]
    public class MuBanProvider : BaseIndicatorProvider
    {
        #region Property
        /// <summary>
        /// 报表类型
        /// </summary>
        public override ReportType ReportType
        {
            get
            {
                return ReportType.WI_MuBan;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// 生成报表
        /// </summary>
        public override StiReport GenerateReport( IDbOperator dbOperator, bool isWpf)
        {
            string rptFolder;

            // GetReportTemplate supplies the folder through the out parameter, and Load then fills
            // the report from MuBanRPTName inside that folder.
            StiReport report = GetReportTemplate(out  rptFolder);
            report.Load(FileHelper.CombinePath(rptFolder, MuBanRPTName));
            // Removes the database entries the loaded template carries before the parameters are
            // set.
            report.Dictionary.Databases.Clear();

            InitializeReport(report, isWpf);
            return report;
        }

        /// <summary>
        /// 设置报表数据
        /// </summary>
        private void InitializeReport(StiReport report, bool isWpf)
        {
            #region 参数

            string ReportName = "建筑工程量";
            string ProjectName = Current.Project.Name;
            string ProjectLocation = Current.ProjectLocation.Name;

            string pathology = Current.Configuration.ModelPathologyID;
            ModelInterface modelInterface = Current.UIApplication.InnerComponentManager.CreateComponent<ModelInterface>();
            List<RealWorkModel> totalRealWorkdModels = new List<RealWorkModel>();
            int ret = modelInterface.GetRealWorkModelCollection(out totalRealWorkdModels);
            LogUtil.Debug($"MuBanProvider GetRealWorkModelCollection totalRealWorkdModels = {totalRealWorkdModels?.Count}");
            // On a non-success code or a null list the method returns early, so the report comes
            // back with none of the three parameters below assigned.
            if (ret != (int)ReturnCode.RC_SUCCESS || totalRealWorkdModels == null)
            {
                return;
            }
            RealWorkModelCollection modelCollection = new RealWorkModelCollection();
            // && binds tighter than ||, so a pathology of "0" admits every model. Any other value
            // keeps a model only when its pathology, project GUID and location GUID all match the
            // current ones.
            modelCollection.AddRange(totalRealWorkdModels.Where(realWork => ("0" == pathology || realWork.PathologyID == pathology && realWork.ProjectID == Current.Project.GUID && realWork.ProjectLocationID == Current.ProjectLocation.GUID)));
            #endregion

            #region 报表参数赋值
            // The report indexer stores each value under the named report variable.
            report["ReportName"] = ReportName;
            report["ProjectName"] = ProjectName;
            report["ProjectLocation"] = ProjectLocation;
            #endregion
        }
        #endregion
    }
}
