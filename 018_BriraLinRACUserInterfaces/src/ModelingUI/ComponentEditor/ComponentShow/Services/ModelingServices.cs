using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces;

namespace BriraLin.RAC.Modeling.Core.Services
{
    /// <summary>
    /// What the modelling screens do to the active 3D view's section box.
    /// </summary>
    public class ModelingServices
    {
        /// <summary>
        /// The section box of the active 3D view from bottom to top (elevations in millimetres),
        /// over the box's plan extent (the model's when it has none).
        /// </summary>
        public void ModifyCurrentViewBottomTop(double bottom, double top)
        {
            var document = DocumentService.Instance.CurrentDocument;
            var view = document.ActiveView as View3D;
            if (view == null)
            {
                return;
            }
            var box = view.GetSectionBox() ?? ModelBox(document);
            if (box == null)
            {
                return;
            }
            using (var transaction = new Transaction(document, "剖面框范围"))
            {
                transaction.Start();
                view.SetSectionBox(new BoundingBoxXYZ
                {
                    Min = new XYZ(box.Min.X, box.Min.Y, UnitUtils.ConvertToInternalUnits(bottom, DisplayUnitType.DUT_MILLIMETERS)),
                    Max = new XYZ(box.Max.X, box.Max.Y, UnitUtils.ConvertToInternalUnits(top, DisplayUnitType.DUT_MILLIMETERS))
                });
                transaction.Commit();
            }
        }

        /// <summary>
        /// Turns the active 3D view's section box off.
        /// </summary>
        public void SetSectionBoxInactive()
        {
            var document = DocumentService.Instance.CurrentDocument;
            var view = document.ActiveView as View3D;
            if (view == null)
            {
                return;
            }
            using (var transaction = new Transaction(document, "关闭剖面框"))
            {
                transaction.Start();
                view.IsSectionBoxActive = false;
                transaction.Commit();
            }
        }

        /// <summary>
        /// The box around the model's elements; null for an empty model.
        /// </summary>
        private static BoundingBoxXYZ ModelBox(Document document)
        {
            var boxes = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements()
                .Where(e => e.Category != null && e.Category.CategoryType == CategoryType.Model)
                .Select(e => e.get_BoundingBox(null)).Where(b => b != null).ToList();
            return boxes.Count == 0 ? null : new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                Max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z))
            };
        }
    }
}
