/*
 * Builds the Stimulsoft report for one method detail of the first checked-out method item, or
 * shows a message and returns null when there is none. It first picks the method item and its one
 * detail whose report type matches this provider, then gets a picture of the detail views. The
 * picture comes either through a "getPhoto" operate and ViewDataCache, or by capturing the views
 * directly. Next it merges the method detail data with time nodes into rows and groups them into a
 * DataSet. Last it fills the inherited _stiReport with a database connection, parameters, dates
 * and that table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Common;
using BriraLin.RAC.Common.Dtos.Time;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Parameter;
using Stimulsoft.Report;
using System.Data.SqlClient;
using System.Data;
using System.Windows;
using IDbConnection = System.Data.IDbConnection;
using System.Windows.Controls;
using System.IO;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Business;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail
{
    /// <summary>
    /// 施工方法表-单位工程【单模式】
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.MD_DeModeDe)]
    public partial class DeModeDeProvider : BaseReportProvider
    {
        #region 重写基类方法

        /// <summary>
        /// 报表类型
        /// </summary>
        public override ReportType ReportType
        {
            get
            {
                // The MEF export attribute uses the same value, and GenerateReport matches it
                // against each detail's report type to find the detail to print.
                return ReportType.MD_DeModeDe;
            }
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        public override StiReport GenerateReport(IDbOperator idbOperator, bool isLocal)
        {
            //获取第一个
            MethodItemModel methodItem = MethodWorkUtility.GetFirstMethod(BIM4DModel.Instance.MethodWorkView, eu => eu.IsCheckOut);
            // Null means no method item passed the IsCheckOut filter, so the user is told and no
            // report is made.
            if (methodItem == null)
            {
                MessageBox.Show("请选择施工方法");
                return null;
            }
            // SingleOrDefault gives null when no detail matches this report type, but throws
            // InvalidOperationException when two or more details match it.
            MethodDetailModel detailItem = methodItem.MethodDetailList.SingleOrDefault(p => GetDetailReportType(p) == (int)this.ReportType);
            if (detailItem == null)
            {
                MessageBox.Show("请选择详图");
                return null;
            }
            // Stays null when the detail has no views; then PictureSource is never set and the
            // report gets no picture.
            MemoryStream imgMs = null;
            if (detailItem.DetailViews.Any())
            {
                #region 获取截图

                //判断是否处于当前编辑状态
                if (detailItem.DetailViews.Any(p => p.IsCheckOut))
                {
                    //由于\RvtWrapper存在导出图片方法，遂转移至相应界面，通过传回base64String给到此处，如图片过大需分序列传
                    Operate operate = new Operate("getPhoto");
                    // The operate runs against the method work view with this method's MTIF0003 as
                    // detail tag, and only a true result lets the image be read from the cache.
                    operate.UseDetailView = true;
                    operate.DetailTag = methodItem.MTIF0003;
                    bool getPhotoFlag = MethodWorkUtility.ExecuteOperate(BIM4DModel.Instance.MethodWorkView, operate);
                    if (getPhotoFlag == false)
                    {
                        MessageBox.Show("无法获取截图无法生成报表");
                        return null;
                    }
                    // Reads the image stream from ViewDataCache under the "StretchView" key, so it
                    // has to follow a successful ExecuteOperate.
                    imgMs = ViewDataCache.Instance.Pop<MemoryStream>("StretchView");
                }
                else
                {
                    // Distinct keeps a view that several detail rows share from being captured
                    // more than once.
                    List<string> detailViews = detailItem.DetailViews.Select(p => p.VIEF0004).Distinct().ToList();
                    int width = 2560;
                    int height = 2560;
                    //如果同时开启了多个视图模板，将缩小图片;4：统一缩小为原来的25%
                    if (detailViews.Count > 1)
                    {
                        // With two or more views, 2560 / 4 gives a 640 by 640 capture size instead
                        // of 2560 by 2560.
                        width = width / 4;
                        height = height / 4;
                    }
                    //上下两个模型进行定位;如定位2D图形在3D图形上方位置：X、Z值要处理到2D图形最左下起始点；
                    //现需求做：3D截无遮罩图形+2D截无遮罩图形，配置2D、3D等位。
                    //如要做3D截无遮罩图形+2D截无遮罩图形,配置3D、2D等位。则把上下两个UserControl交换。
                    imgMs = MethodWorkUtility.CaptureViews(detailViews, ViewCaptureMode.Default, new UserControl[] { BIM4DModel.Instance.UpperViewControl, BIM4DModel.Instance.LowerViewControl }, width, height);
                }

                #endregion
            }
            #region 附加表的数据

            //施工进度
            List<MethodDetailData> mainData = MethodWorkUtility.GetMethodDetailData(detailItem, methodItem.MTIF0003);
            // Item2 of the tuple from GetBPModels is the model list for the method's business
            // package; the model ids are used only in the internal-version branch.
            BPManagementBusiness bPManagementBusiness = new BPManagementBusiness();

            //当前BP版本模型
            List<BPModelInfo> models = bPManagementBusiness.GetBPModels(methodItem.BusinessPackageView).Item2;
            //从数据服务获取
            List<TimeNodeInfo> allTimeNodes = null;
            // The internal version asks for time nodes by the package's model ids. Otherwise they
            // are fetched by MTIF0004 and each TimeNodeDto is converted with
            // GclUtility.ToTimeNodeInfo, so both branches end with a List<TimeNodeInfo>.
            if (BIM4DModel.Instance.Config.IsInternalVersion)
            {
                allTimeNodes = BIM4DModel.Instance.TimeNodeService.GetTimeNodesByModels(BPModhelper.GetModelIds(models));
            }
            else
            {
                List<TimeNodeDto> myTimeNodes = BIM4DModel.Instance.TimeNodeService.GetTimeNodes(methodItem.MTIF0004, true);
                allTimeNodes = myTimeNodes.Select(p => GclUtility.ToTimeNodeInfo(p)).ToList();
            }
            // The merged list feeds both the grouped table below and the overall plan and actual
            // date parameters set further down, with MTIF0041 and MTIF0042 as the extra arguments.
            List<MethodDetailData> dataSource = MethodWorkUtility.MergeTimeNodes(allTimeNodes, mainData, methodItem.MTIF0041, methodItem.MTIF0042);
            // Rows are grouped by name, start time and duration, so identical tasks collapse into
            // one report row. Begin and end take year, month and day together from the earliest and
            // latest row of the group, so the printed dates are always real dates.
            var srcData = from ap in dataSource
                          orderby ap.MD_PLANSTART
                          group ap by new
                          {
                              // A group key of name, start time and duration means rows that
                              // differ only in their dates still fall into one group.
                              ap.MD_NAME,
                              ap.MD_STARTTIME,
                              ap.MD_LENGTHOFTIME,
                          }
                              into temp
                              select new
                              {
                                  MD_NAME = temp.Key.MD_NAME,
                                  MD_STARTTIME = temp.Key.MD_STARTTIME,
                                  MD_LENGTHOFTIME = temp.Key.MD_LENGTHOFTIME,
                                  MD_STATUSMAP = "",
                                  BeginYear = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).First().MD_YEAR,
                                  BeginMonth = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).First().MD_MONTH,
                                  BeginDay = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).First().MD_DATE,
                                  EndYear = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).Last().MD_YEAR,
                                  EndMonth = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).Last().MD_MONTH,
                                  EndDay = temp.OrderBy(p => p.MD_YEAR).ThenBy(p => p.MD_MONTH).ThenBy(p => p.MD_DATE).Last().MD_DATE,
                              };
            // Only the first table of this DataSet is registered with the report, in the last step
            // before returning.
            DataSet ds = KlcDynamicConverter.ToDataSet(srcData);
            #endregion

            #region 设置报表参数

            //设置基本参数
            //内部版本
            bool config          = BIM4DModel.Instance.Config.IsInternalVersion;
            // The same internal-version flag goes to all five lookups, so host, port, catalog,
            // user and password all come from the branch ConfigHelper picks for that flag.
            string SQL_HOST_OR_IP     = ConfigHelper.GetValue(config, fc => fc.Settings.Database, eu => eu.SqlHostOrIP);
            string SQL_PORT           = ConfigHelper.GetValue(config, fc => fc.Settings.Database, eu => eu.SqlPort);
            string SQL_CATALOG        = ConfigHelper.GetValue(config, fc => fc.Settings.Database, eu => eu.SqlCatalog);
            string SQL_USER_NAME      = ConfigHelper.GetValue(config, fc => fc.Settings.Database, eu => eu.SqlUserName);
            string SQL_USER_PASSWORD  = ConfigHelper.GetValue(config, fc => fc.Settings.Database, eu => eu.SqlUserPassword);
            //数据库连接
            IDbConnection dbConnection = new SqlConnection(string.Format(@"Data Source={0}\SQLEXPRESS,{1};Initial Catalog={2};Integrated Security=False;User ID={3};Password={4};Connect Timeout=60;pooling=true;min pool size=200;max pool size=10000;packet size=8192;Encrypt=false;Application Name=BIMWay", SQL_HOST_OR_IP, SQL_PORT, SQL_CATALOG, SQL_USER_NAME, SQL_USER_PASSWORD));
            // The connection is built from the five settings against the SQLEXPRESS named instance
            // on the given host and port, and is handed to the report as its data source without
            // being opened here.
            _stiReport.ReportDataSource = dbConnection;
            _stiReport.ReportName = "施工方法表-单位工程【单模式】";

            //主表参数
            _stiReport["MTIF0003"] = methodItem.MTIF0003;
            // Each report variable is named after the method item property it is copied from.
            // MTIF0041 and MTIF0042 are the same values passed to MergeTimeNodes above.
            _stiReport["MTIF0004"] = methodItem.MTIF0004;
            _stiReport["MTIF0005"] = methodItem.MTIF0005;
            _stiReport["MTIF0006"] = methodItem.MTIF0006;
            _stiReport["MTIF0007"] = methodItem.MTIF0007;
            _stiReport["MTIF0008"] = methodItem.MTIF0008;
            _stiReport["MTIF0009"] = methodItem.MTIF0009;
            _stiReport["MTIF0010"] = methodItem.MTIF0010;
            _stiReport["MTIF0011"] = methodItem.MTIF0011;
            _stiReport["MTIF0012"] = methodItem.MTIF0012;
            _stiReport["MTIF0013"] = methodItem.MTIF0013;
            _stiReport["MTIF0014"] = methodItem.MTIF0014;
            _stiReport["MTIF0015"] = methodItem.MTIF0015;
            _stiReport["MTIF0016"] = methodItem.MTIF0016;
            _stiReport["MTIF0017"] = methodItem.MTIF0017;
            _stiReport["MTIF0018"] = methodItem.MTIF0018;
            _stiReport["MTIF0019"] = methodItem.MTIF0019;
            _stiReport["MTIF0040"] = methodItem.MTIF0040;
            _stiReport["MTIF0043"] = methodItem.MTIF0043;
            _stiReport["MTIF0041"] = methodItem.MTIF0041;
            _stiReport["MTIF0042"] = methodItem.MTIF0042;
            _stiReport["MTIF0046"] = methodItem.MTIF0046;
            _stiReport["MTIF0047"] = methodItem.MTIF0047;
            _stiReport["MTIF0048"] = methodItem.MTIF0048;
            _stiReport["MTIF0050"] = methodItem.MTIF0050;
            _stiReport["MTIF0051"] = methodItem.MTIF0051;
            _stiReport["MTIF0052"] = methodItem.MTIF0052;
            _stiReport["MTIF0053"] = methodItem.MTIF0053;
            _stiReport["MTIF0054"] = methodItem.MTIF0054;
            _stiReport["MTIF0055"] = methodItem.MTIF0055;
            _stiReport["MTIF0056"] = methodItem.MTIF0056;
            _stiReport["MTIF0057"] = methodItem.MTIF0057;
            _stiReport["MTIF0058"] = methodItem.MTIF0058;
            _stiReport["MTIF0059"] = methodItem.MTIF0059;
            _stiReport["MTIF0068"] = methodItem.MTIF0068;
            _stiReport["MTIF0069"] = methodItem.MTIF0069;
            // ApproveUserName is the only main-table value here whose key is not an MTIF code.
            _stiReport["ApproveUserName"] = methodItem.ApproveUserName;

            //图片
            if (imgMs != null)
            {
                // Set only when a picture was obtained; the stream is decoded into a
                // System.Drawing.Image before ImageHelper converts it for the report.
                _stiReport["PictureSource"] = ImageHelper.ConvertToReportImage(System.Drawing.Image.FromStream(imgMs));
            }

            //详图参数（截图/备注/编制人）
            _stiReport["OMGG0001"] = detailItem.OMGG0001;
            // OMGG0001 and OMGG0003 come from the chosen detail, not from the method item.
            _stiReport["OMGG0003"] = detailItem.OMGG0003;

            //根据时间段设置主表显示附加表数据
            DateTime beginTime = dataSource.Min(p => p.MD_PLANSTART);
            // With the Min above, this spans the merged data from earliest planned start to latest
            // planned end. Both calls throw InvalidOperationException when dataSource is empty.
            DateTime endTime = dataSource.Max(p => p.MD_PLANEND);

            // Each value comes from the first row in dataSource order that has a value, not from
            // the earliest or latest one. It is null when no row has one, which turns into empty
            // strings below.
            DateTime? realBeginTime = dataSource.Where(p => p.MD_ACTUALSTART.HasValue).Select(p => p.MD_ACTUALSTART).FirstOrDefault();
            DateTime? realEndTime = dataSource.Where(p => p.MD_ACTUALEND.HasValue).Select(p => p.MD_ACTUALEND).FirstOrDefault();

            // The plan span is passed as separate integer year, month and day values, while the
            // actual dates below are passed as strings.
            _stiReport["BeginYear"] = beginTime.Year;
            _stiReport["BeginMonth"] = beginTime.Month;
            _stiReport["BeginDay"] = beginTime.Day;
            _stiReport["EndYear"] = endTime.Year;
            _stiReport["EndMonth"] = endTime.Month;
            _stiReport["EndDay"] = endTime.Day;

            //实际开始结束时间-实际开始年
            _stiReport["RealBeginYear"] = realBeginTime == null ? "" : realBeginTime.Value.Year.ToString();
            //实际开始结束时间-实际开始月
            _stiReport["RealBeginMonth"] = realBeginTime == null ? "" : realBeginTime.Value.Month.ToString();
            //实际开始结束时间-实际开始日
            _stiReport["RealBeginDay"] = realBeginTime == null ? "" : realBeginTime.Value.Day.ToString();
            //实际开始结束时间-实际结束年
            _stiReport["RealEndYear"] = realEndTime == null ? "" : realEndTime.Value.Year.ToString();
            //实际开始结束时间-实际结束月
            _stiReport["RealEndMonth"] = realEndTime == null ? "" : realEndTime.Value.Month.ToString();
            //实际开始结束时间-实际结束日
            _stiReport["RealEndDay"] = realEndTime == null ? "" : realEndTime.Value.Day.ToString();

            #endregion

            //从加载出的dataset中取子集Table
            _stiReport.RegData(ds.Tables[0]);

            // Returns the same inherited report instance, now holding the connection, parameters,
            // picture and grouped table; every failure path above returns null instead.
            return _stiReport;
        }

        #endregion
    }
}
