using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    public partial class LayerShowCommand
    {
        /// <summary>
        /// Shows the elements transparent in the view (or opaque again); the attribute text is
        /// the setting as the layer display records it.
        /// </summary>
        private static void SetElementTransparent(List<Element> elements, bool transparent, Document document, View view, string attribute)
        {
            document.Editor.SetComponentElementsTransparent(elements, view.Id, transparent);
        }

        /// <summary>
        /// Gives the elements the opacity (0 clear .. 255 opaque) in the view: FULL as given,
        /// HALF half of it, NONE opaque.
        /// </summary>
        private static void SetElementTransparentValue(List<Element> elements, View view, int alpha, string attribute, GlobalConfig.Distinguish distinguish)
        {
            var value = distinguish == GlobalConfig.Distinguish.FULL ? alpha : distinguish == GlobalConfig.Distinguish.HALF ? alpha / 2 : 255;
            view.Document.Editor.SetComponentElementsAlpha(elements, view.Id, value);
        }
    }
}
