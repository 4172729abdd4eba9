/*
 * Binds the bill-item chapter tree and item list, refreshing both through base-class fill calls
 * and then publishing QdMingxiUpdateEvent so the detail area updates. Two lazily created commands
 * filter SearchedQdItems: the index search matches words against each item's NumberText, the text
 * search against its Name. Both turn the input into a predicate that reads the named property by
 * reflection and keeps an item when any word occurs in it, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    ///     清单子目树和列表视图绑定模型对象
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdItemsViewModel : QdBaseViewModel
    {
        /// <summary>
        ///     更新活动视图中的清单目录
        /// </summary>
        public void UpdateQdTreeViewData()
        {
            // The chapter tree is filled before the item list, which lists the items the tree
            // holds.
            FillQdTreeData();

            //更新列表绑定数据类型
            FillQdItemsView();

            //发送更新子目明细查询区域事件
            EventAggregator.GetEvent<QdMingxiUpdateEvent>().Publish(string.Empty);
        }


        private DelegateCommand<string> _searchIndexCommand;
        private DelegateCommand<string> _searchTextCommand;
        // The index search looks in the items' numbers, the text search in their names.
        private string _indexPropertyName = "NumberText";
        /// <summary>
        /// These names are handed to IndexOfPropertyText and must match public string properties of
        /// QdItemViewModel, or every item is filtered out.
        /// </summary>
        private string _textPropertyName = "Name";

        /// <summary>
        ///     查询清单索引命令
        /// </summary>
        public DelegateCommand<string> SearchIndexCommand
        {
            get
            {
                // Built on first read; execution is allowed only for non-blank text while
                // IsSelectedRrXMode is true.
                return _searchIndexCommand ?? (_searchIndexCommand =
                                             new DelegateCommand<string>(SearchIndex, text => !string.IsNullOrWhiteSpace(text) && IsSelectedRrXMode));
            }
            set { _searchIndexCommand = value; }
        }

        /// <summary>
        /// Input of one or two space-separated words becomes a filter; for "0101 2" the properties
        /// become "NumberText.2", and since the suffix is dropped on lookup, an item is kept if its
        /// number contains "0101" or "2".
        /// </summary>
        private void SearchIndex(string text)
        {
            //获取检索条件集合
            var searchConditionList = text.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);

            //如果集合元素数量大于2则返回
            if (searchConditionList.Length > 2)
            {
                // Three or more words leave the current filter in place.
                return;
            }


            //如果检索条件集合中有第二个元素，则不为空的全部记入全局检索条件第2项的关键词中。
            var propertyList = new[] {_indexPropertyName, _indexPropertyName};
            if (searchConditionList.Length == 2)
            {
                var tableName = searchConditionList[1];
                // The lambda's += only alters its own parameter, so each element becomes the name
                // plus a dot and the second word.
                propertyList = propertyList.Select(v => v += "." + tableName).ToArray();
            }

            //过滤查询条件
            SearchedQdItems.Filter = CreateFilter(propertyList, searchConditionList);
            SearchedQdItems.Refresh();
        }

        /// <summary>
        ///     查询文字命令
        /// </summary>
        public DelegateCommand<string> SearchTextCommand
        {
            get
            {
                return _searchTextCommand ?? (_searchTextCommand = new DelegateCommand<string>(SearchText,
                                                                   a =>
                                                                   !string.IsNullOrWhiteSpace(a) &&
                                                                   IsSelectedRrXMode));
            }
            set { _searchTextCommand = value; }
        }
        private void ClearWhenQdItemsNull()
        {
            // A null Qditems empties the tree items and replaces the view with an empty one; the
            // event is published either way.
            if (Qditems == null)
            {
                //如果活动的子目树节点为空，就无法绑定子目集合，因此初始化清空树和列表集合。
                ItemsList.Clear();

                QdItemsView = new ListCollectionView(new List<QdItemViewModel>());
            }

            EventAggregator.GetEvent<QdMingxiUpdateEvent>().Publish(string.Empty);
        }
        private void SearchText(string text)
        {
            // Each word is matched against Name; repeating the name does not change the outcome,
            // since the filter keeps an item when any property holds any word.
            string[] propertyList = {_textPropertyName, _textPropertyName, _textPropertyName, _textPropertyName, _textPropertyName};

            var wrarr = text.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);

            // With no words (blank input) the predicate is false for every item, so the list shows
            // nothing.
            SearchedQdItems.Filter = CreateFilter(propertyList, wrarr);

            SearchedQdItems.Refresh();
        }
        private void SearchByTableName(string text)
        {
            if (SelectedQdTreeItem != null)
            {
                // The last dot splits keyword from table, so "01.02.3" gives keyword "01.02" and
                // table "3"; text without a dot leaves the filter unchanged.
                var tableNameIndex = text.LastIndexOf(".", StringComparison.Ordinal);

                if (tableNameIndex == -1)
                {
                    return;
                }

                var tableName = text.Substring(tableNameIndex + 1);

                string[] propertyList = {_indexPropertyName + "." + tableName};

                // Only the text before the dot is searched, in NumberText, since the table suffix
                // is stripped from the property name on lookup.
                SearchedQdItems.Filter = s =>
                                     IndexOfPropertyText(propertyList[0], s, text.Substring(0, tableNameIndex),
                                                          StringComparison.OrdinalIgnoreCase) >= 0;

                SearchedQdItems.Refresh();
            }
            else
            {
                //如果活动的子目树节点为空，就无法绑定子目集合
                QdItemsView = new ListCollectionView(new List<QdItemViewModel>());
            }
        }

        private Predicate<object> CreateFilter(string[] propertyList, string[] searchConditionList)
        {
            // Keeps an item when any property contains any condition word, ignoring case; a result
            // of 0 or more from IndexOfPropertyText counts as a match.
            return new Predicate<object>(s => propertyList.Any(v => searchConditionList.Any(q => IndexOfPropertyText(v, s, q, StringComparison.OrdinalIgnoreCase) >= 0)));
        }

        /// <summary>
        /// The property is looked up by name through reflection; a table suffix after a dot
        /// ("NumberText.2") is not part of the name, as the items keep one number each. An unknown
        /// name, a non-QdItemViewModel item or a non-string value gives -1, which means no match.
        /// </summary>
        private static int IndexOfPropertyText(string propertyName, object item, string keyword, StringComparison comparison)
        {
            var qdItemViewModel = item as QdItemViewModel;
            if (qdItemViewModel == null || string.IsNullOrEmpty(propertyName))
            {
                return -1;
            }

            var property = typeof(QdItemViewModel).GetProperty(propertyName.Split('.')[0]);
            if (property == null)
            {
                return -1;
            }

            var value = property.GetValue(qdItemViewModel, null) as string;
            return value == null ? -1 : value.IndexOf(keyword, comparison);
        }
    }
}
