using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures
{
    /// <summary>
    /// The view a ViewControl shows.
    /// </summary>
    public class ViewSetting
    {
        public View3D View { get; set; }
    }

    /// <summary>
    /// Shows a 3D view of the model: its title and the box it is cropped to (Update shows the
    /// view's current crop).
    /// </summary>
    public class ViewControl : ContentControl
    {
        public ViewControl(View3D view)
        {
            ViewSetting = new ViewSetting { View = view };
            Update();
        }

        public ViewSetting ViewSetting { get; private set; }

        public void Update()
        {
            var view = ViewSetting.View;
            var box = view.CropBoxActive ? view.CropBox : null;
            Content = new TextBlock
            {
                Text = box == null || box.Min == null || box.Max == null
                    ? view.Title
                    : string.Format("{0}: ({1:f2}, {2:f2}, {3:f2}) - ({4:f2}, {5:f2}, {6:f2})", view.Title, box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z)
            };
        }
    }
}
