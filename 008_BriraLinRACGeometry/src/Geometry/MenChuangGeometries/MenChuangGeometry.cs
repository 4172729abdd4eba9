/*
 * Builds hole geometry for door and window components on top of the shared hole base.
 * AnalysisHoleSolids turns a component into opening solids. It first uses void-in-solid tag
 * regions around a door; if those give nothing, it uses the family's cutting solid moved to the
 * instance location. AnalysisHoleSolidFaces finds the wall or footprint roof that hosts the tagged
 * family instance and passes each host solid to Son, which fills a HoleSolidFaces. Both rely on
 * the inherited Component, Building, Application, hostType and hostUniqueId being set before they
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    /// <summary>
    /// 门窗几何
    /// 
    /// </summary>
    public partial class MenChuangGeometry : HoleBaseGeometry, IMenChuangGeometry
    {
        /// <summary>
        /// 解析洞实体
        /// 
        /// </summary>
        /// <returns></returns>
        protected override IList<ISolid> AnalysisHoleSolids()
        {
            // The list is returned even when nothing is found, so callers get an empty list, never
            // null.
            var holeSolids = new List<ISolid>();
            var doorWindowBase = Component as DoorWindowBase;
            if (doorWindowBase != null)
            {
                var familyInstance = doorWindowBase.GetFamilyInstance();
                if (familyInstance == null)
                    return holeSolids;
                // Void-in-solid regions take priority, and the cutting solid is used only when
                // they yield no solid, so the two sources are never mixed for one door or window.
                AddVoidInSolidHoleSolids(familyInstance, doorWindowBase.Instance, holeSolids);
                if (holeSolids.Count == 0)
                    AddCuttingHoleSolids(familyInstance, holeSolids);
            }
            else
            {
                // Model instances that are not DoorWindowBase skip the void-in-solid lookup and
                // rely on the cutting solid alone.
                var instance = Component as ModelInstance;
                if (instance != null)
                {
                    var familyInstance = instance.GetFamilyInstance();
                    if (familyInstance != null)
                        AddCuttingHoleSolids(familyInstance, holeSolids);
                }
            }
            return holeSolids;
        }

        /// <summary>
        /// Gathers the transformed bounding boxes of the tag elements whose door unique id matches
        /// this instance and turns each box into a box solid. It unions those solids, mirrors the
        /// result if the placement plane faces away from the instance, and adds each piece from CJF
        /// to holeSolids.
        /// </summary>
        private void AddVoidInSolidHoleSolids(IFamilyInstance familyInstance, ModelInstance modelInstance, IList<ISolid> holeSolids)
        {
            var instanceUniqueID = modelInstance.Guid;
            IList<BoundingBoxXYZ> boundingBoxXyZs = new List<BoundingBoxXYZ>();
            var placementMgr = familyInstance.Document.PlacementMgr.IsAs<IVoidInSolidPlacementMgr>();
            // The door is matched by Guid against the building's door list; without a match or a
            // host record, no boxes are collected and the method adds nothing.
            var door = Building.Doors.FirstOrDefault(c => c.Guid == instanceUniqueID);
            if (door?.BimDoor?.HostDB != null)
            {
                var tagIds = placementMgr.GetVoidInSolidTagIds(door.BimDoor.HostDB);
                foreach (var id in tagIds)
                {
                    var element = familyInstance.Document.GetElement(id);
                    var tagDoor = element.IsAs<IDoor>();
                    // Only tag elements that resolve to a door with the same unique id contribute,
                    // so tags belonging to other doors on the same host are ignored.
                    if (tagDoor != null && tagDoor.UniqueId == instanceUniqueID)
                    {
                        var geometryElemet = element.GetGeometry(Application.CreateGeometryOptions());
                        if (geometryElemet != null)
                        {
                            foreach (var geometryObject in geometryElemet.GetGeometries())
                            {
                                var instanceObj = geometryObject.IsAs<IGeometryInstance>();
                                if (instanceObj != null)
                                {
                                    // Only geometry instances are measured; plain solids directly
                                    // under the tag element are not.
                                    var boundingBoxXyz = instanceObj.GetInstanceGeometry().GetTransformedBoundingBox();
                                    if (boundingBoxXyz != null)
                                        boundingBoxXyZs.Add(boundingBoxXyz);
                                }
                            }
                        }
                    }
                }
            }

            // Reaching this block means door and its HostDB were non-null when the boxes were
            // collected, which the plane lookup below relies on.
            if (boundingBoxXyZs.Count > 0)
            {
                ISolid solids = null;
                foreach (var boundingBoxXyz in boundingBoxXyZs)
                {
                    var startPoint = boundingBoxXyz.Min;
                    var endPoint = boundingBoxXyz.Max;
                    // The profile is the box's bottom rectangle at Min.Z, closed by repeating the
                    // start point; e.g. Min (0,0,0) and Max (2,1,3) give
                    // (0,0,0),(0,1,0),(2,1,0),(2,0,0),(0,0,0).
                    var xyzPoints = new XYZPoints
                    {
                        startPoint,
                        new XYZ(startPoint.X, endPoint.Y, startPoint.Z),
                        new XYZ(endPoint.X, endPoint.Y, startPoint.Z),
                        new XYZ(endPoint.X, startPoint.Y, startPoint.Z),
                        startPoint
                    };
                    // Extruding that loop along +Z by Max.Z minus Min.Z rebuilds the box as a
                    // solid; in the example the height is 3.
                    var solid = SolidUtils.Clone(GeometryCreationUtilities.CreateExtrusionGeometry(new[]
                        {
                            xyzPoints.ToNewCurve()
                        }, XYZ.BasisZ, endPoint.Z - startPoint.Z));
                    // The first box seeds the result and each later box is unioned into it, so
                    // overlapping tag regions end up as one solid.
                    solids = solids == null
                        ? solid
                        : BooleanOperationsUtils.ExecuteBooleanOperation(solids, solid, BooleanOperationsType.Union);
                }

                if (solids != null)
                {
                    var plane = placementMgr.GetVoidInSolidPlane(door.BimDoor.HostDB);
                    if (plane != null)
                    {
                        // A negative dot product means the plane normal points against the
                        // instance's facing direction, so the solid is mirrored across that plane;
                        // a zero or positive value leaves it as built.
                        if (plane.Normal.DotProduct(familyInstance.FacingOrientation) < 0.0)
                            solids = GeometryCreationUtilities.CreateTransformedSolid(solids, Transform.CreateReflection(plane));
                    }

                    foreach (var solid in CJF(solids))
                    {
                        // Each piece returned by CJF is passed through SolidUtils.Clone before it
                        // is stored in the output list.
                        holeSolids.Add(SolidUtils.Clone(solid));
                    }
                }
            }
        }

        /// <summary>
        /// Takes the family's cutting solid, translates it by the instance's location point lowered
        /// in Z, and appends each piece from CJF. Nothing is added when the instance has no
        /// document or its location is not a point.
        /// </summary>
        private void AddCuttingHoleSolids(IFamilyInstance familyInstance, IList<ISolid> solids)
        {
            var location = familyInstance.Location.IsAs<ILocationPoint>();
            var document = familyInstance.Document;
            if (document != null && location != null)
            {
                var solid = GetCuttingSolid(familyInstance);
                // The translation vector is the lowered point itself, so the solid is shifted by
                // that vector, not moved to it from wherever it currently sits.
                var transform = Transform.CreateTranslation(GetCuttingSolidLineLocation(location));
                foreach (var solid2 in CJF(solid))
                {
                    var solid3 = SolidUtils.Clone(solid2.CreateTransformed(transform));
                    solids.Add(solid3);
                }
            }
        }

        /// <summary>
        /// Keeps X and Y and subtracts 0.05 from Z; e.g. a location of (10,5,3) gives (10,5,2.95).
        /// </summary>
        private XYZ GetCuttingSolidLineLocation(ILocationPoint location)
        {
            var endPoint = location.Point;
            var xyz = new XYZ(endPoint.X, endPoint.Y, endPoint.Z - 0.05);
            return xyz;
        }

        /// <summary>
        /// 解析开洞实体面
        /// 
        /// </summary>
        /// <returns></returns>
        protected override HoleSolidFaces AnalysisHoleSolidFaces()
        {
            // Only components that carry a void-in-solid tag are analysed; any other component
            // yields null, and so does a tag id that does not resolve to a family instance.
            var hostVoidInSolidTag = base.Component as IHostVoidInSolidTag;
            if (hostVoidInSolidTag == null)
                return null;
            var document = Building.Application.Create;
            var familyInstance = document.GetElement(hostVoidInSolidTag.TagId)
                .IsAs<IFamilyInstance>();
            if (familyInstance == null)
                return null;
            var holeSolidFaces = new HoleSolidFaces();
            // The faces object is returned even when no host solid is found, in which case both
            // lists stay empty.
            AnalysisHostHoleFaces(familyInstance, holeSolidFaces);
            return holeSolidFaces;
        }

        /// <summary>
        /// Looks up the host by hostUniqueId according to hostType and checks that the family
        /// instance is among the host's dependent elements, then feeds the host's solids to Son.
        /// Wall solids go straight to Son; roof geometry is gathered first so that nested geometry
        /// instances can be expanded.
        /// </summary>
        private void AnalysisHostHoleFaces(IFamilyInstance familyInstance, HoleSolidFaces holeSolidFaces)
        {
            var architecture = Building.Architecture;
            var uniqueID = hostUniqueId;
            var geometryElements = new List<IGeometryElement>();
            // The id-matching predicate is built on first use and shared by both branches; it
            // compares integer ids with the family instance's id.
            Func<IElementId, bool> predicate = null;
            if (hostType == ModelType.Wall)
            {
                var wall = architecture.Walls.FirstOrDefault(t => t.Guid == uniqueID);
                if (wall?.WallDB != null)
                {
                    var recordId = wall.WallDB.RecordId;
                    var element = Building.Application.Create.GetElement(recordId);
                    if (element != null)
                    {
                        if (predicate == null)
                        {
                            predicate = c => c.Integer == familyInstance.Id.Integer;
                        }
                        // Host geometry is read only when the family instance appears among the
                        // host's dependent elements; otherwise nothing is added for this host.
                        if (element.GetDependentElements(null).Any(predicate))
                        {
                            var opt = Building.Application.CreateGeometryOptions();
                            var geometryElemet = element.GetGeometry(opt);
                            if (geometryElemet != null)
                                foreach (var geometryObject in geometryElemet.GetGeometries())
                                {
                                    var solid2 = geometryObject.IsAs<ISolid>();
                                    // Solids without faces are skipped, and wall geometry
                                    // instances are not expanded here, unlike on the roof path
                                    // below.
                                    if (solid2 != null && solid2.Faces.Size > 0)
                                        Son(solid2, holeSolidFaces);
                                }
                        }
                    }
                }
            }

            // hostType is tested again instead of using else, but it can equal at most one of the
            // two types, so at most one branch runs.
            if (hostType == ModelType.FootPrintRoof)
            {
                var element2 = Building.Architecture.FootPrintRoofs.FirstOrDefault(t => t.Guid == uniqueID);
                if (element2?.FootPrintRoofDB != null)
                {
                    var recordId2 = element2.FootPrintRoofDB.RecordId;
                    var element3 = Building.Application.Create.GetElement(recordId2);
                    if (element3 != null)
                    {
                        if (predicate == null)
                        {
                            predicate = c => c.Integer == familyInstance.Id.Integer;
                        }
                        if (element3.GetDependentElements(null).Any(predicate))
                        {
                            var opt2 = Application.CreateGeometryOptions();
                            var geometryElemet2 = element3.GetGeometry(opt2);
                            if (geometryElemet2 != null)
                                geometryElements.Add(geometryElemet2);
                        }
                    }
                }
            }

            // A roof geometry object that is a non-empty solid is taken as is; otherwise, if it is
            // a geometry instance, its symbol solids are taken instead.
            var solids = new List<ISolid>();
            foreach (var geometryElemet in geometryElements)
            {
                foreach (var geometryObject in geometryElemet.GetGeometries())
                {
                    var solid3 = geometryObject.IsAs<ISolid>();
                    if (solid3 != null && solid3.Faces.Size > 0)
                        solids.Add(solid3);
                    else
                    {
                        var instance = geometryObject.IsAs<IGeometryInstance>();
                        if (instance != null && instance.GetSymbolGeometry() != null)
                        {
                            foreach (var geometryObject2 in instance.GetSymbolGeometry().GetGeometries())
                            {
                                var solid4 = geometryObject2.IsAs<ISolid>();
                                if (solid4 != null && solid4.Faces.Size > 0)
                                    solids.Add(solid4.CreateTransformed(instance.Transform));
                            }
                        }
                    }
                }
            }

            foreach (var solid5 in solids)
            {
                Son(solid5, holeSolidFaces);
            }
        }

        /// <summary>
        /// Sums X, Y and Z separately and returns true only when IsZero holds for all three sums;
        /// an empty list returns false. E.g. (1,0,0) and (-1,0,0) sum to (0,0,0) and give true.
        /// </summary>
        private bool IsSumZero(IList<XYZ> xyzs)
        {
            if (xyzs.Count == 0)
                return false;
            double a = 0.0, b = 0.0, c = 0.0;
            foreach (var xyz in xyzs)
            {
                a += xyz.X;
                b += xyz.Y;
                c += xyz.Z;
            }
            return IsZero(a) && IsZero(b) && IsZero(c);
        }

        /// <summary>
        /// Passes every solid of the wall's geometry to Son, including solids without faces, and
        /// makes no dependency check against a family instance.
        /// </summary>
        private void AnalysisWallHoleFaces(IWall wall, HoleSolidFaces holeSolidFaces)
        {
            var geometryElemet = wall.GetGeometry(Building.Application.CreateGeometryOptions());
            if (geometryElemet != null)
            {
                foreach (var geometryObject in geometryElemet.GetGeometries())
                {
                    var solid = geometryObject.IsAs<ISolid>();
                    if (solid != null)
                        Son(solid, holeSolidFaces);
                }
            }
        }

        /// <summary>
        /// Works like the wall variant for a footprint roof: every top-level solid goes to Son, and
        /// geometry instances are not expanded.
        /// </summary>
        private void AnalysisFootPrintRoofHoleFaces(IFootPrintRoof footPrintRoof, HoleSolidFaces holeSolidFaces)
        {
            var geometryElemet = footPrintRoof.GetGeometry(Building.Application.CreateGeometryOptions());
            if (geometryElemet != null)
            {
                foreach (var geometryObject in geometryElemet.GetGeometries())
                {
                    var solid = geometryObject.IsAs<ISolid>();
                    if (solid != null)
                        Son(solid, holeSolidFaces);
                }
            }
        }
    }
}
