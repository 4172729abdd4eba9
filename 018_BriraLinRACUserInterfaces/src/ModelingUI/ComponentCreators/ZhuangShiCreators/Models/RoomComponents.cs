using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models
{
    /// <summary>
    /// The document's rooms as the project's room (房间) components: placed rooms (an area above
    /// zero), optionally only those on one level or those a picked element bounds.
    /// </summary>
    public static class RoomComponents
    {
        public static IList<Room> FindRooms(Document document, ICollection<string> boundingUniqueIds, ElementId levelId = null)
        {
            var rooms = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Rooms)
                .WhereElementIsNotElementType().OfType<Room>()
                .Where(r => r.Area > 0 && (levelId == null || r.LevelId == levelId));
            if (boundingUniqueIds != null && boundingUniqueIds.Count > 0)
            {
                // A room is kept when one of its boundary segments lies along a picked element.
                rooms = rooms.Where(r => r.GetBoundarySegments(new SpatialElementBoundaryOptions())
                    .SelectMany(loop => loop)
                    .Select(seg => seg.ElementId == ElementId.InvalidElementId ? null : document.GetElement(seg.ElementId))
                    .Any(e => e != null && boundingUniqueIds.Contains(e.UniqueId)));
            }
            return rooms.ToList();
        }

        /// <summary>Each room not yet a room component becomes one, under the definition of that name on its level's layer.</summary>
        public static IList<ModelInstance> Create(Document document, IEnumerable<Room> rooms, string defineName)
        {
            return ComponentMapping.MapElements(document, rooms.Select(r => r.Id).ToList(), ComponentType.FangJian,
                string.IsNullOrWhiteSpace(defineName) ? "房间" : defineName);
        }
    }
}
