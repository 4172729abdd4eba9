using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// What the scaffolding boundary panel asks of the watcher: the document it works in and the model lines selected there.
    /// </summary>
    public partial class SelectionChangedWatcher
    {
        public UIDocument ActiveUIDocument { get; set; }

        public IList<ModelCurve> SelectedModelCurve
        {
            get
            {
                if (ActiveUIDocument == null) return new List<ModelCurve>();
                var document = ActiveUIDocument.Document;
                return ActiveUIDocument.Selection.GetElementIds().Select(id => document.GetElement(id)).OfType<ModelCurve>().ToList();
            }
        }
    }
}
