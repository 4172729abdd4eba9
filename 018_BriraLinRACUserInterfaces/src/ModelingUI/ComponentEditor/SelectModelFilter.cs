/*
 * A selection filter that lets the user pick only model curves as whole elements and refuses every
 * pick made through a reference.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI.Selection;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor
{
    class SelectModelFilter : ISelectionFilter
    {
        public bool AllowElement(IElement element)
        {
            return (element is IModelCurve);
        }

        public bool AllowReference(IReference reference, XYZ position)
        {
            return false;
        }
    }
}
