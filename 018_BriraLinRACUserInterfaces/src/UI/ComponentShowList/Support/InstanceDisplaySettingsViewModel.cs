using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Bcf.v1.RevitModel;

namespace BriraLin.RAC.Modeling.Core.WindowsDisplay
{
    /// <summary>
    /// How the model pane's components are shown in the view.
    /// </summary>
    public class InstanceDisplaySettingsViewModel
    {
        /// <summary>
        /// The elements of the components to keep shown: all given, or those checked in the tree. The
        /// caller shows them (isolates them in the view); opacity and transparentOthers say how.
        /// </summary>
        public IList<ElementId> ReSetTransparency(IList<NeoObject> objects, double opacity, bool transparentOthers, bool checkedOnly = false)
        {
            return objects.Where(o => !checkedOnly || o.NeoTreeNode.IsChecked == true)
                .Select(o => o.NeoTreeNode.Element == null || o.Document == null ? null : o.Document.GetElement(o.NeoTreeNode.Element.UniqueId))
                .Where(e => e != null).Select(e => e.Id).Distinct().ToList();
        }
    }
}
