using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.Core.Core.MethodOfWorkManager
{
    public enum ChapterItemType
    {
        JianZhu,
        ZhuangShi,
        // The chapter sets the method screens look items up in: bill (清单) items, quota (定额) items, material
        // (材料) items and the project's own method items.
        Qd,
        De,
        DE = De,
        Cl,
        ProjectUpholdMethod
    }
    public interface IChapterItemManager
    {
        #region 章节子目管理
        /// <summary>
        /// Selects which chapter set the lookups below work on.
        /// </summary>
        ChapterItemType ChapterItemType { get; set; }
        IList<ChapterBase> GetAllChapters();
        ChapterBase GetChapter(int chapterId);
        /// <summary>
        /// Zero as the parent id returns the top-level chapters.
        /// </summary>
        IList<ChapterBase> GetChildChapters(int parentId=0);

        IList<ItemBase> GetAllItems();
        ItemBase GetItem(int itemId);
        ItemBase GetItem(string code);

        IList<ItemBase> GetItems(int p);

        IList<ItemBase> GetItems(ComponentType componentType);
        IList<ItemBase> GetItems(ComponentType componentType, string materialCalAttribute);


        /// <summary>
        /// Both arguments are optional; with neither given, filtering is left to the
        /// implementation.
        /// </summary>
        IList<ItemBase> GetItems(string property = null, string value = null);
        IList<ItemBase> GetDeItems(int chapterId);
        IList<ItemFeature> GetItemFeatures(string code);

        void AddChapter(ChapterBase chapter);
        void AddItem(ItemBase item);
        /// <summary>
        /// Nullable: null is possible when the code is not recognised.
        /// </summary>
        bool? IsCs(string code);
        /// <summary>
        /// Keys a guide item by a hash code supplied by the caller.
        /// </summary>
        void AddDeGuideInModeQd(int hashcode, ItemBase deItemBase);
        #endregion

        bool IsEmpty();
        void Clear();

        /// <summary>
        /// The province whose rule database the chapters belong to.
        /// </summary>
        BriraLin.RAC.Core.Core.CalDbManager.ProvinceId ProvinceId { get; set; }

        /// <summary>
        /// The rule database's chapter trees with their output, default and common templates and drawing packages:
        /// this product keeps them in the chapter manager itself (its chapters and items).
        /// </summary>
        IChapterItemManager ITreeOutputTemplateInstanceMgr { get; }
        IChapterItemManager ITreeDefaultTemplateInstanceMgr { get; }
        IChapterItemManager ITreeCommonTemplateMgr { get; }
        IChapterItemManager ITreePkgNDefaultTypeMgr { get; }
        IChapterItemManager ILimitDefinePkgDrawingMgr { get; }
        IChapterItemManager ILimitDefinePkgDrawingInstanceMgr { get; }
    }

    public static class ChapterItemTypeExtensions
    {
        /// <summary>
        /// Runs the action on every chapter set (each value once).
        /// </summary>
        public static void Each(this ChapterItemType type, System.Action<ChapterItemType> action)
        {
            foreach (var value in System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Cast<ChapterItemType>(System.Enum.GetValues(typeof(ChapterItemType)))))
            {
                action(value);
            }
        }
    }
}
