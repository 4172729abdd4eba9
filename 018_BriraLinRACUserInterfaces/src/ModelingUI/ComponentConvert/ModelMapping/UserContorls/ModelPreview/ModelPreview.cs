using System;
using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.ModelPreview
{
    /// <summary>
    /// A model preview of a given size: it shows the range of the model it is set to (the box's
    /// corners, in feet); the host has no embeddable 3D view here.
    /// </summary>
    public class ModelPreview : ContentControl, IDisposable
    {
        public void SetPosition(BoundingBoxXYZ box)
        {
            Content = new TextBlock
            {
                Text = box == null || box.Min == null || box.Max == null
                    ? string.Empty
                    : string.Format("({0:f2}, {1:f2}, {2:f2}) - ({3:f2}, {4:f2}, {5:f2})", box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z)
            };
        }

        public void Dispose()
        {
            Content = null;
        }
    }
}
