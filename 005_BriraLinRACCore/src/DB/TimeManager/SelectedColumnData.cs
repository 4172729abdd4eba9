
namespace BriraLin.RAC.Core.DB.TimeManager
{
    /// <summary>
    /// This holds one column's name and whether the user selected it.
    /// </summary>
    public class SelectedColumnData 
    {
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; set; }
    }
}
