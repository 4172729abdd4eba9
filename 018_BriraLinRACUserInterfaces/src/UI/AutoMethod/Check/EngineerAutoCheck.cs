using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The result grid of the automatic method.
    /// </summary>
    public class EngineerAutoCheck
    {
        private static readonly EngineerAutoCheck instance = new EngineerAutoCheck();

        public static EngineerAutoCheck Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gives the grid the columns of the components left without a method.
        /// </summary>
        public void InitFlexGridHeader(C1FlexGrid grid)
        {
            grid.AutoGenerateColumns = false;
            grid.Columns.Clear();
            foreach (var header in new[] { "构件名称", "构件Id", "构件类型", "楼层", "未套做法" })
            {
                grid.Columns.Add(new Column { Header = header, Binding = new System.Windows.Data.Binding(header) });
            }
        }
    }
}
