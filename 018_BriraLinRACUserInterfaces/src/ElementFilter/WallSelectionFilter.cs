/*
 * Limits an interactive Revit pick to walls: any Wall element is accepted, and every pick of a
 * reference such as a face, edge or point is refused.
 */
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.ElementFilter
{
    class WallSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            
            if (elem is Wall)
            {
                return true;
            }
            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
