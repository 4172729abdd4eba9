using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// From a plan to 3D: the 3D view's section box is cut to the storeys between the two levels
    /// the user picks.
    /// </summary>
    public partial class ViewBox : BimWindowBase
    {
        private readonly Document document;
        private readonly View3D view;

        public ViewBox(Document document, View3D view)
        {
            InitializeComponent();
            this.document = document;
            this.view = view;
            var levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            this.cmbBottom.ItemsSource = levels;
            this.cmbTop.ItemsSource = levels;
            this.cmbBottom.SelectedItem = levels.FirstOrDefault();
            this.cmbTop.SelectedItem = levels.LastOrDefault();
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            var bottom = this.cmbBottom.SelectedItem as Level;
            var top = this.cmbTop.SelectedItem as Level;
            var box = this.view.GetSectionBox();
            if (bottom == null || top == null || box == null || top.Elevation <= bottom.Elevation)
            {
                MessageBox.Show("请选择低于顶部标高的底部标高。");
                return;
            }
            var sectionBox = new BoundingBoxXYZ { Min = new XYZ(box.Min.X, box.Min.Y, bottom.Elevation), Max = new XYZ(box.Max.X, box.Max.Y, top.Elevation) };
            if (this.document.IsModifiable)
            {
                this.view.SetSectionBox(sectionBox);
            }
            else
            {
                using (var transaction = new Transaction(this.document, "平面转三维"))
                {
                    transaction.Start();
                    this.view.SetSectionBox(sectionBox);
                    transaction.Commit();
                }
            }
            this.DialogResult = true;
        }
    }
}
