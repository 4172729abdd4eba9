/*
 * A plain pair of a measure item's name and its integer sort position.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    /// <summary>
    ///     表示定额报表中一个措施项目的排序信息：措施名及其顺序
    /// </summary>
    public class MeasureOrderInfo
    {
        public string Name { get; set; }

        public int Order { get; set; }
    }
}
