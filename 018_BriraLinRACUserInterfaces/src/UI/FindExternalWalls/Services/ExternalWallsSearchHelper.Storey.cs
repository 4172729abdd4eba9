using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    /// <summary>
    /// The other half of the exterior-wall search: a storey's rooms and walls in a document (the
    /// storey's level is the level of the project's storey), the walls as the window shows them,
    /// and the storey's exterior walls kept in the project.
    /// </summary>
    public partial class ExternalWallsSearchHelper
    {
        /// <summary>
        /// The walls that bound the rooms read last (by element id).
        /// </summary>
        private readonly HashSet<int> roomBoundingWallIds = new HashSet<int>();

        /// <summary>
        /// The placed rooms (area above zero) of the storey's level.
        /// </summary>
        public IList<RoomData> GetRoomContours(IDocument document, Guid layerId)
        {
            roomBoundingWallIds.Clear();
            ILevel level = LevelOf(document, layerId);
            if (level == null) return new List<RoomData>();
            var rooms = document.GetAllElements().OfType<IRoom>()
                .Where(room => room.Area > 0 && level.Id.Equals(room.LevelId))
                .Select(room => new RoomData(room)).ToList();
            foreach (var segment in rooms.SelectMany(room => room.WallSegmentList ?? new List<RoomData.BoundingSegment>()))
            {
                if (segment.WallId != null) roomBoundingWallIds.Add(segment.WallId.IntegerValue);
            }
            return rooms;
        }

        /// <summary>
        /// The walls of the storey's level.
        /// </summary>
        public IList<IWall> GetWalls(IDocument document, Guid layerId)
        {
            ILevel level = LevelOf(document, layerId);
            if (level == null) return new List<IWall>();
            return document.GetAllElements().OfType<IWall>().Where(wall => level.Id.Equals(wall.LevelId)).ToList();
        }

        /// <summary>
        /// The walls as the window shows them: their lines (centre and both faces), model file,
        /// level, ends, width and bottom, their component, what the project kept for them, and
        /// whether they bound a room read last.
        /// </summary>
        public ObservableCollection<WallData> GetWallDatas(Autodesk.Revit.DB.Document revitDocument, IDocument document, IList<WallExtraData> saved, IList<IWall> walls)
        {
            var result = new ObservableCollection<WallData>();
            foreach (IWall wall in walls ?? new List<IWall>())
            {
                var location = wall.Location as ILocationCurve;
                if (location == null) continue;
                ICurve center = location.Curve;
                var up = new XYZ(0, 0, 1);
                var level = document.GetElement(wall.LevelId) as ILevel;
                var component = ModelComponentManager == null ? null : ModelComponentManager.GetModelInstance(wall);
                var data = new WallData(new EdgeInformation(center.CreateOffset(-wall.Width / 2, up)), new EdgeInformation(center.CreateOffset(wall.Width / 2, up)),
                    new EdgeInformation(center), wall.Id, component)
                {
                    Wall = wall,
                    UId = wall.UniqueId,
                    Type = wall.WallType == null ? null : wall.WallType.Name,
                    Document = document.PathName,
                    Level = level == null ? null : level.Name,
                    StartPoint = center.GetEndPoint(0),
                    EndPoint = center.GetEndPoint(1),
                    Width = string.Format(CultureInfo.InvariantCulture, "{0:0.000}", wall.Width * 304.8),
                    WallBottom = level == null ? 0 : level.Elevation,
                    IsEdge = roomBoundingWallIds.Contains(wall.Id.IntegerValue)
                };
                data.WallExtraData = (saved ?? new List<WallExtraData>()).FirstOrDefault(d => d.WallUniqueId == wall.UniqueId
                    || (d.WallInstance != null && d.WallInstance.RvtId == wall.UniqueId));
                if (data.WallExtraData != null && data.WallExtraData.Wall == null)
                {
                    data.WallExtraData.Wall = wall;
                }
                result.Add(data);
            }
            return result;
        }

        /// <summary>
        /// Keeps the storey's exterior walls (those its kept data marks exterior) in the project's
        /// exterior-wall manager, in place of what it kept for the storey before; each with its wall
        /// (ExteriorWall, which the project file keeps) and its component, as the project file's load gives them.
        /// </summary>
        public void SaveWallExtraDatasForDocumentModelAndCurrentLayer(IList<WallExtraDataLayer> layers, IDocument document, Guid layerId)
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            if (model == null || model.ExternalWallsWithLayersManager == null) return;
            var extra = layers.FirstOrDefault(l => l.UsedLayerId == layerId);
            Layer layer = model.ProjLayerMgr.GetLayer(layerId);
            if (extra == null || layer == null) return;
            var oneLayer = new WallExtraDataOneLayer { HasExecuted = true };
            foreach (var data in extra.ExteriorWallExtraDatas.Concat(extra.WallExtraDatas).Where(d => d.IsExterior).Distinct())
            {
                if (data.WallUniqueId != null && document != null)
                {
                    var element = document.GetElement(data.WallUniqueId);
                    data.ExteriorWall = element as IWall;
                    data.WallInstance = data.WallInstance ?? (element == null ? null : model.ModelComponentManager.GetModelInstance(element));
                }
                data.IsCurrentLayerComponent = true;
                oneLayer.WallData.Add(data);
            }
            var info = model.ExternalWallsWithLayersManager.ExternalWallInfo;
            Layer key = info.Keys.FirstOrDefault(k => k != null && k.Id == layerId) ?? layer;
            info[key] = oneLayer;
        }

        /// <summary>
        /// The storey's exterior walls kept in the project as the window's records of them (what
        /// SaveWallExtraDatasForDocumentModelAndCurrentLayer keeps, read back): each kept wall's data,
        /// marked exterior as it was kept, with its wall, the wall's unique id, the model file and the storey.
        /// </summary>
        public IList<WallExtraData> ReadWallExtraDatasForDocumentModelAndCurrentLayer(IDocument document, Guid layerId)
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            var result = new List<WallExtraData>();
            if (model == null || model.ExternalWallsWithLayersManager == null || document == null) return result;
            var kept = model.ExternalWallsWithLayersManager.ExternalWallInfo.Where(i => i.Key != null && i.Key.Id == layerId && i.Value != null);
            foreach (var data in kept.SelectMany(i => i.Value.WallData).Where(d => d.ExteriorWall != null))
            {
                data.WallUniqueId = data.ExteriorWall.UniqueId;
                data.DocumentModel = document.PathName;
                data.UsedLayerId = layerId;
                data.Wall = data.Wall ?? data.ExteriorWall;
                data.IsExterior = true;
                result.Add(data);
            }
            return result;
        }

        private ILevel LevelOf(IDocument document, Guid layerId)
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            Layer layer = model == null ? null : model.ProjLayerMgr.GetLayer(layerId);
            if (layer == null || document == null) return null;
            return document.GetAllElements().OfType<ILevel>()
                .FirstOrDefault(l => l.Id.IntegerValue.ToString(CultureInfo.InvariantCulture) == layer.RvtId);
        }
    }
}
