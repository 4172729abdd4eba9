/*
 * Builds a Stimulsoft report from an external Excel workbook, and the database parameter is not
 * used. GenerateReport opens a fixed .xlsx file with NPOI, walks its sheets, finds a header row,
 * checks its column titles and turns the rows below it into DeFenHuanSuanModel items. Each parsed
 * sheet is converted to a DataTable and stored in the dt field, so the table from the last parsed
 * sheet is the one handed to the report. The number of imported MethodData entries, and for a
 * single entry its project name, then picks which DeFenHuanSuan template is created and bound to
 * dt. Layout problems end the call with null or with a FileErroeException.
 */
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportModel.Gcl.MethodSummary;
using System;
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report;
using Stimulsoft.Base.Drawing;
using BriraLin.RAC.UserInterfaces.UI.Report.Exceptions;
using System.ComponentModel.Composition;
using NPOI.XSSF.UserModel;
using System.IO;
using NPOI.HSSF.UserModel;
using System.Data;
using NPOI.SS.UserModel;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary
{
    /// <summary>
    /// 模型导入数量差异统计对比表
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.MS_DeFenHuanSuan)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeFenHuanSuanProvider : BaseReportProvider
    {

        /// <summary>
        /// Filled by the MEF import. Only its Count, and the first entry's project name when it
        /// holds exactly one entry, are read, and only to choose the report template.
        /// </summary>
        [Import]
        private List<MethodData> source;

        public override ReportType ReportType
        {
            get { return ReportType.MS_DeFenHuanSuan; }
        }
        /// <summary>
        /// Written after each parsed sheet and read by the template switch at the end of
        /// GenerateReport. With CreationPolicy.NonShared each importer gets its own provider
        /// instance, so this field is not shared across imports.
        /// </summary>
        private DataTable dt;
        public override StiReport GenerateReport(IDbOperator database, bool isPreview)
        {
            //获取Excel文件
            string fileName = @"需要整理.xlsx";
            string filePath = string.Empty;
            // File.Exists resolves a relative name against the current directory. When it returns
            // false, the path is built explicitly from Directory.GetCurrentDirectory(), and
            // File.OpenRead throws if the file is missing there too.
            if (!System.IO.File.Exists(fileName))
                filePath = System.IO.Directory.GetCurrentDirectory() + @"/" + fileName;
            else
                filePath = fileName;

            // Starts empty. If every sheet is skipped by the name check, this empty table is what
            // dt and the report receive.
            System.Data.DataTable data = new System.Data.DataTable();
            //打开并读取文件
            using (FileStream stream = File.OpenRead(filePath))
            {
                XSSFWorkbook excel = new XSSFWorkbook(stream);
                //读取工作表开始
                for (int rt = 0; rt < excel.NumberOfSheets; rt++) {//遍历所有Sheet
                    XSSFSheet sheet = excel.GetSheetAt(rt) as XSSFSheet;
                    List<DeFenHuanSuanModel> modelList = new List<DeFenHuanSuanModel>();
                    // Sheets whose name contains "Sheet", such as a default "Sheet1", are skipped,
                    // so only renamed sheets are parsed.
                    if (sheet.SheetName.Contains("Sheet")){
                        continue;}

                    // Scans from row 0 until column 0 holds exactly the expected header text.
                    // rowseach then holds the header row index, for example 3 when three title
                    // rows come before it.
                    int rowseach=0;//查找起始行数
                    while (true)
                    {
                        {
                            
                            // GetRow returns null for a row that was never written, and GetCell
                            // returns null for an empty cell; such a blank row or empty first cell
                            // before the header is skipped like any other non-header row.
                            if (sheet.GetRow(rowseach) == null || sheet.GetRow(rowseach).GetCell(0) == null ||
                                sheet.GetRow(rowseach).GetCell(0).ToString() != "项目号")
                            {
                                // Giving up at 200 makes the whole call return null, not just skip
                                // this sheet.
                                rowseach++;
                                if (rowseach >= 200)// 暂时定义200行内，找不到项目号返回空
                                    return null;
                            }
                            else
                                break;
                        }
                    } //while循环标志找到

                    //读取表头
                    DeFenHuanSuanModel itme1 = new DeFenHuanSuanModel();
                    // Project holds the header text itself; items built from this sheet take the
                    // project code from the first column of their own row.
                    itme1.Project= sheet.GetRow(rowseach).GetCell(0).ToString();
                    //验证输入Excel文件内容完整性
                    if (sheet.GetRow(rowseach).GetCell(1).ToString() != "项目名称" ||
                        sheet.GetRow(rowseach).GetCell(2).ToString() != "BID" ||
                        sheet.GetRow(rowseach).GetCell(3).ToString() != "类型" ||
                        sheet.GetRow(rowseach).GetCell(4).ToString() != "模块" ||
                        sheet.GetRow(rowseach).GetCell(5).ToString() != "单元" ||
                        sheet.GetRow(rowseach).GetCell(6).ToString() != "内容" ||
                        sheet.GetRow(rowseach).GetCell(7).ToString() != "级") return null;


                    //获取项目算量数据，分几个文件还是一个文件的判断
                    int isEnd = 0; //用于判断到文件末尾，断开循环
                    // i is also rewritten inside the inner loop, so each item uses its own row
                    // plus its quantity row, and this loop's i++ then lands on the next item row.
                    for (int i = rowseach+1; i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);
                        DeFenHuanSuanModel item = new DeFenHuanSuanModel();
                         // A missing row or a blank project cell between items stops the whole
                         // report generation with null, even when earlier sheets were already
                         // parsed.
                         if (row == null || row.GetCell(0) == null)
                            return null;
                        
                        if (row.GetCell(0).ToString().Equals(""))
                            return null;
                        item = new DeFenHuanSuanModel();
                        // Cell 1, the project name column checked in the header, is not copied.
                        // Columns 2 to 9 map in order to BID, Type, Module, Unit, Contenet, Level,
                        // Contenets and Element, and Convert.ToString turns a missing cell into an
                        // empty string.
                        item.Project = row.GetCell(0).ToString();
                            item.BID = Convert.ToString(row.GetCell(2));
                        item.Type = Convert.ToString(row.GetCell(3));
                        item.Module = Convert.ToString(row.GetCell(4));
                        item.Unit = Convert.ToString(row.GetCell(5));
                        item.Contenet = Convert.ToString(row.GetCell(6));
                        item.Level = Convert.ToString(row.GetCell(7));
                        item.Contenets = Convert.ToString(row.GetCell(8));
                        item.Element = Convert.ToString(row.GetCell(9));
                        //获取成果测试算量
                        while (true)
                        {
                            // isEnd is pre-incremented, so the first probe reads the row right
                            // after the current item (isEnd becomes 1), the next reads one further
                            // (isEnd becomes 2). The branch conditions below depend on this value
                            // after the increment.
                            IRow RowNum = sheet.GetRow(rowseach + 1 + ++isEnd);
                            // A probe row counts as having a BID when cell 2 exists and as having
                            // an element when cell 9 exists. Only whether the cell exists is
                            // tested here, not whether its text is empty.
                            if (RowNum != null)
                            {//判断工作表是否结束，结束的判断依据是BID的内容结束，如果不满足判断读取出错
                                // These checks assume each item row is followed by one quantity
                                // row. At the first probe (isEnd 1), a row with both BID and
                                // element would be a second item with no quantity row. At the
                                // second probe (isEnd 2), a row with neither means the layout
                                // broke off. Both cases throw.
                                if (RowNum.GetCell(2) == null && RowNum.GetCell(9) == null&&isEnd==2)
                                    throw new BriraLin.RAC.UserInterfaces.UI.Report.Exceptions.FileErroeException("外部Excel文件BID和构件内容不匹配，或者存在格式错误。");
                                else if (RowNum.GetCell(2) != null && RowNum.GetCell(9) != null && isEnd==1)
                                    throw new BriraLin.RAC.UserInterfaces.UI.Report.Exceptions.FileErroeException("外部Excel文件BID和构件内容不匹配，或者存在格式错误。");
                                else if (RowNum.GetCell(2) != null && RowNum.GetCell(9) != null) {//什么都不做
                                }
                                else if (RowNum.GetCell(2) == null && RowNum.GetCell(9) == null && isEnd != 2)//在这里已经是文末了，将最后一个对象赋值
                                {
                                    modelList.Add(item);
                                    break;
                                }
                                else if (RowNum.GetCell(2) != null && RowNum.GetCell(9) == null&&RowNum.GetCell(10)!=null&&isEnd==1)
                                {
                                    // Example with the header on row 0: the item is on row 1, and
                                    // probe row 2 has a BID and a quantity in cell 10 but no
                                    // element. rowseach goes from 0 to 2, isEnd resets to 0 and i
                                    // becomes 2, which the for loop's i++ turns into row 3, the
                                    // next item row. int.Parse throws FormatException if cell 10
                                    // holds non-integer text.
                                    modelList.Add(item);//在检索到下一个BID未改变时，应有两行，只有这几行有算量
                                    rowseach += isEnd + 1;
                                    isEnd = 0;
                                    item.Quantity = int.Parse(RowNum.GetCell(10).ToString()); //读取下一行数据
                                    i = rowseach + 1 + isEnd - 1;
                                    break;

                                }
                                else throw new BriraLin.RAC.UserInterfaces.UI.Report.Exceptions.FileErroeException("外部Excel文件BID和构件内容不匹配，或者存在格式错误。");
                                //并将算量填充进去
                                if (RowNum.GetCell(10)==null) item.Quantity=0;//数据源有空的不会正常显示
                                else
                                    item.Quantity =int.Parse( RowNum.GetCell(10).ToString()); //读取下一行数据
                                // Reached only through the empty branch above, that is, when BID
                                // and element are both present at a probe after the first. The
                                // quantity just read, 0 when cell 10 is absent, stays on the item,
                                // and i moves to the probed row so the outer loop continues after
                                // it.
                                i = rowseach + 1 + isEnd - 1;
                                // A non-empty BID text ends the item. An empty BID string keeps
                                // probing further rows and re-reads the quantity each time.
                                if (!RowNum.GetCell(2).ToString().Equals(""))//如果已经到达下一个BID了，则将当前SHEET输出数据添加到临时数据列表
                                {
                                    modelList.Add(item);
                                    break;
                                }
                            }
                            else//当下一行为空，说明这一行就是文末一行
                            {
                                if (isEnd==0) modelList.Add(item);
                                // A missing probe row is treated as the end of this sheet's data,
                                // and rowseach is moved past it.
                                rowseach += isEnd + 1;//前移工作表的起始行数
                                                      //这一步判断whil循环外部是否达到文件的最后行
                                if (sheet.GetRow(2 + isEnd).GetCell(0) != null)//如果下一行不为0，结束内部循环，开启外部循环
                                    isEnd = 0;
                                break;
                            }
                        }
                    }
                        // ToDataTable builds the table from this sheet's model list. Because data
                        // is replaced for every parsed sheet, rows from earlier sheets do not
                        // reach the report.
                        data = IReportProvider.ToDataTable<DeFenHuanSuanModel>(modelList);

                        // Protection applies only to the in-memory workbook. This method never
                        // writes the workbook back, and the stream was opened read-only.
                        sheet.ProtectSheet("yes");

                        dt = data;
                    }

                    // Repeats the assignment, so dt also gets the empty table when no sheet was
                    // parsed.
                    dt = data;

            }
            StiReport report =null;
            // The template is chosen by how many MethodData entries were imported: counts 0 and 2
            // to 7 map to the m2 through m8 templates in turn, and 1 is decided by project name.
            // Every branch registers dt under the name "Table" and then passes both the report and
            // dt to StiExtendProvider.BindData.
            switch (source.Count)
            {
                case 0:
                    report = DeFenHuanSuan_m2.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 1://source.Count是确定有效数据源个数
                    // With one entry, the project name selects m4, m7 or m8 by substring, checked
                    // in this order. A name that matches none of them also gets m8, the same
                    // template as the third match.
                    if (source[0].Project.ProjectName.Contains("杭大西"))
                    {
                        report = DeFenHuanSuan_m4.CreateReport();
                        report.RegData("Table", dt);
                        return StiExtendProvider.BindData(report, dt);
                    }
                    else if (source[0].Project.ProjectName.Contains("方家泉"))
                    {
                        report = DeFenHuanSuan_m7.CreateReport();
                        report.RegData("Table", dt);
                        return StiExtendProvider.BindData(report, dt);
                    }
                    else if (source[0].Project.ProjectName.Contains("合肥北"))
                    {
                        report = DeFenHuanSuan_m8.CreateReport();
                        report.RegData("Table", dt);
                        return StiExtendProvider.BindData(report, dt);
                    }
                    else
                    {
                        report = DeFenHuanSuan_m8.CreateReport();
                        report.RegData("Table", dt);
                        return StiExtendProvider.BindData(report, dt);
                    }
                case 2:
                    report = DeFenHuanSuan_m3.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 3:
                    report = DeFenHuanSuan_m4.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 4:
                    report = DeFenHuanSuan_m5.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 5:
                    report = DeFenHuanSuan_m6.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 6:
                    report = DeFenHuanSuan_m7.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                case 7:
                    report = DeFenHuanSuan_m8.CreateReport();
                    report.RegData("Table", dt);
                    return StiExtendProvider.BindData(report, dt);
                // Counts above 7 end in a FileErroeException instead of a report.
                default: throw new BriraLin.RAC.UserInterfaces.UI.Report.Exceptions.FileErroeException("外部Excel文件I足质量不符合规范");

            }
        }
    }
}
