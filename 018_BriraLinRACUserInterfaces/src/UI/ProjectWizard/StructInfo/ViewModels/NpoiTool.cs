/*
 * Reads and writes the structure info's 砼 and 砌体 tables as an Excel 2003 workbook held in one
 * field. OpenWorkbook loads a file, after which Sheet lists its sheet names and Import turns the
 * two named sheets into the project info's TclList and QtclList. Export builds a new workbook from
 * two row sequences and saves it. Both directions use the same five-column layout, with the header
 * in row 0 and data from row 1.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// The structure info tables in an Excel 2003 workbook: sheet "砼材料" (楼层, 构件, 材料名称,
    /// 强度等级, 搅拌制作) and sheet "砌体材料" (楼层, 构件, 砂浆名称, 砂浆等级, 砌体名称), each with
    /// a header row.
    /// </summary>
    public class NpoiTool
    {
        public const string TclSheet = "砼材料";
        public const string QtclSheet = "砌体材料";

        private static readonly string[] TclHeader = { "楼层", "构件", "材料名称", "强度等级", "搅拌制作" };
        private static readonly string[] QtclHeader = { "楼层", "构件", "砂浆名称", "砂浆等级", "砌体名称" };

        /// <summary>
        /// Set by OpenWorkbook or Export. Until one of them runs it is null, so Sheet is empty and
        /// Import finds no rows.
        /// </summary>
        private IWorkbook workbook;

        public void OpenWorkbook(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                // The workbook is read from the stream here, so the file is closed once the using
                // block ends.
                workbook = new HSSFWorkbook(stream);
            }
        }

        /// <summary>
        /// The workbook's sheets, by name (';' between two).
        /// </summary>
        public string Sheet
        {
            // Example: a workbook with the sheets 砼材料 and 砌体材料 gives "砼材料;砌体材料".
            get { return workbook == null ? string.Empty : string.Join(";", Enumerable.Range(0, workbook.NumberOfSheets).Select(i => workbook.GetSheetName(i))); }
        }

        /// <summary>
        /// The workbook's 砼 and 砌体 rows become the project info's tables.
        /// </summary>
        public void Import()
        {
            var tcl = new ObservableCollection<TongMaterialViewModel>();
            foreach (var cells in Rows(TclSheet))
            {
                tcl.Add(new TongMaterialViewModel { Layers = cells[0], Components = cells[1], ClName = cells[2], QdGrade = cells[3], Jbzz = cells[4] });
            }
            var qtcl = new ObservableCollection<QiTiMaterialViewModel>();
            foreach (var cells in Rows(QtclSheet))
            {
                qtcl.Add(new QiTiMaterialViewModel { Layers = cells[0], Components = cells[1], Sjmc = cells[2], Sjdj = cells[3], Qtmc = cells[4] });
            }
            // Both tables are replaced even when a sheet is missing; a missing sheet leaves its
            // table empty.
            var info = MefContainer.Container.GetExportedValue<IProjInfoManager>().ProjectInfo;
            info.TclList = tcl;
            info.QtclList = qtcl;
        }

        public void Export(string fileName, IEnumerable<TongMaterialViewModel> tcl, IEnumerable<QiTiMaterialViewModel> qtcl)
        {
            // Any workbook loaded before is replaced, so a later Import reads the rows written
            // here.
            workbook = new HSSFWorkbook();
            var tclRows = new List<string[]>();
            // A null sequence still gets a sheet, holding only the header row.
            if (tcl != null)
                foreach (var row in tcl)
                    tclRows.Add(new[] { row.Layers, row.Components, row.ClName, row.QdGrade, row.Jbzz });
            Write(TclSheet, TclHeader, tclRows);
            var qtclRows = new List<string[]>();
            if (qtcl != null)
                foreach (var row in qtcl)
                    qtclRows.Add(new[] { row.Layers, row.Components, row.Sjmc, row.Sjdj, row.Qtmc });
            Write(QtclSheet, QtclHeader, qtclRows);
            using (var stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }

        private IEnumerable<string[]> Rows(string sheetName)
        {
            // No workbook, or no sheet of that name, yields no rows.
            var sheet = workbook == null ? null : workbook.GetSheet(sheetName);
            if (sheet == null)
                yield break;
            // Row 0 is the header and is skipped. LastRowNum is the last row's index, so a header
            // plus three data rows reads rows 1 to 3.
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                var row = sheet.GetRow(i);
                // Rows absent from the sheet come back null and are skipped.
                if (row == null)
                    continue;
                var cells = new string[5];
                for (int c = 0; c < cells.Length; c++)
                {
                    var cell = row.GetCell(c);
                    // A missing cell becomes an empty string, so every yielded array has five
                    // entries whatever the row holds.
                    cells[c] = cell == null ? string.Empty : cell.ToString();
                }
                yield return cells;
            }
        }

        private void Write(string sheetName, string[] header, IList<string[]> rows)
        {
            var sheet = workbook.CreateSheet(sheetName);
            var head = sheet.CreateRow(0);
            for (int c = 0; c < header.Length; c++)
                head.CreateCell(c).SetCellValue(header[c]);
            for (int r = 0; r < rows.Count; r++)
            {
                // Data rows start below the header, so list item r lands on sheet row r + 1.
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                    row.CreateCell(c).SetCellValue(rows[r][c] ?? string.Empty);
            }
        }
    }
}
