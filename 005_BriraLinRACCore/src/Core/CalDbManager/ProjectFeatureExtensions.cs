using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// The features (项目特征) a method's feature dialog offers, from the rule database in use.
    /// </summary>
    public static class ProjectFeatureExtensions
    {
        /// <summary>
        /// The features of the bill item (清单元素) with the number; parentId is the feature library id of the
        /// feature being changed (0 when one is added): every feature of the item is offered.
        /// </summary>
        public static IList<ItemFeature> GetProjectQDFeatures(this ICalDbDataManager manager, string number, int parentId)
        {
            return GetFeatures(manager, ChapterItemType.Qd, number);
        }

        /// <summary>
        /// The features of the item with the number that the quota chapter set (预算项目) holds.
        /// </summary>
        public static IList<ItemFeature> GetProjectStdCateroryListByProId(this ICalDbDataManager manager, string number, int parentId)
        {
            return GetFeatures(manager, ChapterItemType.De, number);
        }

        private static IList<ItemFeature> GetFeatures(ICalDbDataManager manager, ChapterItemType type, string number)
        {
            var dbData = manager.GetActiveDbData(ModeMap.WORKING);
            var chapterItems = dbData == null ? null : dbData.GetChapterItemManager(type);
            var item = chapterItems == null || string.IsNullOrEmpty(number) ? null : chapterItems.GetItem(number) as ItemQd;
            return item == null || item.Features == null ? new List<ItemFeature>() : item.Features.Values.OrderBy(f => f.Id).ToList();
        }
    }
}
