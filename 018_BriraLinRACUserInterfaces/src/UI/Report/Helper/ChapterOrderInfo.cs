/*
 * A plain pair of a report chapter's name and its integer sort position.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    /// <summary>
    ///     表示定额/清单报表中一个章节的排序信息：章节名及其顺序
    /// </summary>
    public class ChapterOrderInfo
    {
        public string Name { get; set; }

        public int Order { get; set; }
    }
}
