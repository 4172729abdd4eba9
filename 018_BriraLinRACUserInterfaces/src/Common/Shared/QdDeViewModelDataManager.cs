using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Api;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// What the method item pickers (清单 and 定额 pickers) list: the chapters and items of the rule
    /// database in use (the active working one), through its chapter item managers. A manager made
    /// without the container's rule databases finds them in the add-in's container.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdDeViewModelDataManager
    {
        private ICalDbDataManager calDbDataManager;
        private IComponentGroupManager componentGroupManager;

        public QdDeViewModelDataManager()
        {
        }

        [ImportingConstructor]
        public QdDeViewModelDataManager(ICalDbDataManager calDbDataManager)
        {
            this.calDbDataManager = calDbDataManager;
        }

        /// <summary>
        /// The rule database in use, or null when none is loaded.
        /// </summary>
        public CalDbData DbData
        {
            get
            {
                if (calDbDataManager == null && MefContainer.Container != null)
                {
                    calDbDataManager = MefContainer.Container.GetExportedValueOrDefault<ICalDbDataManager>();
                }
                return calDbDataManager == null ? null : calDbDataManager.GetActiveDbData(ModeMap.WORKING);
            }
        }

        /// <summary>
        /// The name of the rule database in use.
        /// </summary>
        public string DbName
        {
            get { return DbData == null ? null : DbData.DbName; }
        }

        /// <summary>
        /// Whether a rule database is in use (its items are the active database's, not a friend's).
        /// </summary>
        public bool IsActiveDb
        {
            get { return DbData != null && DbData.IsActive; }
        }

        /// <summary>
        /// The ids of the item base's project, the project in use and the main menu's project, as the
        /// pickers were last given them.
        /// </summary>
        public int ProId { get; set; }
        public int CurrentProId { get; set; }
        public int SbCurrentProId { get; set; }

        /// <summary>
        /// The kind of database the pickers list: Undefined while no rule database is in use.
        /// </summary>
        public ProDbType ProDbType
        {
            get { return DbData == null ? ProDbType.Undefined : ProDbType.Fj; }
        }

        /// <summary>
        /// The quota item the picker shows the details of.
        /// </summary>
        public ItemBase CurrentSelectedDeItem { get; set; }

        /// <summary>
        /// 同步定额分析表: whether the current item's content (定额内容) is read.
        /// </summary>
        public bool 同步定额分析表 { get; set; }

        /// <summary>
        /// 定额说明 of the current item, as GetItemMemoData last read it.
        /// </summary>
        public string DefaultDescriptionData { get; private set; }

        /// <summary>
        /// 定额内容 of the current item, as GetItemRelativeData last read it: its chapters from the
        /// top (the first names the chapter text), then the components it relates to.
        /// </summary>
        public System.Data.DataTable DefaultItemRelativeDataDataTable { get; private set; }

        /// <summary>
        /// The item base's quota items as the picker lists them, once read.
        /// </summary>
        public List<UserControls.ViewModels.ChildViewModels.DeItemViewModel> DeProItemsList { get; set; }

        /// <summary>
        /// 获取定额说明: the current item's number, name and unit.
        /// </summary>
        public void GetItemMemoData()
        {
            var item = CurrentSelectedDeItem;
            DefaultDescriptionData = item == null ? string.Empty : string.Format("{0} {1} ({2})", item.NumberText, item.Name, item.Unit);
        }

        /// <summary>
        /// 获取定额内容: the current item's chapters from the top and its related components, while
        /// 同步定额分析表 is set (else none).
        /// </summary>
        public void GetItemRelativeData()
        {
            var table = new System.Data.DataTable("定额内容");
            table.Columns.Add("内容", typeof(string));
            var item = CurrentSelectedDeItem;
            if (item != null && 同步定额分析表)
            {
                var manager = GetManager(ChapterItemType.De);
                var chapterIds = (item.ChapterLevels ?? new List<int>()).Concat(new[] { item.ChapterId });
                foreach (var chapter in chapterIds.Select(id => FindChapter(manager, id) ?? FindChapter(GetManager(ChapterItemType.Qd), id)).Where(c => c != null))
                {
                    table.Rows.Add(chapter.Name);
                }
                foreach (var component in item.RelatedComponents ?? new List<string>())
                {
                    table.Rows.Add(component);
                }
            }
            DefaultItemRelativeDataDataTable = table;
        }

        private static ChapterBase FindChapter(IChapterItemManager manager, int id)
        {
            try
            {
                return manager == null ? null : manager.GetChapter(id);
            }
            catch (System.ArgumentNullException)
            {
                // The item names a chapter the database does not hold.
                return null;
            }
        }

        /// <summary>
        /// The chapters of class T (ChapterQd or ChapterDe) that hold the type's items, with the
        /// chapters above them (an item's chapter levels name them from the top), in their order.
        /// </summary>
        public IList<T> GetChapters<T>(ChapterItemType type) where T : ChapterBase
        {
            var manager = GetManager(type);
            var items = manager == null ? null : manager.GetAllItems();
            if (items == null)
            {
                return new List<T>();
            }
            var ids = items.SelectMany(i => (i.ChapterLevels ?? new List<int>()).Concat(new[] { i.ChapterId })).Distinct();
            var chapters = new List<T>();
            foreach (var id in ids)
            {
                try
                {
                    var chapter = manager.GetChapter(id) as T;
                    if (chapter != null) chapters.Add(chapter);
                }
                catch (System.ArgumentNullException)
                {
                    // The item names a chapter the database does not hold.
                }
            }
            return chapters.OrderBy(c => c.Order).ToList();
        }

        /// <summary>
        /// The items of the type's chapter set that are of class T (ItemQd or ItemDe), in their order.
        /// </summary>
        public IList<T> GetItems<T>(ChapterItemType type) where T : ItemBase
        {
            var manager = GetManager(type);
            var items = manager == null ? null : manager.GetAllItems();
            return items == null ? new List<T>() : items.OfType<T>().Where(i => !i.IsDeleted).OrderBy(i => i.Order).ToList();
        }

        /// <summary>
        /// The name of the component type's class (the name items relate their components by).
        /// </summary>
        public string GetComponentName(ComponentType componentType)
        {
            if (componentGroupManager == null && MefContainer.Container != null)
            {
                componentGroupManager = MefContainer.Container.GetExportedValueOrDefault<IComponentGroupManager>();
            }
            var componentClass = componentGroupManager == null ? null : componentGroupManager.GetComponent(componentType);
            return componentClass == null ? null : componentClass.Name;
        }

        private IChapterItemManager GetManager(ChapterItemType type)
        {
            var dbData = DbData;
            return dbData == null ? null : dbData.GetChapterItemManager(type);
        }
    }
}
