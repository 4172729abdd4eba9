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

    }
}
