/*
 * A modal WPF window that shows the section box of a 3D view as its lowest and highest corner,
 * each coordinate to three decimals, and closes with a true result when OK is pressed. The
 * constructor builds the whole window: one text line and the OK button stacked in a panel.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>The box (section box) of a new custom 3D view: its lowest and highest corner, closed with OK.</summary>
    public class ViewBox : Window
    {
        public ViewBox(Document document, View3D view)
        {
            Title = "视图范围";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // With no view the box is null, so the text shows the no-section-box message instead
            // of reading Min and Max.
            BoundingBoxXYZ box = view == null ? null : view.GetSectionBox();
            var panel = new StackPanel { Margin = new Thickness(10) };
            // The corners are in the document's internal units; F3 rounds each coordinate, e.g. a
            // Min.X of 1.23456 shows as 1.235.
            panel.Children.Add(new TextBlock
            {
                Text = box == null ? "视图没有剖面框" : string.Format("最小点：({0:F3}, {1:F3}, {2:F3})\n最大点：({3:F3}, {4:F3}, {5:F3})",
                    box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z)
            });
            var ok = new Button { Content = "确定", Width = 70, Margin = new Thickness(0, 8, 0, 0), IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right };
            // When the window was opened with ShowDialog, setting DialogResult closes it and makes
            // that call return true; IsDefault lets Enter do the same.
            ok.Click += (s, e) => DialogResult = true;
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
