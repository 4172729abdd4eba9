/*
 * Revit command that builds finish floors for the first area found in the active view, inside one
 * manual transaction. CreateFinishFloors picks a floor type, then takes one of two paths chosen by
 * ModelingEntity.FinishFloorCreate. One path makes a finish slab plus a separate equipment-layer
 * slab traced from the area's first boundary loop. The other makes a single floor through
 * CreateFloors from AreaBoundaryInfo, with flags that depend on whether floors for this area
 * already exist on its level. Each new floor gets its level offset from AreaFloorSettings, is
 * void-cut by the area, and is linked to the area's BDID_BB value through a saved ModelInstance.
 */
#region Reference

using System;
using System.Linq;
using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.FailuresPreprocessor;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;

using WPFWindow = System.Windows.Window;
using WPFMessageBox = System.Windows.MessageBox;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using Autodesk.Revit.DB.Events;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Areas
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public partial class CreateAreaCommand : BaseCommand
    {
        /// <summary>
        /// Entry point; it works on the document of the active UI document.
        /// </summary>
        protected override Result ExecuteInternal(
                                    ExternalCommandData cmdData,
                                    ref String msg,
                                    ElementSet elements
                                    )
        {
            // The Boolean from CreateFinishFloors is dropped, so the command reports Succeeded
            // whether or not floors were made.
            this.CreateFinishFloors(cmdData.Application.ActiveUIDocument.Document);
            return Result.Succeeded;
        }

        /// <summary>
        /// Returns false as soon as a required element, type or parameter is missing or an
        /// exception is caught; returns true after the commit.
        /// </summary>
        private Boolean CreateFinishFloors(Document document)
        {
            // Only one area is processed: whichever the collector for the active view yields
            // first. With no area in the view, no transaction is started and false is returned.
            Area area = new FilteredElementCollector(document, document.ActiveView.Id).OfCategory(BuiltInCategory.OST_Areas).FirstOrDefault() as Area;
            if (area == null)
            {
                return false;
            }
            // The boundary info and the openingEdges list are used only by the single-floor
            // branch; openingEdges is passed to CreateFloors with nothing added to it here.
            AreaBoundaryInfo boundaryInfo = new AreaBoundaryInfo(area);
            Level level = (Level)document.GetElement(area.LevelId);
            List<EdgeArray> openingEdges = new List<EdgeArray>();
            // Every early return after Start leaves this transaction uncommitted; disposing it
            // rolls it back, so the created floors are not kept.
            using (Transaction transaction = new Transaction(document, "在指定楼层创建带楼板楼地面面层"))
            if (transaction.Start() == TransactionStatus.Started)
            {
                // The finish type is found by an exact match on its type name. If none matches,
                // the document's default floor type is used, and false is returned only when that
                // is missing too.
                FloorType floorType = new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>().FirstOrDefault((FloorType candidate) => candidate.get_Parameter(BuiltInParameter.SYMBOL_NAME_PARAM).AsString() == "地面-1-楼板");
                if (floorType == null)
                {
                    floorType = document.GetElement(document.GetDefaultElementTypeId(ElementTypeGroup.FloorType)) as FloorType;
                    if (floorType == null)
                    {
                        return false;
                    }
                }
                // A static switch chooses the two-slab path (finish slab plus equipment layer)
                // over the single-floor path, which first looks for existing floors of this area.
                if (ModelingEntity.FinishFloorCreate)
                {
                    // An empty result means the area has no boundary to trace, so nothing is
                    // built.
                    IList<IList<BoundarySegment>> boundaryLoops = area.GetBoundarySegments(new SpatialElementBoundaryOptions());
                    if (boundaryLoops.Count == 0)
                    {
                        return false;
                    }
                    // Only the first loop becomes the slab outline; any further loops returned for
                    // the area are not used in this branch, and segment order is taken as given.
                    CurveArray curveArray = new CurveArray();
                    foreach (BoundarySegment item in boundaryLoops[0])
                    {
                        curveArray.Append(item.Curve);
                    }
                    try
                    {
                        // The last argument false creates a non-structural floor on the area's
                        // level.
                        Floor floor = document.Create.NewFloor(curveArray, floorType, level, false);
                        if (floor == null)
                        {
                            return false;
                        }
                        else
                        {
                            Parameter parameter = floor.get_Parameter(BuiltInParameter.LEVEL_OFFSET_PARAM);
                            if (parameter == null)
                            {
                                return false;
                            }
                            parameter.Set(AreaFloorSettings.GetLevelOffset(document));
                            // The equipment-layer type has no fallback: if no type carries this
                            // exact name, false is returned and the finish slab made above goes
                            // with the uncommitted transaction.
                            FloorType equipmentFloorType = new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>().FirstOrDefault((FloorType candidate) => candidate.get_Parameter(BuiltInParameter.SYMBOL_NAME_PARAM).AsString() == "地面-1-机电层");
                            if (equipmentFloorType == null)
                            {
                                return false;
                            }
                            CurveArray reversedCurveArray = document.Application.Create.NewCurveArray();
                            for (int i = 0; i < curveArray.Size; i++)
                            {
                                // Each segment is rebuilt as a bound straight line from its end
                                // point to its start point, so the loop runs the opposite way; a
                                // curved segment becomes the straight line between its ends.
                                Curve curve = document.Application.Create.NewLine(curveArray.get_Item(i).GetEndPoint(1), curveArray.get_Item(i).GetEndPoint(0), true);
                                reversedCurveArray.Append(curve);
                            }
                            // Uses the same level and the same non-structural setting as the
                            // finish slab, but with the reversed outline and the equipment type.
                            Floor equipmentFloor = document.Create.NewFloor(reversedCurveArray, equipmentFloorType, level, false);
                            if (equipmentFloor == null)
                            {
                                // The finish slab is deleted explicitly before returning false;
                                // the transaction is still not committed.
                                document.Delete(floor.Id);
                                return false;
                            }
                            else
                            {
                                parameter = equipmentFloor.get_Parameter(BuiltInParameter.FLOOR_DEFAULT_THICKNESS_PARAM);
                                if (parameter == null)
                                {
                                    document.Delete(floor.Id);
                                    return false;
                                }
                                // Thickness is set before the offset, and both values come from
                                // ModelingEntity.
                                parameter.Set(ModelingEntity.GetEquipmentLayerThickness());
                                parameter = equipmentFloor.get_Parameter(BuiltInParameter.LEVEL_OFFSET_PARAM);
                                if (parameter == null)
                                {
                                    document.Delete(floor.Id);
                                    return false;
                                }
                                // The equipment layer's top sits at the layer height above the
                                // offset. For example, height 0.5 and thickness 0.1 give an offset
                                // of 0.5 plus the level offset, so the slab spans 0.4 to 0.5.
                                parameter.Set(ModelingEntity.GetEquipmentLayerHeight() + AreaFloorSettings.GetLevelOffset(document));
                                // Both slabs receive a void cut from the area, first the finish
                                // slab and then the equipment slab.
                                List<Floor> cutFloors = new List<Floor>();
                                cutFloors.Add(floor);
                                cutFloors.Add(equipmentFloor);
                                foreach (Floor cutFloor in cutFloors)
                                {
                                    InstanceVoidCutUtils.AddInstanceVoidCut(document, cutFloor, area);
                                }
                                // Three BDID_BB values are read and linked: finish slab, equipment
                                // slab, then area. If the generator returns null, nothing is
                                // saved, but the floors stay and the run still commits.
                                ModelInstance modelInstance = GenerateModelInstance(floor.get_BimParameter("BDID_BB").ToString(), equipmentFloor.get_BimParameter("BDID_BB").ToString(), area.get_BimParameter("BDID_BB").ToString());
                                if (modelInstance != null)
                                {
                                    modelInstance.Save();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the two-slab steps ends here; returning before Commit
                        // discards every floor made in this run.
                        return false;
                    }
                }
                else
                {
                    // An existing floor belongs to this area when its
                    // BDID_DATA_BUILDINGDEC_PLACE_ROOM value equals the area's BDID_BB value; the
                    // null check skips floors without that value.
                    List<Floor> collection = new FilteredElementCollector(document).OfClass(typeof(Floor)).Cast<Floor>().Where((Floor floor) => floor.get_BimParameter("BDID_DATA_BUILDINGDEC_PLACE_ROOM") != null && floor.get_BimParameter("BDID_DATA_BUILDINGDEC_PLACE_ROOM").ToString() == area.get_BimParameter("BDID_BB").ToString()).ToList();
                    List<Floor> levelFloors = new List<Floor>();
                    foreach (Floor existingFloor in collection)
                    {
                        // Only floors on the area's own level count, compared through the level id
                        // parameter.
                        if (existingFloor.get_Parameter(BuiltInParameter.LEVEL_PARAM).AsElementId() == area.LevelId)
                        {
                            levelFloors.Add(existingFloor);
                        }
                    }
                    // At least one outer or inner boundary is needed. This check runs after the
                    // search, so an area with neither returns false without creating anything.
                    if (!boundaryInfo.HasOuterBoundary() && !boundaryInfo.HasInnerBoundary())
                    {
                        return false;
                    }
                    if (levelFloors.Count == 0)
                    {
                        // No matching floor exists on this level, so CreateFloors gets 0.0 and the
                        // floor is then marked with false through SetHomeTypeForFloor.
                        Floor newFloor = CreateFloors(document, boundaryInfo, floorType, level, 0.0, openingEdges);
                        if (newFloor == null)
                        {
                            return false;
                        }
                        else
                        {
                            Parameter offsetParameter = newFloor.get_Parameter(BuiltInParameter.LEVEL_OFFSET_PARAM);
                            if (offsetParameter == null)
                            {
                                return false;
                            }
                            // The offset is set after creation, whatever value was passed to
                            // CreateFloors.
                            offsetParameter.Set(AreaFloorSettings.GetLevelOffset(document));
                            InstanceVoidCutUtils.AddInstanceVoidCut(document, newFloor, area);
                            // 在这里添加Hone
                            SetHomeTypeForFloor(newFloor, false);
                            // This two-argument overload links only the new floor and the area,
                            // unlike the three-value link in the two-slab path.
                            ModelInstance mInstance = BriraLin.RAC.Core.RevitUtilities.ModelInstanceUtils.GenerateModelInstance(newFloor.get_BimParameter("BDID_BB").ToString(), area.get_BimParameter("BDID_BB").ToString());
                            if (mInstance != null)
                            {
                                mInstance.Save();
                            }
                        }
                    }
                    else
                    {
                        // At least one matching floor already exists. The only differences from
                        // the branch above are -1.0 passed to CreateFloors and true passed to
                        // SetHomeTypeForFloor; the existing floors are left as they are.
                        Floor newFloor = CreateFloors(document, boundaryInfo, floorType, level, -1.0, openingEdges);
                        if (newFloor == null)
                        {
                            return false;
                        }
                        else
                        {
                            Parameter offsetParameter = newFloor.get_Parameter(BuiltInParameter.LEVEL_OFFSET_PARAM);
                            if (offsetParameter == null)
                            {
                                return false;
                            }
                            offsetParameter.Set(AreaFloorSettings.GetLevelOffset(document));
                            InstanceVoidCutUtils.AddInstanceVoidCut(document, newFloor, area);
                            // 在这里添加Hone
                            SetHomeTypeForFloor(newFloor, true);
                            ModelInstance mInstance = BriraLin.RAC.Core.RevitUtilities.ModelInstanceUtils.GenerateModelInstance(newFloor.get_BimParameter("BDID_BB").ToString(), area.get_BimParameter("BDID_BB").ToString());
                            if (mInstance != null)
                            {
                                mInstance.Save();
                            }
                        }
                    }
                }
                // Commit is reached only when no branch returned early.
                transaction.Commit();
            }
            // Also reached when Start did not return Started, in which case nothing was created.
            return true;
        }

        /// <summary>
        /// Forwards the finish slab, equipment slab and area values, in that order, to the
        /// three-argument overload in ModelInstanceUtils.
        /// </summary>
        private static ModelInstance GenerateModelInstance(object floorBdid, object equipmentFloorBdid, object areaBdid)
        {
            return BriraLin.RAC.Core.RevitUtilities.ModelInstanceUtils.GenerateModelInstance(floorBdid, equipmentFloorBdid, areaBdid);
        }
    }
}
