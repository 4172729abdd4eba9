using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// The layer display's settings: the categories of the project document's model elements to
    /// show (each hidden or dimmed), the view template and whether the display goes to a new 3D
    /// view.
    /// </summary>
    public partial class LayerShowWindow : BimWindowBase
    {
        private readonly List<LayerShowItem> items;

        public LayerShowWindow()
        {
            InitializeComponent();
            this.Dic = new Dictionary<ElementId, LayerShowItem>();
            var document = DocumentService.Instance.CurrentDocument;
            this.items = document == null
                ? new List<LayerShowItem>()
                : document.GetChangedActiveElements().GroupBy(e => e.Category.Id)
                    .Select(g => new LayerShowItem(g.First().Category, g.Select(e => e.Id).ToList()) { IsChecked = true })
                    .OrderBy(i => i.CategoryName).ToList();
            this.gridCategories.ItemsSource = this.items;
            if (document != null)
            {
                this.cmbViewTemplate.ItemsSource = new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>()
                    .Where(v => v.IsTemplate && v.ViewType == ViewType.ThreeD).ToList();
            }
        }

        /// <summary>
        /// The categories shown, by category id; filled when the user confirms.
        /// </summary>
        public Dictionary<ElementId, LayerShowItem> Dic { get; private set; }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            this.Dic.Clear();
            foreach (var item in this.items.Where(i => i.IsChecked))
            {
                this.Dic[item.CategoryId] = item;
            }
            this.DialogResult = true;
        }
    }
}
