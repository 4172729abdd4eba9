using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models
{
    /// <summary>
    /// The storey grid of a project whose storeys stand on several levels: the rows, filtered by
    /// the data they have in views of a type, with totals of their counts.
    /// </summary>
    public class FlexGridElementItemViewModel : ListCollectionView
    {
        private readonly IList<Predicate<object>> filters = new List<Predicate<object>>();
        private readonly IDictionary<string, IDictionary<string, int>> totals = new Dictionary<string, IDictionary<string, int>>();

        public FlexGridElementItemViewModel(IList list)
            : base(list)
        {
        }

        /// <summary>
        /// Makes the grid's column heads from the grid (set by the page).
        /// </summary>
        public Func<FlexGridElementItemViewModel, IList<string>> TransferHeadCreater { get; set; }

        /// <summary>
        /// The totals by title, then by data key.
        /// </summary>
        public IDictionary<string, IDictionary<string, int>> Totals
        {
            get { return totals; }
        }

        /// <summary>
        /// Shows only the rows shown in some view of the type under the data key.
        /// </summary>
        public void FilterViewData(string key, ViewType viewType)
        {
            AddFilter(row => HasViewData(row, key, viewType));
        }

        /// <summary>
        /// Hides the rows shown in some view of the type under the data key.
        /// </summary>
        public void ExceptViewData(string key, ViewType viewType)
        {
            AddFilter(row => !HasViewData(row, key, viewType));
        }

        /// <summary>
        /// The total under a title of a count the rows shown have under the data key.
        /// </summary>
        public void SetTotalElements(string title, string key, Func<FlexGridElementData, int> count)
        {
            IDictionary<string, int> byKey;
            if (!totals.TryGetValue(title, out byKey))
            {
                totals.Add(title, byKey = new Dictionary<string, int>());
            }
            byKey[key] = this.Cast<FlexGridElementItem>().Sum(row => count(row[key]));
        }

        private static bool HasViewData(FlexGridElementItem row, string key, ViewType viewType)
        {
            string typed = key.EndsWith("Data") ? key.Substring(0, key.Length - 4) + viewType + "Data" : key + viewType;
            return row.DataKeys.Contains(typed) && row[typed].IsVisible.Count > 0;
        }

        private void AddFilter(Predicate<FlexGridElementItem> filter)
        {
            filters.Add(o => filter((FlexGridElementItem)o));
            Filter = o => filters.All(f => f(o));
        }
    }

    /// <summary>
    /// The column heads of a storey grid: the storey, then each data key its rows have.
    /// </summary>
    public class ConstructionLayerTransferHead
    {
        public ConstructionLayerTransferHead(FlexGridElementItemViewModel grid)
        {
            var head = new List<string> { "楼层" };
            head.AddRange(grid.SourceCollection.Cast<FlexGridElementItem>().SelectMany(row => row.DataKeys).Distinct());
            Head = head;
        }

        public IList<string> Head { get; private set; }
    }
}
