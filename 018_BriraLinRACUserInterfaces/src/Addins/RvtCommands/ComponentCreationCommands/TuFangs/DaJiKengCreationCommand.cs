using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.Core.DB.Component.Types;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.TuFangs
{
    [Transaction(TransactionMode.Manual)]
    public class DaJiKengCreationCommand : FaceComponentCreationBaseCommand
    {
        /// <summary>
        /// A new DiJiKengType is returned on each access.
        /// </summary>
        protected override BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType
        {
            get { return new DiJiKengType(); }
        }

        /// <summary>
        /// The type name and the transaction name share the same literal, so the undo entry reads
        /// the same as the component type.
        /// </summary>
        protected override string TypeName
        {
            get { return "打基坑"; }
        }

        protected override string TransactionName
        {
            get { return "打基坑"; }
        }

        /// <summary>
        /// Receives the ids the user picked. Each id is looked up in the active document, and only
        /// the elements that are detail curves are kept and become excavation components. Other
        /// picked elements are dropped, and an empty pick gives none.
        /// </summary>
        protected override void CreateFaceComponent(IList<ElementId> dajikengElementIdList, Autodesk.Revit.UI.UIApplication uiApp)
        {
            // The "as" cast yields null for non-detail-curve elements and for ids that resolve to
            // nothing, and the Where filter removes both.
            var dajikengDetailCurveList = dajikengElementIdList
                .Select(e => new { ElementId = e, Element = uiApp.ActiveUIDocument.Document.GetElement(e) })
                .Select(u => new { Item = u, DetailCurve = u.Element as DetailCurve })
                .Where(d => d.DetailCurve != null).Select(d => d.DetailCurve).ToList();
            ComponentMapping.MapElements(uiApp.ActiveUIDocument.Document, dajikengDetailCurveList.Select(c => c.Id).ToList(), ComponentType, TypeName);
        }
    }
}
