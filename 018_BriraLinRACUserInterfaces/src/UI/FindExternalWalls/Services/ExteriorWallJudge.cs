using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using RevitColor = Autodesk.Revit.DB.Color;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    /// <summary>
    /// Exterior walls of a storey: the storey's walls, judged by its rooms (a wall with rooms on one
    /// face only has the outside on its other face; one with rooms on both faces is interior), kept in the
    /// project's external-wall manager per storey, shown in colour in a view.
    /// </summary>
    public static class ExteriorWallJudge
    {
        /// <summary>The Revit level of the storey (its layer's RvtId is the level's id).</summary>
        public static Level LevelOf(Document document, Layer layer)
        {
            int id;
            return layer != null && int.TryParse(layer.RvtId, out id) ? document.GetElement(new ElementId(id)) as Level : null;
        }

        /// <summary>The storey's walls, each with its component (when it is one) and what was kept for it.</summary>
        public static IList<WallData> WallsOf(Document document, Layer layer, IRevitModel model)
        {
            Level level = LevelOf(document, layer);
            if (level == null) return new List<WallData>();
            var saved = new HashSet<string>(Saved(model, layer).Select(d => d.WallInstance == null ? null : d.WallInstance.RvtId).Where(id => id != null));
            return new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>()
                .Where(w => w.LevelId == level.Id)
                .Select(w =>
                {
                    ModelInstance component = model == null ? null
                        : model.ModelComponentManager.GetModelInstances(w.UniqueId).FirstOrDefault(i => i.ComponentType == ComponentType.Qiang);
                    return new WallData(w, component) { IsExterior = saved.Contains(w.UniqueId) };
                }).ToList();
        }

        /// <summary>
        /// Judges the walls not set by hand by the storey's rooms: a wall with rooms on one of its
        /// faces only has the outside on the other (exterior); one with rooms on both faces is
        /// interior; one bounding no room is left interior. A room's side of a boundary segment is
        /// its left (a room's loops run with the room on their left). False when the storey has no
        /// placed room (nothing is judged then).
        /// </summary>
        public static bool JudgeByRooms(Document document, Layer layer, IList<WallData> walls)
        {
            Level level = LevelOf(document, layer);
            var rooms = level == null ? new List<Room>() : new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Rooms)
                .WhereElementIsNotElementType().OfType<Room>().Where(r => r.Area > 0 && r.LevelId == level.Id).ToList();
            if (rooms.Count == 0) return false;
            var byWall = walls.ToDictionary(w => w.Wall.Id.IntegerValue);
            var roomsOf = new Dictionary<int, HashSet<int>>();
            var sidesOf = new Dictionary<int, HashSet<int>>();
            foreach (Room room in rooms)
            {
                foreach (BoundarySegment segment in room.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(l => l))
                {
                    WallData wall;
                    if (segment.ElementId == ElementId.InvalidElementId || !byWall.TryGetValue(segment.ElementId.IntegerValue, out wall)) continue;
                    Curve along = segment.GetCurve();
                    XYZ direction = along.GetEndPoint(1) - along.GetEndPoint(0);
                    Curve location = ((LocationCurve)wall.Wall.Location).Curve;
                    XYZ wallDirection = location.GetEndPoint(1) - location.GetEndPoint(0);
                    // The room's side: the left of the segment, against the wall's left normal.
                    double side = (-direction.Y) * (-wallDirection.Y) + direction.X * wallDirection.X;
                    int key = wall.Wall.Id.IntegerValue;
                    if (!roomsOf.ContainsKey(key)) { roomsOf[key] = new HashSet<int>(); sidesOf[key] = new HashSet<int>(); }
                    roomsOf[key].Add(room.Id.IntegerValue);
                    sidesOf[key].Add(Math.Sign(side));
                }
            }
            foreach (WallData wall in walls)
            {
                int key = wall.Wall.Id.IntegerValue;
                wall.RoomCount = roomsOf.ContainsKey(key) ? roomsOf[key].Count : 0;
                if (!wall.ManualSet)
                {
                    wall.IsExterior = sidesOf.ContainsKey(key) && sidesOf[key].Count == 1;
                }
            }
            return true;
        }

        /// <summary>What the project keeps for the storey's exterior walls.</summary>
        public static IList<WallExtraData> Saved(IRevitModel model, Layer layer)
        {
            if (model == null || layer == null || model.ExternalWallsWithLayersManager == null) return new List<WallExtraData>();
            var entry = model.ExternalWallsWithLayersManager.ExternalWallInfo.FirstOrDefault(kv => kv.Key != null && kv.Key.Id == layer.Id);
            return entry.Value == null ? new List<WallExtraData>() : entry.Value.WallData;
        }

        /// <summary>The storey's exterior walls kept in the project's external-wall manager.</summary>
        public static void Save(IRevitModel model, Layer layer, IEnumerable<WallData> walls)
        {
            if (model == null || layer == null || model.ExternalWallsWithLayersManager == null) return;
            var info = model.ExternalWallsWithLayersManager.ExternalWallInfo;
            Layer key = info.Keys.FirstOrDefault(k => k != null && k.Id == layer.Id) ?? layer;
            var oneLayer = new WallExtraDataOneLayer { HasExecuted = true };
            foreach (WallData wall in walls.Where(w => w.IsExterior))
            {
                oneLayer.WallData.Add(new WallExtraData
                {
                    WallInstance = wall.Component ?? new ModelInstance(wall.UniqueId, null),
                    IsOriginal = true,
                    IsCurrentLayerComponent = true,
                    ManualSet = wall.ManualSet
                });
            }
            info[key] = oneLayer;
        }

        /// <summary>The walls' lines in the view coloured: exterior ones in one colour, the others in another.</summary>
        public static void Colour(Document document, View view, IEnumerable<WallData> walls, System.Windows.Media.Color exterior, System.Windows.Media.Color interior)
        {
            if (view == null) return;
            using (var transaction = new Transaction(document, "外墙着色"))
            {
                transaction.Start();
                foreach (WallData wall in walls)
                {
                    System.Windows.Media.Color c = wall.IsExterior ? exterior : interior;
                    var settings = new OverrideGraphicSettings();
                    settings.SetProjectionLineColor(new RevitColor(c.R, c.G, c.B));
                    view.SetElementOverrides(wall.Wall.Id, settings);
                }
                transaction.Commit();
            }
        }
    }
}
