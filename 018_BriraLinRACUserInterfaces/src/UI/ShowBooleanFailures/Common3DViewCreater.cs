using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures
{
    public static class Common3DViewCreater
    {
        /// <summary>
        /// A new isometric 3D view of the document (of its first 3D view type), made in a
        /// transaction of its own.
        /// </summary>
        public static View3D ExportAGV3DView(Document document)
        {
            var viewType = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                .FirstOrDefault(type => type.ViewFamily == ViewFamily.ThreeDimensional);
            using (var transaction = new Transaction(document, "布尔失败三维视图"))
            {
                transaction.Start();
                var view = View3D.CreateIsometric(document, viewType == null ? ElementId.InvalidElementId : viewType.Id);
                transaction.Commit();
                return view;
            }
        }
    }
}
