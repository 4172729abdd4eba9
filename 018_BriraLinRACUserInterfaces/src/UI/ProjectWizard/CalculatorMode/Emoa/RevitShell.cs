using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane;

namespace Emoa.Core
{
    /// <summary>
    /// The Revit side of the add-in as the project settings read it.
    /// </summary>
    public static class RevitShell
    {
        /// <summary>
        /// The Revit document of the active model; null when none is open.
        /// </summary>
        public static Document GetModel()
        {
            return MefContainer.Container.GetExportedValue<IRevitModelManager>().GetActiveRevitModelDocument();
        }
    }
}
