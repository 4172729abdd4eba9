/*
 * Holds the geometry analysis of one model component instance and caches each costly result on
 * first use. By default the original solid is the union of every solid in the instance's element,
 * and the shape id is a hash of that solid's volume, surface area and face count. Calculated
 * solids are stored per operator name and mode. Subclasses override AnalysisOriginalSolid,
 * AnalysisShapeId and AnalysisGeometryItself, and GetShapeId reads the original solid, so both go
 * through the same cache. Clear drops only the calculated solids, and GetResultSolid turns a
 * closed boundary into a thin extruded solid for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.Framework.Functions;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 构件几何分析基类：一个模型构件实例的原始实体、形状标识、父构件和计算后实体。
    /// The original solid is analysed once, on first use; calculated solids are kept per operator
    /// name and per mode (清单/定额) until Clear.
    /// </summary>
    public abstract partial class BaseGeometry : IBaseGeometry
    {
        /// <summary>
        /// Read only through GetOriginalSolid, and it may legitimately hold null; see
        /// m_isOriginalSolidAnalysed.
        /// </summary>
        private ISolid m_originalSolid;
        /// <summary>
        /// Kept apart from m_originalSolid because null is a real result for an element without
        /// solids; a null check alone would redo the union on every call.
        /// </summary>
        private bool m_isOriginalSolidAnalysed;
        private int? m_shapeId;
        /// <summary>
        /// Filled on the first read of SolidList and never reset by Clear.
        /// </summary>
        private IList<ISolid> m_solidList;
        /// <summary>
        /// Keyed by CalculatedSolidKey, so one operator name has a separate slot for each mode.
        /// </summary>
        private readonly IDictionary<string, ISolid> m_calculatedSolids = new Dictionary<string, ISolid>();

        /// <summary>
        /// Used by subclasses that GeometryFactory builds without a ModelInstance argument; the
        /// factory sets CurrentModelInstance afterwards.
        /// </summary>
        protected BaseGeometry()
        {
        }

        protected BaseGeometry(ModelInstance modelInstance)
        {
            CurrentModelInstance = modelInstance;
        }

        #region 构件

        /// <summary>
        /// 当前分析的构件实例（GeometryManager sets it when it creates the geometry）。
        /// </summary>
        public ModelInstance CurrentModelInstance { get; set; }

        protected ModelInstance ModelInstance
        {
            get { return CurrentModelInstance; }
        }

        /// <summary>
        /// 基准构件（the analysed instance itself）。
        /// </summary>
        protected ModelInstance BaseComponent
        {
            get { return CurrentModelInstance; }
        }

        /// <summary>
        /// 构件的Revit图元。
        /// </summary>
        protected IElement Instance
        {
            get { return CurrentModelInstance == null ? null : CurrentModelInstance.Instance; }
        }

        protected IDocument Document
        {
            get { return Instance == null ? null : Instance.Document; }
        }

        /// <summary>
        /// 构件图元的引用（文档和Id）。
        /// </summary>
        protected ElementReference ObjectId
        {
            // A new reference is built on each read, so two reads never return the same object.
            get { return Instance == null ? null : new ElementReference(Instance.Document, Instance.Id); }
        }

        /// <summary>
        /// 当前模型的构件管理器。
        /// </summary>
        protected IModelComponentManager ModelComponentManager
        {
            get
            {
                // Looked up in the MEF container on every read instead of being kept, so it
                // follows whichever model is current at the time of the call.
                var revitModelManager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                var model = revitModelManager == null ? null : revitModelManager.CurrentModel;
                return model == null ? null : model.ModelComponentManager;
            }
        }

        #endregion

        #region 实体

        /// <summary>
        /// 原始实体。
        /// </summary>
        protected ISolid OriginalSolid
        {
            get { return GetOriginalSolid(); }
        }

        /// <summary>
        /// 图元几何中的全部实体（体积不为零的）。
        /// </summary>
        protected IList<ISolid> SolidList
        {
            // GeometryUtils.GetSolids runs once, and an empty list is cached like any other
            // result; only a null result would be fetched again.
            get { return m_solidList ?? (m_solidList = GeometryUtils.GetSolids(Instance)); }
        }

        /// <summary>
        /// 墙底部延伸值（内部单位）。
        /// </summary>
        protected double ExtendValueInWallBase { get; set; }

        /// <summary>
        /// 墙顶部延伸值（内部单位）。
        /// </summary>
        protected double ExtendValueInWallTop { get; set; }

        /// <summary>
        /// 墙内侧延伸值（内部单位）。
        /// </summary>
        protected double ExtendValueInWallInnerSide { get; set; }

        /// <summary>
        /// 墙外侧延伸值（内部单位）。
        /// </summary>
        protected double ExtendValueInWallOuterSide { get; set; }

        #endregion

        #region IBaseGeometry

        /// <summary>
        /// 分析构件自身的几何（the base analyses the original solid）。
        /// </summary>
        public virtual void AnalysisGeometryItself()
        {
            // The returned solid is discarded; the call only fills the cache so later reads are
            // cheap.
            GetOriginalSolid();
        }

        public ISolid GetOriginalSolid()
        {
            if (!m_isOriginalSolidAnalysed)
            {
                m_originalSolid = AnalysisOriginalSolid();
                m_isOriginalSolidAnalysed = true;
            }
            return m_originalSolid;
        }

        public int GetShapeId()
        {
            // An element without a solid gets 0, and that 0 is cached as well.
            if (m_shapeId == null)
            {
                m_shapeId = AnalysisShapeId();
            }
            return m_shapeId.Value;
        }

        /// <summary>
        /// 父构件；没有父构件时为null。
        /// </summary>
        public ModelInstance GetParent()
        {
            // Guid.Empty marks an instance without a parent, so no lookup is made.
            if (CurrentModelInstance == null || CurrentModelInstance.ParentId == Guid.Empty)
            {
                return null;
            }
            var manager = ModelComponentManager;
            // Also null when no model is current.
            return manager == null ? null : manager.GetComponentInstance(CurrentModelInstance.ParentId);
        }

        public ISolid CloneOriginalSolid()
        {
            var solid = GetOriginalSolid();
            // Goes through GetOriginalSolid, so the analysis runs here if it has not run yet; null
            // when there is no original solid.
            return solid == null ? null : solid.Clone();
        }

        /// <summary>
        /// 按运算名称取计算后的实体；没有计算过时为null。
        /// </summary>
        public ISolid GetCalculatedSolid(string operatorFamilyName, bool isWantModifing)
        {
            ISolid solid;
            // Example: ("模板", true) looks up "1|模板", while the same name with false looks up
            // "0|模板", a separate entry.
            return m_calculatedSolids.TryGetValue(CalculatedSolidKey(operatorFamilyName, isWantModifing), out solid) ? solid : null;
        }

        /// <summary>
        /// 保存（或替换）按运算名称计算后的实体。
        /// </summary>
        public void ModifyCalculatedSolid(string operatorFamilyName, ISolid solid, bool isWantModifing)
        {
            // The indexer assignment replaces any earlier solid under the same key instead of
            // throwing on a duplicate. A stored null makes GetCalculatedSolid return null, just as
            // it does for a missing key.
            m_calculatedSolids[CalculatedSolidKey(operatorFamilyName, isWantModifing)] = solid;
        }

        public virtual void Clear()
        {
            // Only the calculated solids are dropped; the cached original solid, shape id and
            // solid list are kept, so the analysis is not repeated.
            m_calculatedSolids.Clear();
        }

        #endregion

        #region 分析

        /// <summary>
        /// 分析原始实体：图元几何中全部实体的并集。
        /// </summary>
        protected virtual ISolid AnalysisOriginalSolid()
        {
            return GetRevitFamilyCurrectShape(Instance);
        }

        /// <summary>
        /// 分析形状标识：体积、表面积和面数相同的实体得到相同的标识。
        /// </summary>
        protected virtual int AnalysisShapeId()
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                // Every element without a solid gets this same 0, so all of them share one shape
                // id.
                return 0;
            }
            // Rounding to six decimals makes solids that differ only below that precision produce
            // the same text, formatted with the current culture's decimal separator. Example:
            // volume 2.5, area 15 and 6 faces give "2.500000|15.000000|6".
            var text = string.Format("{0:0.000000}|{1:0.000000}|{2}", solid.Volume, solid.SurfaceArea, solid.Faces.Size);
            return StringUtil.GetHashCodeByBDF(text);
        }

        /// <summary>
        /// 图元当前形状：图元几何中全部实体的并集，没有实体时为null。
        /// </summary>
        protected static ISolid GetRevitFamilyCurrectShape(IElement element)
        {
            var solids = GeometryUtils.GetSolids(element);
            // The union runs only when there is at least one solid; an empty list gives null
            // instead of being passed to SolidOperationUtils.UnionSolids.
            return solids.Count == 0 ? null : SolidOperationUtils.UnionSolids(solids);
        }

        /// <summary>
        /// 面的法线是否竖直向上（upward）或竖直向下。
        /// </summary>
        protected bool HasHorizontalNormal(IFace face, bool upward)
        {
            var normal = face.FaceNormal();
            if (normal == null)
            {
                // A face for which FaceNormal gives nothing is counted as not flat.
                return false;
            }
            // Only the Z component is compared: it must be within GeometryUtils.AngleTolerance of
            // +1 when upward and of -1 otherwise, so a face tilted beyond the tolerance returns
            // false in both modes.
            return upward ? normal.Z.IsEqual(1.0, GeometryUtils.AngleTolerance) : normal.Z.IsEqual(-1.0, GeometryUtils.AngleTolerance);
        }

        #endregion

        /// <summary>
        /// 由边界曲线围成的面做成的薄实体（厚 1 mm）：沿边界所在平面的法线（水平面为向上）拉伸，reverse 为真时反向。
        /// direction 是边界面内的一个方向，只在边界不在一个平面上时用来定拉伸方向（与它和竖直方向都垂直）。
        /// 边界不足三条曲线时为null。
        /// </summary>
        protected ISolid GetResultSolid(XYZ direction, IList<ICurve> sides, bool reverse)
        {
            // A loop needs at least three curves to enclose an area, so fewer curves, or a null
            // list, give no solid.
            if (sides == null || sides.Count < 3)
            {
                return null;
            }
            var loop = GeometryServices.CreationApplication.NewCurveLoop(sides);
            XYZ normal;
            if (loop.HasPlane())
            {
                normal = loop.GetPlane().Normal.Normalize();
                // Downward plane normals are negated so the default extrusion goes up, while a
                // vertical plane (Z = 0) keeps its normal. Example: a floor outline whose plane
                // reports (0,0,-1) is extruded along (0,0,1).
                if (normal.Z < 0.0)
                {
                    normal = normal.Negate();
                }
            }
            else
            {
                // For a boundary that is not planar, the normal is perpendicular to both direction
                // and the Z axis. Example: direction (1,0,0) gives (0,-1,0).
                normal = direction.CrossProduct(XYZ.BasisZ).Normalize();
            }
            // The loop is oriented counterclockwise about the extrusion direction before it is
            // extruded.
            if (!loop.IsCounterclockwise(normal))
            {
                loop.Flip();
            }
            // Negating the normal and flipping the loop together keeps the loop counterclockwise
            // about the new direction, so reverse only changes the side on which the thin solid
            // lies.
            if (reverse)
            {
                normal = normal.Negate();
                loop.Flip();
            }
            return GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { loop }, normal, FaceUtils.DefaultFaceSolidThickness);
        }

        private static string CalculatedSolidKey(string operatorFamilyName, bool isWantModifing)
        {
            // The fixed two-character prefix keeps the two modes apart even when the name itself
            // contains "|"; a null name gives just the prefix.
            return (isWantModifing ? "1|" : "0|") + operatorFamilyName;
        }
    }
}
