using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    /// <summary>
    /// The creators' shared queries over the active project: its layers and components (walls,
    /// their doors and windows, columns) and the wall geometry the layouts need. Lengths in the
    /// answers are in mm (widths, heights), points and curves in model units.
    /// </summary>
    [Export(typeof(IBaseCommonProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class BaseCommonProvider : IBaseCommonProvider
    {
        /// <summary>
        /// The component types that stand in walls as their doors, windows and holes.
        /// </summary>
        protected static readonly ComponentType[] OpeningTypes =
        {
            ComponentType.Men, ComponentType.Chuang, ComponentType.MenLianChuang, ComponentType.DaiXingChuang,
            ComponentType.DaiXingDong, ComponentType.PiaoChuang, ComponentType.LaoHuChuang, ComponentType.QiangDong,
        };

        /// <summary>
        /// The component types that are columns.
        /// </summary>
        protected static readonly ComponentType[] ColumnTypes =
        {
            ComponentType.Zhu, ComponentType.GouZaoZhu, ComponentType.JalleRa, ComponentType.NiuTuiZhu,
        };

        private IModelComponentManager _modelComponentManager;
        private CommonQueryRpcService _commonQueryRpcService;
        private QuanLiangRuleDatasProvider _quanLiangRuleDatasProvider;
        private LocalLayoutResourceProvider _localLayoutResourceProvider;
        private FileProvider _fileProvider;
        private QuanLiangLayoutInfosProvider _quanLiangLayoutInfosProvider;
        private WallQuanLiangTraversalProvider _wallQuanLiangTraversalProvider;
        private QuanLiangLayoutProvider _quanLiangLayoutProvider;

        [Import(AllowDefault = true)]
        public IRevitModelManager RevitModelMgr { get; set; }

        [Import(AllowDefault = true)]
        public ICreationApplication CreationApplication { get; set; }

        [Import(AllowDefault = true)]
        public IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// The components of the active project (or the ones set here).
        /// </summary>
        public IModelComponentManager ModelComponentManager
        {
            get { return _modelComponentManager ?? (ActiveModel == null ? null : ActiveModel.ModelComponentManager); }
            set { _modelComponentManager = value; }
        }

        public IPropertyManager PropertyMgr
        {
            get { return ActiveModel == null ? null : ActiveModel.ComponentPropertyMgr; }
        }

        public CommonQueryRpcService CommonQueryRpcService
        {
            get { return _commonQueryRpcService ?? (_commonQueryRpcService = new CommonQueryRpcService(this)); }
        }

        public QuanLiangRuleDatasProvider QuanLiangRuleDatasProvider
        {
            get { return _quanLiangRuleDatasProvider ?? (_quanLiangRuleDatasProvider = new QuanLiangRuleDatasProvider(this)); }
        }

        public LocalLayoutResourceProvider LocalLayoutResourceProvider
        {
            get { return _localLayoutResourceProvider ?? (_localLayoutResourceProvider = new LocalLayoutResourceProvider(this)); }
        }

        public FileProvider FileProvider
        {
            get { return _fileProvider ?? (_fileProvider = new FileProvider()); }
        }

        public QuanLiangLayoutInfosProvider QuanLiangLayoutInfosProvider
        {
            get { return _quanLiangLayoutInfosProvider ?? (_quanLiangLayoutInfosProvider = new QuanLiangLayoutInfosProvider(this)); }
        }

        public WallQuanLiangTraversalProvider WallQuanLiangTraversalProvider
        {
            get { return _wallQuanLiangTraversalProvider ?? (_wallQuanLiangTraversalProvider = new WallQuanLiangTraversalProvider(this)); }
        }

        public QuanLiangLayoutProvider QuanLiangLayoutProvider
        {
            get { return _quanLiangLayoutProvider ?? (_quanLiangLayoutProvider = new QuanLiangLayoutProvider(this)); }
        }

        /// <summary>
        /// The active project, if any.
        /// </summary>
        public IRevitModel ActiveModel
        {
            get { return RevitModelMgr == null ? null : RevitModelMgr.ActiveRevitModel; }
        }

        public IList<Layer> GetAllLayers()
        {
            return ActiveModel == null || ActiveModel.ProjLayerMgr == null ? new List<Layer>() : ActiveModel.ProjLayerMgr.Layers.ToList();
        }

        public LayerData LayerData
        {
            get { return new LayerData(this); }
        }

        /// <summary>
        /// The names of the component types (defines) on the layers of that name.
        /// </summary>
        public IList<string> GetFamilySymbolNames(string fatherLayerName)
        {
            var layerIds = new HashSet<Guid>(GetAllLayers().Where(l => l.Name == fatherLayerName).Select(l => l.Id));
            return ModelComponentManager == null ? new List<string>() : ModelComponentManager.GetAllComponentDefines()
                .Where(d => layerIds.Contains(d.LayerId)).Select(d => d.Name).Distinct().ToList();
        }

        /// <summary>
        /// The name of the layer of the active view's level; empty without one.
        /// </summary>
        public string GetCurrentLayer()
        {
            IDocument document = RevitModelMgr == null ? null : RevitModelMgr.Document;
            IView view = document == null ? null : document.ActiveView;
            IElementId levelId = view == null ? null : view.LevelId;
            Layer layer = levelId == null ? null : GetAllLayers().FirstOrDefault(l => l.RvtId == levelId.IntegerValue.ToString());
            return layer == null ? string.Empty : layer.Name;
        }

        /// <summary>
        /// The walls of the layer (all walls when the layer is null) that stand in the model.
        /// </summary>
        public IList<ModelInstance> GetAllQiTiWallsInLayer(Layer layer)
        {
            return GetWalls().Where(w => layer == null || w.ComponentDef.LayerId == layer.Id).ToList();
        }

        /// <summary>
        /// How many walls have a type (define) of one of the names.
        /// </summary>
        public int GetCountOfLayoutWall(IList<string> types)
        {
            return GetWalls().Count(w => types != null && types.Contains(w.ComponentDef.Name));
        }

        public double GetWallWidth(ModelInstance wallInstance)
        {
            var wall = wallInstance.Instance as IWall;
            return wall == null ? 0.0 : ToMm(wall.Width);
        }

        /// <summary>
        /// The height of the wall, from its bottom to its top (mm).
        /// </summary>
        public double GetWallHeight(ModelInstance wallInstance, XYZ point = null)
        {
            IBoundingBoxXYZ box = wallInstance.Instance == null ? null : wallInstance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : ToMm(box.Max.Z - box.Min.Z);
        }

        /// <summary>
        /// The other walls that meet the wall: one ends on it or crosses it.
        /// </summary>
        public IList<ModelInstance> GetIntersectWalls(ModelInstance wallInstance)
        {
            ICurve curve = wallInstance.LocationCurve;
            var wall = wallInstance.Instance as IWall;
            if (curve == null || wall == null)
            {
                return new List<ModelInstance>();
            }
            return GetWalls().Where(other => !ReferenceEquals(other, wallInstance) && other.Instance != wallInstance.Instance && Meets(curve, wall.Width, other)).ToList();
        }

        public ICurve GetWallLocation(ModelInstance wallInstance)
        {
            return wallInstance.LocationCurve;
        }

        /// <summary>
        /// The doors, windows and holes the wall hosts, along it from its start.
        /// </summary>
        public IList<ModelInstanceWithOpeningInfo> GetDoorOrWindowWithInfoInWall(ModelInstance wallInstance, bool isDuanTouLayout = false)
        {
            var wall = wallInstance.Instance as IWall;
            if (wall == null || ModelComponentManager == null)
            {
                return new List<ModelInstanceWithOpeningInfo>();
            }
            var inserts = new HashSet<string>(wall.FindInserts(true, false, false, false).Select(id => id.IntegerValue.ToString()));
            var openings = OpeningTypes.SelectMany(t => ModelComponentManager.GetComponentInstances(t))
                .Where(o => o.Instance != null && inserts.Contains(o.Instance.Id.IntegerValue.ToString()))
                .Select(o => new ModelInstanceWithOpeningInfo(o)).ToList();
            return SortInstancesInCurve(openings, wallInstance.LocationCurve);
        }

        /// <summary>
        /// The columns whose boxes meet the wall's.
        /// </summary>
        public IList<ModelInstance> GetAllColumns(ModelInstance wallInstance)
        {
            IBoundingBoxXYZ box = wallInstance.Instance == null ? null : wallInstance.Instance.get_BoundingBox(null);
            if (box == null || ModelComponentManager == null)
            {
                return new List<ModelInstance>();
            }
            return ColumnTypes.SelectMany(t => ModelComponentManager.GetComponentInstances(t))
                .Where(c => c.Instance != null && Overlap(box, c.Instance.get_BoundingBox(null))).ToList();
        }

        public IList<ModelInstance> SortInstancesInCurve(IList<ModelInstance> instances, ICurve curve)
        {
            return curve == null ? instances.ToList() : instances.OrderBy(i => Along(curve, LocationOf(i))).ToList();
        }

        public IList<ModelInstanceWithOpeningInfo> SortInstancesInCurve(IList<ModelInstanceWithOpeningInfo> instances, ICurve curve)
        {
            return curve == null ? instances.ToList() : instances.OrderBy(i => Along(curve, LocationOf(i.ModelInstance))).ToList();
        }

        /// <summary>
        /// Where the door or window stands: its location point, else the middle of its box.
        /// </summary>
        public XYZ GetDoorWindowOpeningLocation(ModelInstanceWithOpeningInfo instanceInfo, bool isDuanTouLayout = false)
        {
            return LocationOf(instanceInfo.ModelInstance);
        }

        public double GetWallButtomHeight(ModelInstance wallInstance)
        {
            IBoundingBoxXYZ box = wallInstance.Instance == null ? null : wallInstance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : ToMm(box.Min.Z);
        }

        public double GetWallTopHeight(ModelInstance wall)
        {
            IBoundingBoxXYZ box = wall.Instance == null ? null : wall.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : ToMm(box.Max.Z);
        }

        /// <summary>
        /// The points of the arc at offsetValue (model units, along the arc) before and after the
        /// base point that lie on the arc, the nearer end first.
        /// </summary>
        public IList<XYZ> GetPointOffsetLocationInArc(IArc arc, XYZ basePoint, double offsetValue)
        {
            return OffsetPoints(arc, basePoint, offsetValue, nearFirst: true);
        }

        /// <summary>
        /// The points of the line at offsetValue (model units) before and after the base point that
        /// lie on the line, the farther end first.
        /// </summary>
        public IList<XYZ> GetPointOffsetLocationInLine(ILine line, XYZ basePoint, double offsetValue)
        {
            return OffsetPoints(line, basePoint, offsetValue, nearFirst: false);
        }

        /// <summary>
        /// The walls of the project that stand in the model (an element with a location curve).
        /// </summary>
        protected IList<ModelInstance> GetWalls()
        {
            return ModelComponentManager == null ? new List<ModelInstance>() : ModelComponentManager.GetComponentInstances(ComponentType.Qiang)
                .Where(w => w.Instance is IWall && w.LocationCurve != null).ToList();
        }

        protected double ToMm(double feet)
        {
            return FeetUtils == null ? feet * 304.8 : FeetUtils.ToMm(feet, 3);
        }

        protected double MmTo(double mm)
        {
            return FeetUtils == null ? mm / 304.8 : FeetUtils.MmTo(mm);
        }

        /// <summary>
        /// The point that places the component: its location point or the start of its location
        /// curve, else the middle of its box.
        /// </summary>
        protected static XYZ LocationOf(ModelInstance instance)
        {
            IElement element = instance == null ? null : instance.Instance;
            if (element == null)
            {
                return null;
            }
            var point = element.Location as ILocationPoint;
            if (point != null)
            {
                return point.Point;
            }
            var curve = element.Location as ILocationCurve;
            if (curve != null && curve.Curve != null)
            {
                return curve.Curve.Evaluate(0.5, true);
            }
            IBoundingBoxXYZ box = element.get_BoundingBox(null);
            return box == null ? null : new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, box.Min.Z);
        }

        private static double Along(ICurve curve, XYZ point)
        {
            return point == null ? double.MaxValue : curve.Project(point).Parameter;
        }

        private static bool Meets(ICurve curve, double width, ModelInstance other)
        {
            ICurve otherCurve = other.LocationCurve;
            double reach = (width + ((IWall)other.Instance).Width) / 2.0;
            if (curve.Distance(otherCurve.GetEndPoint(0)) <= reach || curve.Distance(otherCurve.GetEndPoint(1)) <= reach
                || otherCurve.Distance(curve.GetEndPoint(0)) <= reach || otherCurve.Distance(curve.GetEndPoint(1)) <= reach)
            {
                return true;
            }
            return curve.Intersect(otherCurve) == SetComparisonResult.Overlap;
        }

        private static bool Overlap(IBoundingBoxXYZ a, IBoundingBoxXYZ b)
        {
            return b != null && a.Min.X <= b.Max.X && b.Min.X <= a.Max.X && a.Min.Y <= b.Max.Y && b.Min.Y <= a.Max.Y
                && a.Min.Z <= b.Max.Z && b.Min.Z <= a.Max.Z;
        }

        private static IList<XYZ> OffsetPoints(ICurve curve, XYZ basePoint, double offsetValue, bool nearFirst)
        {
            var result = new List<XYZ>();
            if (curve == null || basePoint == null)
            {
                return result;
            }
            double at = curve.Project(basePoint).Parameter;
            double start = curve.GetEndParameter(0);
            double end = curve.GetEndParameter(1);
            double perLength = (end - start) / curve.Length;
            var candidates = new[] { at - offsetValue * perLength, at + offsetValue * perLength }
                .Where(p => p >= start - 1e-9 && p <= end + 1e-9)
                .OrderBy(p => Math.Min(p - start, end - p))
                .ToList();
            if (!nearFirst)
            {
                candidates.Reverse();
            }
            result.AddRange(candidates.Select(p => curve.Evaluate(p, false)));
            return result;
        }
    }
}
