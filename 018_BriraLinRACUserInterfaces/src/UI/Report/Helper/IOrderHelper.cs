/*
 * Gives sort orders by name or code: integers for layers and for Qd or De items, and order info
 * objects for chapters and measures. ClearCache empties the cached lookups.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    public interface IOrderHelper
    {
        int GetLayerOrder(string layerName);
        int GetQdItemOrder(string itemCode);
        ChapterOrderInfo GetQdChapterOrder(string chapterName);
        int GetDeItemOrder(string itemCode);
        ChapterOrderInfo GetDeChapterOrder(string chapterName);
        MeasureOrderInfo GetDeMeasureOrder(string measureName);
        void ClearCache();
    }
}
