using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ViewModel
{
    /// <summary>
    /// A node of the report tree as its parent sees it: a check state it pushes down, and a level
    /// it sets when the node is added under it.
    /// </summary>
    public interface ChangeNodeCheckBoxState
    {
        bool? IsChecked { get; set; }

        void LevelChanged(int level);
    }

    /// <summary>
    /// The report tree's own child list (the window's tree shows Childs) and levels.
    /// </summary>
    public partial class ReportTreeNodeData : ChangeNodeCheckBoxState
    {
        public List<ChangeNodeCheckBoxState> Childs { get; private set; }

        /// <summary>
        /// Sets the node's level and its children's, one deeper each step down.
        /// </summary>
        public void LevelChanged(int level)
        {
            Level = level;
            foreach (var child in Childs)
            {
                child.LevelChanged(level + 1);
            }
        }
    }
}
