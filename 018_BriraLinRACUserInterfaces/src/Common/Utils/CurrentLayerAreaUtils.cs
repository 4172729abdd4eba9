/*
 * Sums the areas of the rooms on the active view's associated level. It returns 0 when there is no
 * document, active view or level.
 */
namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Core;

    public static class CurrentLayerAreaUtils {
        public static double GetCurrentLayerArea(Document document) {
            double area = 0;
            if(document == null || document.ActiveView == null || document.ActiveView.GenLevel == null) {
                return area;
            }

            var levelId = document.ActiveView.GenLevel.Id;
            // Rooms are collected through their base class SpatialElement, because Revit cannot
            // filter by Room directly. The cast then drops other spatial elements.
            var collector = new FilteredElementCollector(document).OfClass(typeof(SpatialElement));
            foreach(var element in collector) {
                var room = element as Room;
                if(room != null && room.Level != null && room.Level.Id.IntegerValue == levelId.IntegerValue) {
                    area += room.Area;
                }
            }

            return area;
        }
    }
}
