using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Areas
{
    public partial class CreateAreaCommand
    {
        /// <summary>
        /// A floor of the type on the level along the area's outer boundary, its inner boundaries
        /// cut out as openings (their edges go into openingEdges), raised by offset (mm); null when
        /// the area has no outer boundary.
        /// </summary>
        private static Floor CreateFloors(Document document, AreaBoundaryInfo boundaryInfo, FloorType floorType, Level level, double offset, List<EdgeArray> openingEdges)
        {
            if (!boundaryInfo.HasOuterBoundary())
            {
                return null;
            }
            var outer = new CurveArray();
            foreach (Curve curve in boundaryInfo.OuterBoundary)
            {
                outer.Append(curve);
            }
            Floor floor = document.Create.NewFloor(outer, floorType, level, false);
            foreach (IList<Curve> inner in boundaryInfo.InnerBoundaries)
            {
                var hole = new CurveArray();
                foreach (Curve curve in inner)
                {
                    hole.Append(curve);
                }
                document.Create.NewOpening(floor, hole, true);
            }
            Parameter levelOffset = floor.get_Parameter(BuiltInParameter.LEVEL_OFFSET_PARAM);
            if (levelOffset != null && !levelOffset.IsReadOnly)
            {
                levelOffset.Set(offset / 304.8);
            }
            return floor;
        }

        /// <summary>
        /// Marks the finish floor as laid on a floor already there (叠加面层) or as the storey's own
        /// finish (面层), in its comments.
        /// </summary>
        private static void SetHomeTypeForFloor(Floor floor, bool overExistingFloor)
        {
            Parameter comments = floor.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
            if (comments != null && !comments.IsReadOnly)
            {
                comments.Set(overExistingFloor ? "叠加面层" : "面层");
            }
        }
    }

    /// <summary>
    /// The boundary of an area: its outer loop and its inner loops (holes).
    /// </summary>
    public class AreaBoundaryInfo
    {
        public AreaBoundaryInfo(Area area)
        {
            IList<IList<BoundarySegment>> loops = area.GetBoundarySegments(new SpatialElementBoundaryOptions());
            OuterBoundary = loops.Count == 0 ? new List<Curve>() : loops[0].Select(s => s.GetCurve()).ToList();
            InnerBoundaries = loops.Skip(1).Select(l => (IList<Curve>)l.Select(s => s.GetCurve()).ToList()).ToList();
        }

        public IList<Curve> OuterBoundary { get; private set; }

        public IList<IList<Curve>> InnerBoundaries { get; private set; }

        public bool HasOuterBoundary()
        {
            return OuterBoundary.Count > 0;
        }

        public bool HasInnerBoundary()
        {
            return InnerBoundaries.Count > 0;
        }
    }

    /// <summary>
    /// How finish floors are modelled: as a structural floor with an equipment (机电) layer above
    /// it, or as a single finish floor; the equipment layer's height and thickness (model units).
    /// </summary>
    public static class ModelingEntity
    {
        static ModelingEntity()
        {
            EquipmentLayerHeight = 500 / 304.8;
            EquipmentLayerThickness = 100 / 304.8;
        }

        public static bool FinishFloorCreate { get; set; }

        public static double EquipmentLayerHeight { get; set; }

        public static double EquipmentLayerThickness { get; set; }

        public static double GetEquipmentLayerHeight()
        {
            return EquipmentLayerHeight;
        }

        public static double GetEquipmentLayerThickness()
        {
            return EquipmentLayerThickness;
        }
    }

    /// <summary>
    /// Where finish floors sit against their level.
    /// </summary>
    public static class AreaFloorSettings
    {
        /// <summary>
        /// The project's finish-floor offset (its 面层标高偏移 project parameter, model units); zero
        /// without one.
        /// </summary>
        public static double GetLevelOffset(Document document)
        {
            Parameter offset = document.ProjectInformation == null ? null : document.ProjectInformation.LookupParameter("面层标高偏移");
            return offset == null || offset.StorageType != StorageType.Double ? 0.0 : offset.AsDouble();
        }
    }

    public static class AreaElementExtensions
    {
        /// <summary>
        /// A value of the element the components refer to it by: BDID_BB is its unique id, other
        /// names the value of its parameter of that name (null without one).
        /// </summary>
        public static object get_BimParameter(this Element element, string name)
        {
            if (name == "BDID_BB")
            {
                return element.UniqueId;
            }
            Parameter parameter = element.LookupParameter(name);
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }

        /// <summary>
        /// Adds the component (and its type) to the active project when it is not there yet.
        /// </summary>
        public static void Save(this ModelInstance instance)
        {
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            if (manager == null || manager.ActiveRevitModel == null)
            {
                return;
            }
            var components = manager.ActiveRevitModel.ModelComponentManager;
            var define = instance.ComponentDef as ModelDefine;
            if (define != null && components.GetComponentDefine(define.Id) == null)
            {
                components.AddComponentDefine(define);
            }
            if (components.GetComponentInstance(instance.Id) == null)
            {
                components.AddComponentInstance(instance);
            }
        }
    }
}

namespace BriraLin.RAC.Core.RevitUtilities
{
    using System;
    using System.Linq;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Defines;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>
    /// Makes the floor-finish (地面) component of floors laid under an area, by the elements'
    /// unique ids: the component of the first floor, on the layer of its level, holding the others
    /// (the equipment layer) as its children; null without a project or a floor.
    /// </summary>
    public static class ModelInstanceUtils
    {
        public static ModelInstance GenerateModelInstance(object floorBdid, object areaBdid)
        {
            return GenerateModelInstance(floorBdid, null, areaBdid);
        }

        public static ModelInstance GenerateModelInstance(object floorBdid, object equipmentFloorBdid, object areaBdid)
        {
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            IElement floor = model == null || floorBdid == null ? null : model.ModelDoc.GetElement(floorBdid.ToString());
            if (floor == null)
            {
                return null;
            }
            var components = model.ModelComponentManager;
            var layer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == floor.LevelId.IntegerValue.ToString());
            Guid layerId = layer == null ? Guid.Empty : layer.Id;
            const string name = "地面";
            ModelDefine define = components.GetComponentDefine(layerId, name) ?? components.CreateComponentDefine(name, layerId, ComponentType.DiMian);
            ModelInstance instance = components.CreateComponentInstance(floor.UniqueId, define);
            instance.Instance = floor;
            instance.ChildrenIds = new System.Collections.Generic.List<Guid>();
            IElement equipment = equipmentFloorBdid == null ? null : model.ModelDoc.GetElement(equipmentFloorBdid.ToString());
            if (equipment != null)
            {
                ModelInstance child = components.CreateComponentInstance(equipment.UniqueId, define);
                child.Instance = equipment;
                child.SetParent(instance);
                instance.AddChild(child);
                components.AddComponentInstance(child);
            }
            IElement area = areaBdid == null ? null : model.ModelDoc.GetElement(areaBdid.ToString());
            ModelInstance areaComponent = area == null ? null : components.GetModelInstance(area);
            if (areaComponent != null)
            {
                instance.SetParent(areaComponent);
            }
            return instance;
        }
    }
}
