/*
 * Turns the document's placed rooms into room components, level by level in ascending elevation.
 * The selected definition's name is used, or "房间" when none is selected. The total created is
 * summed and reported in a message whose text comes from the loaded table by key, falling back to
 * built-in text.
 */
using System.Data;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>
    /// The batch room window's work: every placed room of the document, level by level, becomes a
    /// room component of the selected definition.
    /// </summary>
    public partial class FangJianAutoCreationViewModel
    {
        private DataTable messages;

        public FangJianAutoCreationViewModel()
            : this(null)
        {
        }

        /// <summary>1: create once the window is shown; 2: create when asked (the window's button).</summary>
        public int CreateMode { get; set; } = 2;

        public Document Doc { get; set; }

        public string KeHu_code { get; set; }

        public string ProjectGID { get; set; }

        public void SetMessages(DataTable table)
        {
            messages = table;
        }

        public void AutoCreate()
        {
            Create();
        }

        public int Create()
        {
            // Without a document, nothing is created and no message is shown.
            if (Doc == null) return 0;
            int count = 0;
            var levels = new FilteredElementCollector(Doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            string defineName = SelectedFangJianDefine == null ? null : SelectedFangJianDefine.Name;
            foreach (Level level in levels)
            {
                var rooms = RoomComponents.FindRooms(Doc, null, level.Id);
                if (rooms.Count > 0)
                {
                    count += RoomComponents.Create(Doc, rooms, defineName).Count;
                }
            }
            // For example, three created rooms show "房间构件已创建。（3）", and zero shows the no-room text
            // with "（0）".
            MessageBox.Show((count == 0 ? Text("NoRoom", "当前文档没有可用的房间。") : Text("Created", "房间构件已创建。")) + "（" + count + "）", "房间");
            return count;
        }

        private string Text(string key, string fallback)
        {
            if (messages == null || !messages.Columns.Contains("Key")) return fallback;
            // The key is compared with Equals against the cell's object, so only string cells can
            // match; a missing row falls back.
            var row = messages.Rows.Cast<DataRow>().FirstOrDefault(r => key.Equals(r["Key"]));
            return row == null ? fallback : System.Convert.ToString(row["Text"]);
        }
    }
}
