using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// The rule files of a document (comma-separated, a header row first): the rows a document
    /// needs are written, and what the user filled into the last column of a row is kept.
    /// T is the form a row is handled in (string[] or ArrayList); the file is the same.
    /// </summary>
    public static class FreeCSV
    {
        /// <summary>
        /// 族通用: one row per element type of a model category placed in the document
        /// (category, family, type) with the rule name the user gives it.
        /// </summary>
        public static void InitFamilyTypeCSV<T>(Document document, string csvFile)
        {
            var rows = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements()
                .Where(e => e.Category != null && e.Category.CategoryType == CategoryType.Model)
                .Select(e => document.GetElement(e.GetTypeId()) as ElementType).Where(t => t != null)
                .GroupBy(t => t.Id.IntegerValue).Select(g => g.First())
                .Select(t => new[] { t.Category != null ? t.Category.Name : string.Empty, t.FamilyName, t.Name })
                .OrderBy(r => r[0]).ThenBy(r => r[1]).ThenBy(r => r[2]);
            Write(csvFile, new[] { "类别", "族", "类型", "规则名称" }, rows);
        }

        /// <summary>
        /// 组装构件（柱钢骨）: one row per column type of the document (family, type) with whether it
        /// is a steel-skeleton assembly part.
        /// </summary>
        public static void InitAssemblyPartCSV<T>(Document document, string csvFile)
        {
            var rows = new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Where(s => s.Category != null && (s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns
                                                   || s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Columns))
                .Select(s => new[] { s.FamilyName, s.Name })
                .OrderBy(r => r[0]).ThenBy(r => r[1]);
            Write(csvFile, new[] { "族", "类型", "组装部件" }, rows);
        }

        /// <summary>
        /// The rows of a rule file, the header first; empty when there is no file.
        /// </summary>
        public static IList<string[]> Read(string csvFile)
        {
            return File.Exists(csvFile)
                ? File.ReadAllLines(csvFile, Encoding.UTF8).Where(l => l.Length > 0).Select(Split).ToList()
                : new List<string[]>();
        }

        /// <summary>
        /// Writes the rows (the header first).
        /// </summary>
        public static void Save(string csvFile, IEnumerable<string[]> rows)
        {
            File.WriteAllLines(csvFile, rows.Select(r => string.Join(",", r.Select(Quote))), Encoding.UTF8);
        }

        /// <summary>
        /// The key columns of each row with the value the old file gave its last column.
        /// </summary>
        private static void Write(string csvFile, string[] header, IEnumerable<string[]> keys)
        {
            var old = Read(csvFile).Skip(1).Where(r => r.Length == header.Length)
                .GroupBy(r => string.Join("\n", r.Take(header.Length - 1))).ToDictionary(g => g.Key, g => g.First()[header.Length - 1]);
            var rows = new List<string[]> { header };
            foreach (var key in keys)
            {
                string value;
                rows.Add(key.Concat(new[] { old.TryGetValue(string.Join("\n", key), out value) ? value : string.Empty }).ToArray());
            }
            Save(csvFile, rows);
        }

        private static string Quote(string field)
        {
            field = field ?? string.Empty;
            return field.IndexOfAny(new[] { ',', '"' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        private static string[] Split(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                else if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
