using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// Hands the filter's found elements to the document's selection.
    /// </summary>
    public static class ComponentExternalCommand
    {
        public static void SetSelectionElementIdsWithoutSingle(IList<ElementId> elementIds, UIDocument uiDoc)
        {
            uiDoc.Selection.SetElementIds(elementIds);
        }
    }
}
