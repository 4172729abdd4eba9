using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    public partial class LayerShowCommand
    {
        /// <summary>The elements become see-through (or opaque again) in the view; the note tells what was set.</summary>
        private static void SetElementTransparent(IList<Element> elements, bool transparent, Document document, View view, string note)
        {
            document.Editor().SetComponentElementsTransparent(elements, view.Id, transparent);
        }

        /// <summary>The elements take the alpha in the view; the note tells what was set.</summary>
        private static void SetElementTransparentValue(IList<Element> elements, View view, short alpha, string note, GlobalConfig.Distinguish distinguish)
        {
            view.Document.Editor().SetComponentElementsAlpha(elements, view.Id, alpha);
        }
    }
}
