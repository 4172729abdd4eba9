/*
 * Builds the bill-of-quantities data for one entry from a method item collection. The constructor
 * keeps only active, not disabled items and turns their non-zero entries into summary rows
 * (WorkItemData) and detail rows (QdDeWorkItemData). It then sums the summary rows into Work.
 * Summary rows are kept both as the list OriginalWorkItemDatas and as a ListCollectionView for
 * binding. Nothing in this class recalculates Work after construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.DotNetAssist;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 清单封装类
    /// </summary>
    public class QdWorkData : DisplayObject
    {
        /// <summary>
        /// Built from the same list as OriginalWorkItemDatas, exposed read-only through
        /// WorkItemDatas, and assigned only in the constructor.
        /// </summary>
        private ListCollectionView workItemDatas;

        private ObservableCollection<QdDeWorkItemData> qdDeWorkItemDatas;

        private MethodItemQdModelCollection methodItemModels;

        /// <summary>
        /// 初始化清单算量数据对象
        /// </summary>
        /// <param name="methodItemModels">工法的清单数据</param>
        public QdWorkData(MethodItemQdModelCollection methodItemModels)
        {
            this.methodItemModels = methodItemModels;

            //获取要操作的数据
            List<WorkItemData> currentQdWorkItems = GetCurrentQdWorkItems(methodItemModels);

            // Detail rows come from the same items but one level deeper, through each item's
            // ItemDes.
            List<QdDeWorkItemData> current = GetCurrentQdDeWorkItems(methodItemModels);

            //保存原始数据
            this.OriginalWorkItemDatas = currentQdWorkItems;

            //获取显示的数据
            ListCollectionView scopeWorkItemDatas = new ListCollectionView(currentQdWorkItems);
            ObservableCollection<QdDeWorkItemData> datas = new ObservableCollection<QdDeWorkItemData>(current);

            //设置显示数据
            this.workItemDatas = scopeWorkItemDatas;

            this.qdDeWorkItemDatas = datas;

            // Must run after workItemDatas is assigned, because GetSumData reads it through
            // WorkItemDatas.
            GetSumData();
        }

        /// <summary>
        /// 清单说明
        /// </summary>
        public string NumberText { get; set; }

        public string Unit { get; set; }

        public double Work { get; set; }

        /// <summary>
        /// Rounds Work to two decimals for display, so 3.14159 gives "3.14"; the text uses the
        /// current culture's number format.
        /// </summary>
        public string DisplayWork
        {
            get
            {
                return Math.Round(Work, 2).ToString();
            }
        }

        public string ProjectName { get; set; }

        public string FZBH { get; set; }

        /// <summary>
        /// 数据集合
        /// </summary>
        public List<WorkItemData> OriginalWorkItemDatas { get; private set; }

        /// <summary>
        /// 清单显示数据集合
        /// </summary>
        public ListCollectionView WorkItemDatas
        {
            get
            {
                return this.workItemDatas;
            }
        }

        /// <summary>
        /// 明细数据
        /// </summary>
        public ObservableCollection<QdDeWorkItemData> QdDeWorkItemDatas
        {
            get
            {
                return this.qdDeWorkItemDatas;
            }
        }

        #region 子方法

        void GetSumData()
        {
            // Each row's Value is cast to double and added up; an empty list gives 0.
            Work = WorkItemDatas.Cast<WorkItemData>().Select(o => (double)o.Value).Sum();
        }

        #endregion

        #region 辅助方法

        private List<WorkItemData> GetCurrentQdWorkItems(MethodItemQdModelCollection methodItemModels)
        {
            // Keeps items whose Active is true and whose IsDisabled is anything but true, passes
            // their Value collections through Sum, and filters the entries it yields. Entries that
            // are null or have Value 0 are dropped, and so are those whose CurrentValue is null or
            // 0, so an entry with Value 5 but CurrentValue 0 is left out. Each remaining entry
            // becomes a WorkItemData with its MethodItem and CurrentValue.
            return methodItemModels
                .Where(item => item.Active == true && item.IsDisabled != true)
                .Select(item => item.Value).Sum(o => o)
                .Where(v => v != null && v.Value != 0)
                .Select(methodItem => new
                {
                    methodItem.MethodItem,
                    methodItem.CurrentValue
                })
                .Where(v => v.CurrentValue != null && v.CurrentValue.Value != 0)
                .Select(v => new WorkItemData()
                    {
                        MethodItem = v.MethodItem,
                        CurrentValue = v.CurrentValue
                    }).ToList();
        }

        private List<QdDeWorkItemData> GetCurrentQdDeWorkItems(MethodItemQdModelCollection methodItemModels)
        {
            // Same filters as GetCurrentQdWorkItems, but Sum is applied twice: first to each kept
            // item's ItemDes, then to their Value collections. Each surviving entry becomes a
            // QdDeWorkItemData with its MethodItemDe and CurrentValue.
            return methodItemModels
                .Where(item => item.Active == true && item.IsDisabled != true)
                .Select(item => item.ItemDes).Sum(o => o)
                .Select(item => item.Value).Sum(o => o)
                .Where(v => v != null && v.Value != 0)
                .Select(methodItem => new
                {
                    methodItem.MethodItemDe,
                    methodItem.CurrentValue
                })
                .Where(v => v.CurrentValue != null && v.CurrentValue.Value != 0)
                .Select(v => new QdDeWorkItemData()
                {
                    MethodItemDe = v.MethodItemDe,
                    CurrentValue = v.CurrentValue
                }).ToList();
        }

        #endregion
    }
}
