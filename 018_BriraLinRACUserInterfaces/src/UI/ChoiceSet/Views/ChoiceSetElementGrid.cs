using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// The choice-set pane's grid of components: its first rows can be frozen as headers with their own
    /// style, and its rows grouped.
    /// </summary>
    public class ChoiceSetElementGrid : C1FlexGrid
    {
        public ChoiceSetElementGrid()
        {
            RowGroups = new ObservableCollection<object>();
        }

        /// <summary>
        /// How many of the first rows stay in place as headers.
        /// </summary>
        public int FrozenRowsCount { get; set; }

        public Style AboveFrozenRowCellStyle { get; set; }

        public Style FrozenRowCellStyle { get; set; }

        public ObservableCollection<object> RowGroups { get; private set; }

        /// <summary>
        /// The grid's rows, under the name the pane sets them by.
        /// </summary>
        public IEnumerable ItemSource
        {
            get { return ItemsSource; }
            set { ItemsSource = value; }
        }
    }
}
