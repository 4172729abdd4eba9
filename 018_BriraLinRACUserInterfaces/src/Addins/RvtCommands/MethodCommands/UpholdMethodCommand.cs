/*
 * Reads the newest check report back and, for each matching check number in it, applies a filter
 * to the current document through the ToFilterList extension. The text is cut at three levels:
 * into sections on "*\r\n", into blocks on "-\r\n", and, for blocks mentioning 图元先关系属性, into
 * lines. Sections containing the active method name are skipped. Each 编号 line is mapped to a
 * display label before its whole section is passed on.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.GclZaojiaAPI;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 构件修改
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class UpholdMethodCommand : BaseCommand
    {
        /// <summary>
        /// Reapplies results from the newest report 审查报告*.txt the report command wrote in the
        /// application root folder; returns Cancelled when there is none.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var assemblyDir = StartService.Instance.ConfigService.ApplicationRootFolder;
            // Files are ordered by last write time, not by name, so LastOrDefault picks the most
            // recently written report. With no match, path is null and File.Exists(null) returns
            // false.
            string path = Directory.GetFiles(assemblyDir, "审查报告*.txt").OrderBy(File.GetLastWriteTime).LastOrDefault();
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path,FileMode.Open))
                {
                    // The reader decodes UTF-8, matching the StreamWriter default that WriteReport
                    // relies on when it writes the report.
                    StreamReader sw = new StreamReader(fs, Encoding.UTF8);
                    string data = sw.ReadToEnd();
                    // Splitting on "*\r\n" relies on CRLF line endings. The asterisk banner that
                    // WriteReport writes ends up as one such piece, and RemoveEmptyEntries drops
                    // empty pieces between consecutive separators.
                    string[] str = data.Split(new String[] { "*\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var kv in str)
                    {
                        // Sections that contain Data.Instance.MethodName are skipped entirely; all
                        // other sections are searched.
                        if(!kv.Contains(Data.Instance.MethodName))
                        {
                            // Within a kept section, blocks are separated by "-\r\n", so a dash at
                            // the end of any line starts a new block.
                            string[] stra = kv.Split(new String[] { "-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var kvt in stra)
                            {
                                if (kvt != "")
                                {
                                    // Only blocks containing 图元先关系属性 are examined further; other
                                    // blocks are ignored.
                                    if (kvt.Contains("图元先关系属性"))
                                    {
                                        string[] strkys = kvt.Split(new String[] { "\r\n", }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (var kvts in strkys)
                                        {
                                            if (kvts != "")
                                            {
                                                // Contains is used rather than a prefix test, so any
                                                // line that mentions 编号 is treated as a number line.
                                                if (kvts.Contains("编号"))
                                                {
                                                    string textData = string.Empty;
                                                    // Only the exact prefix "编号:" is removed. A line
                                                    // such as "编号:Wall800" yields "Wall800", which the
                                                    // switch maps to its label; any other text left
                                                    // around the number leaves it unmatched.
                                                    string Number = kvts.Replace("编号:", "");
                                                    // An unlisted number leaves textData as
                                                    // string.Empty, and ToFilterList is still called
                                                    // with it.
                                                    switch (Number)
                                                    {
                                                        case "Rm50":
                                                            textData = "·【房间名称未填写】";
                                                            break;
                                                        case "Rm60":
                                                            textData = "·【房间多个名称】";
                                                            break;
                                                        case "Rm70":
                                                            textData = "·【房间门重叠】";
                                                            break;
                                                        case "Rm80":
                                                            textData = "·【房间窗重叠】";
                                                            break;
                                                        case "Rm90":
                                                            textData = "·【防火分区不是矩形】";
                                                            break;
                                                        case "Rm100":
                                                            textData = "·【防火分区重叠】";
                                                            break;
                                                        case "Rm110":
                                                            textData = "·【防火分区被房间含住】";
                                                            break;
                                                        case "Rm120":
                                                            textData = "·【房间屏幕坐标重叠】";
                                                            break;
                                                        case "Rm130":
                                                            textData = "·【防火分区存在多个名称】";
                                                            break;
                                                        case "Wall740":
                                                            textData = "·【同位置多面墙】";
                                                            break;
                                                        case "Wall800":
                                                            textData = "·【墙类型属性不符】";
                                                            break;
                                                        case "Wall810":
                                                            textData = "·【内墙同位置重叠】";
                                                            break;
                                                        case "Wall820":
                                                            textData = "·【内墙外墙重叠】";
                                                            break;
                                                        case "Wall830":
                                                            textData = "·【内外墙部分重叠】";
                                                            break;
                                                        case "Wall840":
                                                            textData = "·【内外墙被包含】";
                                                            break;
                                                        case "Wall850":
                                                            textData = "·【2者关系未判断】";
                                                            break;
                                                    }
                                                    // The whole section kv, not the single line, is
                                                    // passed with the label. A section holding several
                                                    // 编号 lines therefore calls ToFilterList once per
                                                    // line with the same section text.
                                                    kv.ToFilterList(textData, DocumentService.Instance.CurrentDocument);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            sw.Close();
                        }
                    }
                   
                }
            }
            else
            {
                return Result.Cancelled;
            }
            // Succeeded is returned once a report file was found, whether or not any section
            // matched.
            return Result.Succeeded;
        }
    }
}
