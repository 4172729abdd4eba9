/*
 * Collects brick walls and rooms from the model through MEF-imported managers, then links room
 * boundary segments to walls whose endpoints coincide with them. GetWallDataInformations filters
 * the wall instances of one component category by wall kind and by name or parameter text, and
 * turns each match into a WallData via GetWallData. GetRoomDataInformations builds RoomData
 * through the creation application. Search pairs the two lists by document path and level name and
 * records each matched wall id in the segment's Binding. GetWallDataInformations returns null
 * while RevitModelManager is unset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ExternalWallsSearchHelper
    {
        private IRevitModelManager m_revitModelManager;
        /// <summary>
        /// Looked up again on each access. It is null until the RevitModelManager import has been
        /// satisfied.
        /// </summary>
        public IModelComponentManager ModelComponentManager
        {
            get
            {
                if (RevitModelManager == null)
                    return null;

                return RevitModelManager.GetManager<IModelComponentManager>();
            }
        }

        /// <summary>
        /// MEF fills this on composition. With NonShared creation, each importer gets its own
        /// helper instance.
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return m_revitModelManager; }
            set { m_revitModelManager = value; }
        }

        private ICreationApplication m_creationApplication;

        [Import]
        public ICreationApplication CreationApplication
        {
            get { return m_creationApplication; }
            set { m_creationApplication = value; }
        }
        // Извлечение всех конструктивных кирпичных стен из проекта
        public ObservableCollection<WallData> GetWallDataInformations()
        {
            
            if (ModelComponentManager == null)
                return null;
            // The category is fetched by a fixed id, and all of its instances are candidates for
            // the filters below.
            var componentCategory = ModelComponentManager.GetComponentCategoryById("104914c8-1f33-413a-8d21-82a161cc53f2");
            var listWalls = componentCategory.InstanceManager.GetListInstanceModel();

            var list = new ObservableCollection<WallData>();
            var lisstWall = new List<WallData>();
            foreach (ModelInstance modelInstance in listWalls)
            {
                var wall = modelInstance.GetElement<IWall>(false);
                //отбрасываем стены, не являющиеся базовыми
                if (wall.WallType.Kind != WallKind.Basic) continue;
                //отбрасываем типы без кирпича в названии
                string wallName = wall.Name.ToLower();
                string wallTypeName = wall.WallType.Name.ToLower();
                // The name checks run on lower-cased text, so any capitalisation of the listed
                // substrings matches.
                bool isBrick = wallName.Contains("кирпич") || wallTypeName.Contains("кирпич")
                       || wallName.Contains("брик") || wallTypeName.Contains("брик");
                //ищем также по параметру
                if (!isBrick)
                {
                    // The fallback checks read instance parameters. Their values are not
                    // lower-cased, so the match is case-sensitive. The second parameter is read
                    // only when the first is missing or does not match.
                    IParameter paramObjectMaterial=modelInstance.GetParameterByTableName("ARRAY_NAME_MATERIAL");
                    if (paramObjectMaterial != null)
                    {
                        if (paramObjectMaterial.GetValueAsString().Contains("Кирпич"))
                            isBrick = true;
                    }
                }
                if (!isBrick)
                {
                    IParameter paramTypeMaterial = modelInstance.GetParameterByTableName("ARRAY_NAME_STENOVAYA_KONSTRUKTSIYA");
                    if (paramTypeMaterial != null)
                    {
                        if (paramTypeMaterial.GetValueAsString().Contains("Кирпич"))
                            isBrick = true;
                    }
                }
                if (!isBrick) continue;
                lisstWall.Add(GetWallData(wall,modelInstance));
            }
            // OrderBy is stable, so walls from the same document keep the order in which they were
            // found.
            foreach (var wallData in lisstWall.OrderBy(x=>x.Document))
            {
                list.Add(wallData);
            }
            return list;
        }

        /// <summary>
        /// When newIsert is false, the host document path is replaced by the instance's external
        /// model file path. Search later compares this path with each room's DocPath.
        /// </summary>
        public WallData GetWallData(IWall wall, ModelInstance modelInstance, bool newIsert=false)
        {
            var wallData = new WallData(wall.Id);
            wallData.UId = wall.UniqueId;
            wallData.Type = wall.WallType.Name;
            wallData.Document = wall.Document.PathName;
            if (!newIsert)
                wallData.Document = modelInstance.ExternalModelFilePath();
            // The level is kept by name, and Search compares it with the room level's name.
            wallData.Level = wall.Document.GetElement(wall.LevelId).Name;

            // The explicit cast throws InvalidCastException if the wall's location is not a curve.
            wallData.StartPoint = ((ILocationCurve)wall.Location).Curve.GetEndPoint(0);
            wallData.EndPoint = ((ILocationCurve)wall.Location).Curve.GetEndPoint(1);


            // Width in feet is turned into millimetres and formatted with three decimals. For
            // example, 0.5 ft gives 152.4 and the text "152.400", with the current culture's
            // decimal separator.
            var width = wall.Width*304.8;

            wallData.Width = string.Format("{0:0.000}", width);
            return wallData;
        }
            
        // Извлечение всех помещений из проекта
        public List<RoomData> GetRoomDataInformations()
        {
            // The result is copied into a new list owned by the caller.
            List<RoomData> roomDatas = new List<RoomData>();
            foreach (var room in CreateRoomDataFromInstances())
            {
                roomDatas.Add(room);
            }
            return roomDatas;
        }

        private List<RoomData> CreateRoomDataFromInstances()
        {
            return CreationApplication.CreateRooms(this.ModelComponentManager.RoomsVariablesIds());
        }

        private void CalculateRooms()
        {
        }

        private XYZ ConvertXYZ(XYZ xyz)
        {
            // Converts feet to metres, so (10, 0, 0) becomes (3.048, 0, 0). This is the form that
            // Search compares against segment endpoints.
            return new XYZ(xyz.X*0.3048, xyz.Y*0.3048, xyz.Z*0.3048);
        }

        private void AppendWallDataRoom(RoomData.BoundingSegment boundingSegment, WallData wallData)
        {
        }

        // Основная обработка
        public bool Search(List<RoomData> roomDatas, List<WallData> walldatas)
        {
            // Always returns true. The result is the Binding lists written into the rooms'
            // segments, and a null wall list leaves every segment untouched.
            if (walldatas != null)
                foreach (RoomData roomData in roomDatas)
                {
                    // Only walls from the same document (path compared ignoring case) and on a
                    // level of the same name are tested against this room.
                    var validWalls =
                        walldatas.Where(
                            x =>
                                string.Equals(x.Document, roomData.DocPath, StringComparison.CurrentCultureIgnoreCase) &&
                                x.Level == roomData.Level.Name);
                    foreach (WallData wall in validWalls)
                    {
                        XYZ p1 = wall.StartPoint;
                        XYZ p2 = wall.EndPoint;

                        XYZ p1r = ConvertXYZ(p1);
                        XYZ p2r = ConvertXYZ(p2);
                        foreach (KeyValuePair<int, RoomData.BoundingSegment> boundingSegment in
                            roomData.BoundingSegments)
                        {
                            RoomData.BoundingSegment segment = boundingSegment.Value;
                            // A bound segment keeps its first wall, and later walls skip it.
                            if (segment.Binding != null)
                                continue;

                            // A CompareTo result of 0 counts as coincidence. A wall matches when
                            // its two ends equal the edge's ends in either direction, so wall
                            // (0,0)→(3,0) matches edge (3,0)→(0,0).
                            int startC = segment.StartEdge.StartPoint.CompareTo(p1r.X, p1r.Y, p1r.Z);
                            int startE = segment.StartEdge.EndPoint.CompareTo(p1r.X, p1r.Y, p1r.Z);

                            int endC = segment.StartEdge.StartPoint.CompareTo(p2r.X, p2r.Y, p2r.Z);
                            int endE = segment.StartEdge.EndPoint.CompareTo(p2r.X, p2r.Y, p2r.Z);

                            if ((startC == 0 && endE == 0) || (startE == 0 && endC == 0))
                            {
                                AppendWallDataRoom(segment, wall);
                                segment.Binding = new List<int>();
                                segment.Binding.Add(wall.Id.IntegerValue);
                                // Stops after the first match, so each wall binds at most one
                                // segment per room.
                                break;
                            }
                            // A segment gets a second test against EndEdge only when its start
                            // edge is an arc.
                            if (!segment.StartEdge.IsArc)
                                continue;
                            startC = segment.EndEdge.StartPoint.CompareTo(p1r.X, p1r.Y, p1r.Z);
                            startE = segment.EndEdge.EndPoint.CompareTo(p1r.X, p1r.Y, p1r.Z);

                            endC = segment.EndEdge.StartPoint.CompareTo(p2r.X, p2r.Y, p2r.Z);
                            endE = segment.EndEdge.EndPoint.CompareTo(p2r.X, p2r.Y, p2r.Z);

                            if ((startC == 0 && endE == 0) || (startE == 0 && endC == 0))
                            {
                                AppendWallDataRoom(segment, wall);
                                segment.Binding = new List<int>();
                                segment.Binding.Add(wall.Id.IntegerValue);
                                break;
                            }
                        }
                    }
                }
            return true;
        }
    }
}
