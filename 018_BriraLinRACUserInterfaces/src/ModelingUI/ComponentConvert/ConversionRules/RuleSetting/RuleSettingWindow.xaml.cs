/*
 * Each CSV file in the document's rule folder becomes a DataTable named after the file and shown
 * in its own tab. The tables dictionary, keyed by file path, ties each table back to its file.
 * Save_Click then writes every table, edited or not, through FreeCSV.Save with its column names as
 * the header row.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.View
{
    /// <summary>
    /// The rule files of a document, one tab each: the user fills the last column of the rows and
    /// saves.
    /// </summary>
    public partial class RuleSettingWindow : BimWindowBase
    {
        private readonly IDictionary<string, DataTable> tables = new Dictionary<string, DataTable>();

        public RuleSettingWindow(Document document)
        {
            InitializeComponent();
            foreach (var file in Directory.GetFiles(ChangeTypeNameHelper.GetCsvFilesFolder(document), "*.csv"))
            {
                var rows = FreeCSV.Read(file);
                // A file with no non-empty lines has no header, so it gets no tab.
                if (rows.Count == 0) continue;
                var table = new DataTable(Path.GetFileNameWithoutExtension(file));
                foreach (var name in rows[0]) table.Columns.Add(name);
                // Fields past the header's count are dropped, and a shorter row leaves its
                // remaining cells empty.
                foreach (var row in rows.Skip(1)) table.Rows.Add(row.Take(table.Columns.Count).Cast<object>().ToArray());
                // Only the last column is the user's.
                for (var i = 0; i < table.Columns.Count - 1; i++) table.Columns[i].ReadOnly = true;
                tables[file] = table;
                // CanUserAddRows is off, so the grid edits only the rows the file gave.
                RuleTabs.Items.Add(new TabItem { Header = table.TableName, Content = new DataGrid { ItemsSource = table.DefaultView, CanUserAddRows = false } });
            }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            foreach (var pair in tables)
            {
                var header = pair.Value.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                FreeCSV.Save(pair.Key, new[] { header }.Concat(pair.Value.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v == null ? string.Empty : v.ToString()).ToArray())));
            }
            DialogResult = true;
        }
    }
}
