/*
 * Keeps C1FlexGrid group rows collapsed or expanded in step with a caller-owned dictionary, and
 * groups data into a two-level lookup. The three static helpers walk the grid's GroupRows from the
 * outermost level inward and pair each row with the item at the same index in datas, which must be
 * an ObservableCollection<object>. Collapse and expand record the new state in isExpands so that
 * UpdateFlexGrid can reapply it after the grid is rebuilt. GroupCreater is independent of the grid
 * and collects items under a root key and a second key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    /// <summary>
    /// 构件统计处理GroupHeader的折叠和展示
    /// </summary>
    public static class ItemGridExpandHelper
    {
        /// <summary>
        /// isExpands maps a row's data item to a state: 1 means collapsed and 0 means expanded. A
        /// newly seen item is stored as collapsed and starts collapsed.
        /// </summary>
        public static void UpdateFlexGrid(IDictionary<object, int> isExpands, C1FlexGrid itemGrid, object datas)
        {
            ObservableCollection<object> collection = datas as ObservableCollection<object>;
            foreach (GroupRow gr in
                 (from gr in itemGrid.Rows.OfType<GroupRow>()
                  orderby gr.Level
                  select gr))
            {
                // Rows whose index falls beyond the number of source items are skipped, so
                // collection[gr.Index] stays in range as long as datas holds the same items as
                // ItemsSource.
                if (gr.Index < itemGrid.ItemsSource.OfType<object>().Count())
                {
                    object source = collection[gr.Index];
                    // A stored value other than 0 or 1 matches none of the branches below and
                    // leaves the row as the grid has it.
                    if (!isExpands.Keys.Contains(source))
                    {
                        isExpands.Add(source, 1);
                        gr.IsCollapsed = true;
                    }
                    else if (isExpands[source] == 1)
                    {
                        gr.IsCollapsed = true;
                    }
                    else if (isExpands[source] == 0)
                    {
                        gr.IsCollapsed = false;
                    }
                }
            }
        }
        /// <summary>
        /// 折叠FlexGrid的GroupRow
        /// </summary>
        /// <param name="itemGrid"></param>
        public static void CollaspeFlexGrid(IDictionary<object, int> isExpands, C1FlexGrid itemGrid, object datas)
        {
            ObservableCollection<object> collection = datas as ObservableCollection<object>;
            foreach (GroupRow gr in
                (from gr in itemGrid.Rows.OfType<GroupRow>()
                orderby gr.Level
                select gr))
            {
                if (gr.Index < itemGrid.ItemsSource.OfType<object>().Count())
                {
                    object source = collection[gr.Index];
                    if (isExpands.Keys.Contains(source) == false)
                    {
                        // On first sight the item is recorded as 1 (collapsed), matching
                        // how UpdateFlexGrid reads it.
                        isExpands.Add(source, 1);
                    }
                    else
                    {
                        isExpands[source] = 1;//折叠
                    }
                    gr.IsCollapsed = true;//折叠当前

                    
                }
                
            }
        }

        /// <summary>
        /// 展开FlexGrid的GroupRow
        /// </summary>
        /// <param name="itemGrid"></param>
        /// <param name="datas"></param>
        public static void ExpandFlexGrid(IDictionary<object, int> isExpands, C1FlexGrid itemGrid, object datas)
        {
            ObservableCollection<object> collection = datas as ObservableCollection<object>;
            foreach (GroupRow gr in
                (from gr in itemGrid.Rows.OfType<GroupRow>()
                orderby gr.Level
                select gr))
            {
                if (gr.Index < itemGrid.ItemsSource.OfType<object>().Count())
                {
                    //初始化所有GroupRow的size，一条展示
                    if (gr.Height > 0)
                    {
                        // A row with a positive explicit height is reset to -1 and its first
                        // cell's content Grid is set 30 units tall; if that presenter's content is
                        // not a Grid, the cast yields null and the assignment throws.
                        gr.Height = -1;
                        (itemGrid.Cells[gr.Index, 0].Presenter.Content as Grid).Height = 30;
                    }
                    object source = collection[gr.Index];

                    // Only collapsed rows are expanded and recorded as 0; rows already expanded
                    // are left out of isExpands, and the indexer adds the key when it is missing.
                    if (gr.IsCollapsed == true)
                    {
                        itemGrid.ExpandGroupRow(gr.Index, true);
                        isExpands[source] = 0;
                    }

                }
                
            }
        }
    }
    /// <summary>
    /// 构件数据按指定方式分组类
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    public class GroupCreater<T1, T2> where T2 : class
    {
        /// <summary>
        /// Nested map from root key to second key to the items entered under both; root and second
        /// keys share type T1.
        /// </summary>
        private Dictionary<T1, Dictionary<T1, List<T2>>> groupDatas = new Dictionary<T1, Dictionary<T1, List<T2>>>();
        /// <summary>
        /// 分组数据
        /// </summary>
        public Dictionary<T1, Dictionary<T1, List<T2>>> GroupDatas
        {
            get { return groupDatas; }
            private set { groupDatas = value; }
        }
        /// <summary>
        /// 录入数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rootLevel"></param>
        /// <param name="secondLevel"></param>
        public void EnterData(T2 data, T1 rootLevel, T1 secondLevel)
        {
            // Missing levels are created on demand, so EnterData(a, "L1", "Wall"), EnterData(b,
            // "L1", "Wall") and EnterData(c, "L1", "Slab") leave [a, b] under L1/Wall and [c]
            // under L1/Slab; a null key throws from Dictionary.
            if (groupDatas.ContainsKey(rootLevel) == false)
            {
                var datas2 = new Dictionary<T1, List<T2>>();
                var datas1 = new List<T2> { data };
                datas2.Add(secondLevel, datas1);
                groupDatas.Add(rootLevel, datas2);
            }
            else
            {
                if (groupDatas[rootLevel].ContainsKey(secondLevel) == false)
                {
                    var datas = new List<T2> { data };
                    groupDatas[rootLevel].Add(secondLevel, datas);
                }
                else
                {
                    groupDatas[rootLevel][secondLevel].Add(data);
                }
            }
        }

        /// <summary>
        /// 根据一级分组信息获取二级分组
        /// </summary>
        /// <param name="rootLevel"></param>
        /// <returns></returns>
        public List<T2> GetRootLevelDatas(T1 rootLevel)
        {
            if (groupDatas.ContainsKey(rootLevel))
            {
                // Flattens every second-level list under the root into a new list, so the earlier
                // example returns a, b and c; an unknown root gives an empty list.
                return groupDatas[rootLevel].Values.SelectMany(ts => ts).ToList(); 
            }
            else
            {
                return new List<T2>();
            }
        }
        /// <summary>
        /// 根据一级分组和二级分组信息获取目标数据
        /// </summary>
        /// <param name="rootLevel"></param>
        /// <param name="secondLevel"></param>
        /// <returns></returns>
        public List<T2> GetSecondLevelDatas(T1 rootLevel, T1 secondLevel)
        {
            if (groupDatas.ContainsKey(rootLevel))
            {
                if (groupDatas[rootLevel].ContainsKey(secondLevel))
                {
                    // Returns the stored list itself, so adding to the result changes GroupDatas,
                    // whereas an unknown key yields a fresh empty list that is not stored.
                    return groupDatas[rootLevel][secondLevel];
                }
                return new List<T2>();
            }
            else
            {
                return new List<T2>();
            }
        }
    }
}
