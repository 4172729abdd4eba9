using System.Linq;
using Autodesk.Revit.DB;
using ProjectLayer = BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer;

namespace BriraLin.RvtWrapper.RevitModel.ExportPlan
{
    /// <summary>The plan of a storey, which its boundary lines are read from.</summary>
    public interface IDXFExportService
    {
        /// <summary>Makes the storey's plan where it has none; true when the storey has its plan.</summary>
        bool ExportDxfAndFilter(Document document, string relativePath, string fileName, ProjectLayer layer);
    }

    public class DXFExportService : IDXFExportService
    {
        public bool ExportDxfAndFilter(Document document, string relativePath, string fileName, ProjectLayer layer)
        {
            Level level = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().FirstOrDefault(l => l.Id.IntegerValue.ToString() == layer.RvtId);
            if (level == null)
            {
                return false;
            }
            bool exists = new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .Any(v => !v.IsTemplate && v.GenLevel != null && v.GenLevel.Id == level.Id);
            if (exists)
            {
                return true;
            }
            ViewFamilyType type = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                .FirstOrDefault(t => t.ViewFamily == ViewFamily.FloorPlan);
            using (var transaction = new Transaction(document, "楼层平面图"))
            {
                transaction.Start();
                ViewPlan plan = ViewPlan.Create(document, type == null ? ElementId.InvalidElementId : type.Id, level.Id);
                plan.Name = layer.Name;
                transaction.Commit();
            }
            return true;
        }
    }
}
