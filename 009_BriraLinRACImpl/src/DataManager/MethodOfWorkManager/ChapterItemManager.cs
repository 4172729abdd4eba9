using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.Impl.DataManager.MethodOfWorkManager
{
	/// <summary>
	/// Интерфейс менеджера проектирования способа производства работ по монтажу ПТО ИТП
	/// </summary>
	[Export(typeof(IChapterItemManager))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ChapterItemManager : IChapterItemManager
	{
		/// <summary>
		/// Разделы. Ключ-Id группы.
		/// </summary>
		private readonly IDictionary<int, ChapterBase> _allChapters;
		/// <summary>
		/// Работы. Ключ-Id группы.
		/// </summary>
		private readonly IDictionary<int, ItemBase> _allItems;
		/// <summary>
		/// Работы. Ключ-Numberedby.
		/// </summary>
		private readonly IDictionary<string, ItemBase> _allItemsByNumberedNy;
		/// <summary>
		/// Cодержание разделов. Ключ-Id группы раздела. Значение-Id работы.
		/// </summary>
		private readonly IDictionary<int, IList<int>> _allItemsIdsByChapter;
		/// <summary>
		/// Cодержание разделов. Ключ-Id группы раздела. Значение-Работа.
		/// </summary>
		private readonly IDictionary<int, IList<ItemBase>> _allItemsByChapter;

		readonly IComponentGroupManager _componentGroupManager;
		private ChapterItemType _type;

		[ImportingConstructor]
		public ChapterItemManager(IComponentGroupManager componentGroupManager)
		{
			_allChapters = new Dictionary<int, ChapterBase>();
			_allItems = new Dictionary<int, ItemBase>();
			_allItemsIdsByChapter = new Dictionary<int, IList<int>>();
			_allItemsByChapter = new Dictionary<int, IList<ItemBase>>();
			_allItemsByNumberedNy = new Dictionary<string, ItemBase>();
			_componentGroupManager = componentGroupManager;
		}

		/// <summary>
		/// Тип работ (обычный или проектно-долевой)
		/// </summary>
		public ChapterItemType ChapterItemType
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Получить все разделы
		/// </summary>
		/// <returns>Список</returns>
		public IList<ChapterBase> GetAllChapters()
		{
			// A chapter is listed only if at least one item filed under its GroupId through
			// AddDeGuideInModeQd is not deleted; chapters with no such list or only deleted items
			// are left out. A missing key yields a default pair whose Value is null, which the
			// where clause filters.
			var temp = (from chapter in _allChapters.Values let item = _allItemsByChapter.FirstOrDefault(pair => pair.Key == chapter.Id) where item.Value != null && item.Value.Any(x => !x.IsDeleted) select chapter).ToList<ChapterBase>();

			return temp;
		}

		/// <summary>
		/// Получить раздел
		/// </summary>
		/// <param name="chapterId">Id группы раздела</param>
		/// <returns></returns>
		public ChapterBase GetChapter(int chapterId)
		{
			return GetChapterPrivate(chapterId);
		}

		/// <summary>
		/// Получить вложенные разделы для указанного раздела раздела
		/// </summary>
		/// <param name="chapterId">Id группы раздела</param>
		/// <returns>Список</returns>
		/// <remarks>0 - поиск самого верхнего раздела</remarks>
		public IList<ChapterBase> GetChildChapters(int chapterId = 0)
		{
			// An id of 0 selects the top-level chapters, those with ParentId null, instead of a
			// chapter whose parent is 0.
			if (chapterId == 0) return _allChapters.Values.Where(t => t.ParentId == null).ToList();
			return _allChapters.Values.Where(t => t.ParentId == chapterId).ToList();
		}

		/// <summary>
		/// Получить cодержание раздела
		/// </summary>
		/// <param name="items">Номер</param>
		/// <returns>Список</returns>
		/// <exception cref="System.ArgumentException">Раздел должен быть указан</exception>
		/// <exception cref="System.ArgumentNullException">Раздел не был найден</exception>
		public IList<ItemBase> GetItems(int items)
		{
			// An unknown chapter key returns an empty list instead of throwing. The result is a
			// copy, so callers can change it without touching the stored content.
			var temp = _allItemsByChapter.FirstOrDefault(x => x.Key == items).Value;
			if (temp == null) return new List<ItemBase>();
			return temp.ToList();
		}

		#region Единые работы

		/// <summary>
		/// Получить все работы
		/// </summary>
		/// <returns>Список</returns>
		public IList<ItemBase> GetAllItems()
		{
			var temp = _allItems.Where(t => t.Value != null).Select(t => t.Value).ToList();
			return temp;
		}

		/// <summary>
		/// Получить работу
		/// </summary>
		/// <param name="itemId">Id группы работы</param>
		/// <returns></returns>
		public ItemBase GetItem(int itemId)
		{
			return GetItemPrivate(itemId);
		}

		/// <summary>
		/// Получить работу
		/// </summary>
		/// <param name="numberedNy">Обозначение работы</param>
		/// <returns></returns>
		public ItemBase GetItem(string numberedNy)
		{
			if (_allItemsByNumberedNy == null || _allItemsByNumberedNy.Count == 0) return null;

			// ContainsKey guards the search, so an unknown designation gives null rather than an
			// exception. A null numberedNy makes ContainsKey throw, because the dictionary key
			// cannot be null.
			return _allItemsByNumberedNy.ContainsKey(numberedNy) ? _allItemsByNumberedNy.Select(x => x.Value).FirstOrDefault(x => x.NumberText == numberedNy) : null;
		}

		/// <summary>
		/// Получить работы по типу ПТО ИТП
		/// </summary>
		/// <param name="type">Тип ПТО ИТП</param>
		/// <returns>Список</returns>
		public IList<ItemBase> GetItems(ComponentType type)
		{
			// On an empty store this returns null, not an empty list, so callers must check for
			// null. The same holds for the other GetItems overloads that filter _allItems.
			if (_allItems == null || _allItems.Count == 0) return null;
			var components = _componentGroupManager.GetComponentGroups(type);
			// An item matches when its GroupId equals the ParentId of any component group of the
			// given type. For example, groups with ParentId 5 and 9 select items 5 and 9.
			var temp = _allItems.Where(pair => pair.Value != null && components.Any(t => t.ParentId == pair.Value.Id)).Select(t => t.Value).ToList();

			return temp;
		}

		/// <summary>
		/// Получить работы по типу ПТО ИТП и наименованию работы
		/// </summary>
		/// <param name="type">Тип ПТО ИТП</param>
		/// <param name="name">Наименование работы</param>
		/// <returns>Список</returns>
		public IList<ItemBase> GetItems(ComponentType type, string name)
		{
			if (_allItems == null || _allItems.Count == 0) return null;
			var components = _componentGroupManager.GetComponentGroups(type);
			// An empty or null name turns off the name filter, so the result matches
			// GetItems(type).
			var temp = _allItems.Where(pair => pair.Value != null && components.Any(t => t.ParentId == pair.Value.Id) && (string.IsNullOrEmpty(name) || pair.Value.Name == name)).Select(t => t.Value).ToList();

			return temp;
		}

		/// <summary>
		/// Получить работы
		/// </summary>
		/// <param name="numberText">Обозначение работы</param>
		/// <param name="name">Наименование</param>
		/// <returns>Список</returns>
		public IList<ItemBase> GetItems(string numberText = null, string name = null)
		{
			if (_allItems == null || _allItems.Count == 0) return null;
			// Each empty or null argument turns off its filter. With both empty, every non-null
			// item is returned.
			var temp = _allItems.Where(pair => pair.Value != null && (string.IsNullOrEmpty(numberText) || pair.Value.NumberText == numberText) && (string.IsNullOrEmpty(name) || pair.Value.Name == name)).Select(t => t.Value).ToList();

			return temp;
		}

		#endregion

		/// <summary>
		/// Получить cодержание разделов собиранемые из элективных групп по ключу КЧССС
		/// </summary>
		/// <param name="kcss">Ключ КЧССС</param>
		/// <returns>Список</returns>
		/// <exception cref="System.ArgumentException">Ключ КЧССС  должен быть указан</exception>
		public IList<ItemBase> GetDeItems(int kcss)
		{
			// Unlike GetItems(int), this does not check for a missing key: the default pair has a
			// null Value and ToList then throws ArgumentNullException.
			var temp = _allItemsByChapter.FirstOrDefault(x => x.Key == kcss).Value;
			return temp.ToList();
		}

		/// <summary>
		/// Получить характеристики работы
		/// </summary>
		/// <param name="numberedNy">Обозначения работы</param>
		/// <returns>Список</returns>
		public IList<ItemFeature> GetItemFeatures(string numberedNy)
		{
			var item = GetItem(numberedNy);
			if (item == null) return new List<ItemFeature>();
			// Only the keys are taken, and ItemFeatureComparer removes duplicates by Feature. The
			// first feature met with a given Feature is kept.
			var temp = item.FeatureValues.Select(t => t.Key).Distinct(new ItemFeatureComparer()).ToList();

			return temp;
		}

		/// <summary>
		/// Two features are equal when their Feature strings match ordinally. GetHashCode uses the same
		/// Feature, so equal features get equal hashes. A null Feature in GetHashCode throws.
		/// </summary>
		private class ItemFeatureComparer : IEqualityComparer<ItemFeature>
		{
			#region Implementation of IEqualityComparer<ItemFeature>

			public bool Equals(ItemFeature x, ItemFeature y)
			{
				return string.Compare(x.Feature, y.Feature, StringComparison.Ordinal) == 0;
			}

			public int GetHashCode(ItemFeature obj)
			{
				return obj.Feature.GetHashCode();
			}

			#endregion
		}

		/// <summary>
		/// Добавить раздел
		/// </summary>
		/// <param name="chapter">Раздел</param>
		public void AddChapter(ChapterBase chapter)
		{
			// This throws ArgumentException if a chapter with the same GroupId was already added.
			_allChapters.Add(chapter.Id, chapter);
		}

		/// <summary>
		/// Добавить работу
		/// </summary>
		/// <param name="item">Работа</param>
		public void AddItem(ItemBase item)
		{
			_allItems.Add(item.Id, item);
			// Both adds throw on a duplicate key, and the first runs before the second. An item
			// whose GroupId is new but whose NumberedNy repeats stays in _allItems yet is absent
			// from the designation index, so GetItem(string) cannot find it.
			_allItemsByNumberedNy.Add(item.NumberText, item);
		}

		/// <summary>
		/// Признак того что работа является способом производства работ("Сухая") или нет("Мокрая")
		/// </summary>
		/// <param name="numberExecutive">Исполнительная документация</param>
		/// <returns>Да, нет или null, если работа не найдена</returns>
		public bool? IsCs(string numberExecutive)
		{
			var item = GetItem(numberExecutive);
			if (item == null) return null;
			return item.IsCs;
		}

		/// <summary>
		/// Добавить работу в содержание раздела по ключу КЧССС
		/// </summary>
		/// <param name="kcss">Ключ КЧССС</param>
		/// <param name="item">Работа</param>
		public void AddDeGuideInModeQd(int kcss, ItemBase item)
		{
			// The two content dictionaries are created for a key together, so they always hold the
			// same keys, with the ids kept in the same order as the items. Duplicate items are not
			// filtered out.
			if (!_allItemsByChapter.ContainsKey(kcss))
			{
				_allItemsByChapter.Add(kcss, new List<ItemBase>());
				_allItemsIdsByChapter.Add(kcss, new List<int>());
			}
			_allItemsByChapter[kcss].Add(item);
			_allItemsIdsByChapter[kcss].Add(item.Id);
		}

		public BriraLin.RAC.Core.Core.CalDbManager.ProvinceId ProvinceId { get; set; }

		// The rule database's chapter trees, templates and drawing packages are this manager's chapters and items.
		public IChapterItemManager ITreeOutputTemplateInstanceMgr { get { return this; } }
		public IChapterItemManager ITreeDefaultTemplateInstanceMgr { get { return this; } }
		public IChapterItemManager ITreeCommonTemplateMgr { get { return this; } }
		public IChapterItemManager ITreePkgNDefaultTypeMgr { get { return this; } }
		public IChapterItemManager ILimitDefinePkgDrawingMgr { get { return this; } }
		public IChapterItemManager ILimitDefinePkgDrawingInstanceMgr { get { return this; } }

		/// <summary>
		/// Признак отсутствия данных
		/// </summary>
		/// <returns>Да, если нет ни разделов, ни работ</returns>
		public bool IsEmpty()
		{
			// Content lists and the designation index are not considered. Items added only through
			// AddDeGuideInModeQd still leave this reporting true.
			return _allChapters.Count == 0 && _allItems.Count == 0;
		}

		/// <summary>
		/// Очистить все данные
		/// </summary>
		public void Clear()
		{
			// All five collections are cleared so that no index keeps entries the others no longer
			// hold. ChapterItemType is kept.
			_allChapters.Clear();
			_allItems.Clear();
			_allItemsByNumberedNy.Clear();
			_allItemsIdsByChapter.Clear();
			_allItemsByChapter.Clear();
		}

		/// <summary>
		/// Получить раздел
		/// </summary>
		/// <param name="groupId">Id группы раздела</param>
		/// <returns>Раздел</returns>
		/// <exception cref="System.ArgumentNullException">Раздел не был найден</exception>
		private ChapterBase GetChapterPrivate(int groupId)
		{
			if (_allChapters.ContainsKey(groupId)) return _allChapters[groupId];
			// A missing chapter is reported as ArgumentNullException, which callers of GetChapter
			// must expect.
			throw new ArgumentNullException();
		}

		/// <summary>
		/// Получить работу
		/// </summary>
		/// <param name="groupId">Id группы единичной расценки</param>
		/// <returns>Единичная расценка</returns>
		/// <exception cref="System.ArgumentNullException">Единичная расценка не была найдена</exception>
		private ItemBase GetItemPrivate(int groupId)
		{
			if (_allItems.ContainsKey(groupId)) return _allItems[groupId];
			// A missing item is reported as ArgumentNullException, which callers of GetItem(int)
			// must expect.
			throw new ArgumentNullException();
		}
	}
}
