/*
 * Builds the solid geometry of a decorative line instance from its path curves. The analysis picks
 * height, width and face-offset properties by component type. It then pairs each path curve with a
 * host element, taken from a room's largest boundary loop or from the instance's group curves
 * split against intersecting components. One ZhuangShiAnalysisPart is built per curve, and their
 * solids are unioned into OriginalSolid while their side faces are collected. Two lookups are
 * built lazily from ZhuangShiAnalysisParts: side-judgment solids cached by thickness and side
 * flag, and each part's intersecting deduction instances grouped by component type. Both therefore
 * depend on AnalysisGeometryItself having run first.
 */
using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Geometry.Core.ZhuangShiGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries
{
    /// <summary>
    /// 装饰线集合的几何
    /// </summary>
    internal class ZhuangShiLineGeometry : BaseGeometry, IZhuangShiLineGeometry
    {
        #region - Constructors Invoked Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="instance"></param>
        public ZhuangShiLineGeometry(ModelInstance instance)
            : base(instance)
        {
            // All collections are created here, so callers and the lazy lookups see empty lists
            // rather than null even when the analysis exits early.
            _sideJudgeSolid = new Dictionary<double, IDictionary<bool, ISolid>>();
            ZhuangShiAnalysisParts = new List<ZhuangShiAnalysisPart>();
            AnalysisPartWithDeductionInstances = new List<AnalysisPartWithDeductionInstance>();
            SideFaces = new List<IFace>();
        }

        #endregion - Constructors Invoked Methods.

        #region - Override Methods
        /// <summary>
        /// 分析几何本身
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            AnalysisZhuangShi();
        }

        #endregion - Override Methods

        #region - Private Methods
        /// <summary>
        /// 分析装饰线
        /// </summary>
        /// <returns></returns>
        private void AnalysisZhuangShi()
        {
            // Returns at once when GetOriginalSolid already yields a solid; the parts and their
            // union are built only when it yields null.
            var originSolid = GetOriginalSolid();
            if (originSolid != null)
            {
                return;
            }

            var modelMgr = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var propMgr = modelMgr.ActiveRevitModel.ComponentPropertyMgr;

            string heightPropName, widthPropName, moveToFacePropName;
            var componentType = CurrentModelInstance.ComponentDef.TypeId;
            // Each supported type maps to its own height, width and face-offset property names,
            // and the two MuDiBanXian types share names. Any other type returns here, leaving the
            // geometry unbuilt.
            switch (componentType)
            {
                case ComponentType.MuDiBanXianTiGao:
                    heightPropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_GAOGU;
                    widthPropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_KUANGU;
                    moveToFacePropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_BIAOMIANXIANGQUNENG;
                    break;
                case ComponentType.MuDiBanXianZhuangShiTiGao:
                    heightPropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_GAOGU;
                    widthPropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_KUANGU;
                    moveToFacePropName = ConstStrings.MUDIBANXIAN_TYPE_PROP_BIAOMIANXIANGQUNENG;
                    break;
                case ComponentType.ChuangTaiBanXian:
                    heightPropName = ConstStrings.CHUANGTAIBANXIAN_TYPE_PROP_GAODU;
                    widthPropName = ConstStrings.CHUANGTAIBANXIAN_TYPE_PROP_KUANDU;
                    moveToFacePropName = ConstStrings.CHUANGTAIBANXIAN_TYPE_PROP_BIAOMIANXIANGQUNENG;
                    break;
                case ComponentType.ChuangTaiMoXian:
                    heightPropName = ConstStrings.CHUANGTAIMOXIAN_TYPE_PROP_SHINENG;
                    widthPropName = ConstStrings.CHUANGTAIMOXIAN_TYPE_PROP_KUANGU;
                    moveToFacePropName = ConstStrings.CHUANGTAIMOXIAN_TYPE_PROP_BIAOMIANXIANGQUNENG;
                    break;
                default:
                    return;
            }

            var feetMgr = MefContainer.Container.GetExportedValue<IFeetUtils>();

            // The height may come from the floor layer (see GetZhuangShiLineInstanceHeight). Both
            // height and width pass through MmTo before the parts use them.
            var height = feetMgr.MmTo(GetZhuangShiLineInstanceHeight(propMgr.GetProperty(CurrentModelInstance, heightPropName, true)), 10);
            var geoWidth = feetMgr.MmTo(propMgr.GetProperty(CurrentModelInstance, widthPropName, true).Value, 10);
            var moveToFace = propMgr.GetProperty(CurrentModelInstance, moveToFacePropName, true);
            var moveToFaceDist = 0d;

            if (moveToFace != null)
            {
                // When the offset property's text equals PROPERTY_LINE, the offset stays 0;
                // otherwise its numeric value is converted. A missing offset property also leaves
                // 0.
                moveToFaceDist = string.Equals(ConstStrings.PROPERTY_LINE, moveToFace.Text) ? 0 : feetMgr.MmTo(moveToFace.Value, 10);
            }

            // A null map means the host has no Revit element, so no parts and no solid are built.
            var curvesAndElements = AnalysisCurvesAndElementsDictionary();
            if (curvesAndElements == null)
            {
                return;
            }

            // One analysis part is built per mapped curve, with the element's model instance as
            // its host. A curve whose element has no model instance still gets a part, with a null
            // host.
            foreach (var pair in curvesAndElements)
            {
                var constructureInstance = pair.Value == null ? null : ComponentManager.GetModelInstance(pair.Value);
                // Curves whose element is a GouJian with GOUJIAN_TYPE_PROP_SHIFOUJINXINGJIANSHE
                // text equal to YES are skipped, so no part or solid is made for them.
                if (constructureInstance != null && constructureInstance.ComponentDef.TypeId == ComponentType.GouJian)
                {
                    var property = propMgr.GetProperty(constructureInstance, ConstStrings.GOUJIAN_TYPE_PROP_SHIFOUJINXINGJIANSHE, true);
                    if (property != null && string.Equals(property.Text, ConstStrings.YES))
                    {
                        continue;
                    }
                }
                var analysisPart = new ZhuangShiAnalysisPart
                {
                    ModelCurve = pair.Key,
                    YiFuInstance = constructureInstance,
                    ZhuangShiInstace = CurrentModelInstance
                };

                analysisPart.Analysis(height, geoWidth, moveToFaceDist);
                ZhuangShiAnalysisParts.Add(analysisPart);
            }
            // Runs only after every part is analysed, because the union reads each part's
            // OriginalSolid and SideFace.
            AnalysisOriginalSolidAndSideFaces();
        }

        /// <summary>
        /// 获取装饰线几何体的高度,如果高度属性取自楼层,返回楼层高度,否则返回属性中的值
        /// </summary>
        /// <param name="heightProperty"></param>
        /// <returns></returns>
        private double GetZhuangShiLineInstanceHeight(ComponentProperty heightProperty)
        {
            // A missing height property gives 0, which the caller still passes through MmTo.
            if (heightProperty == null)
            {
                return 0.0;
            }

            // When the text is PROPERTY_LINE and the instance's layer is found, the layer height
            // is returned. If the layer lookup fails, the property value is used instead.
            if (heightProperty.Text == ConstStrings.PROPERTY_LINE)
            {
                var layer = RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(CurrentModelInstance.ComponentDef.LayerId);
                if (layer != null)
                {
                    return layer.Height;
                }
            }
            return heightProperty.Value;
        }
        /// <summary>
        /// 分析原始实体和边立面
        /// </summary>
        private void AnalysisOriginalSolidAndSideFaces()
        {
            var modelCurveSize = ZhuangShiAnalysisParts.Count;
            if (modelCurveSize == 0)
            {
                return;
            }
            var booleanMgr = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
            // A single part needs no union: its solid is cloned and its side face is taken
            // directly.
            if (modelCurveSize == 1)
            {
                OriginalSolid = ZhuangShiAnalysisParts[0].OriginalSolid.Clone();
                SideFaces.Add(ZhuangShiAnalysisParts[0].SideFace);
                return;
            }

            // With two or more parts, the first two are unioned into a new solid, and each further
            // part is merged into that result in place. SideFaces keeps the parts' order. Example:
            // four parts give one union call plus two in-place calls, for parts 2 and 3.
            OriginalSolid = booleanMgr.ExecuteBooleanOperation(ZhuangShiAnalysisParts[0].OriginalSolid, ZhuangShiAnalysisParts[1].OriginalSolid, BooleanOperationsType.Union);
            SideFaces.Add(ZhuangShiAnalysisParts[0].SideFace);
            SideFaces.Add(ZhuangShiAnalysisParts[1].SideFace);

            for (var index = 2; index < modelCurveSize; index++)
            {
                booleanMgr.ExecuteBooleanOperationModifyingOriginalSolid(OriginalSolid, ZhuangShiAnalysisParts[index].OriginalSolid, BooleanOperationsType.Union);
                SideFaces.Add(ZhuangShiAnalysisParts[index].SideFace);
            }
        }

        /// <summary>
        /// 分析带有曲线和对应的构件的字典列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<ICurve, IElement> AnalysisCurvesAndElementsDictionary()
        {
            // Keys are compared with DictionaryKeyCompare; AddElementByCurve relies on that
            // comparison to find a curve that is already stored.
            var curvesAndElements = new Dictionary<ICurve, IElement>(new DictionaryKeyCompare());
            var hostInstance = ComponentManager.GetComponentInstance(CurrentModelInstance.ParentId);
            if (hostInstance == null)
            {
                // With no host, the curves come only from the instance's own group.
                // GetModelCurveFromGroup returns null when the element is not a group, and then
                // no curves are used.
                var curves = GetModelCurveFromGroup();
                foreach (var curve in curves ?? new List<ICurve>())
                {
                    SplitCurve(curve, curvesAndElements);
                }
            }
            else
            {
                // A FangJian host that maps to a Revit room takes its curves from the room's
                // core-boundary loops rather than from the group.
                var parentRvtRoom = ComponentManager.GetRevitElement(hostInstance) as IRoom;
                if (hostInstance.ComponentDef.TypeId == ComponentType.FangJian && parentRvtRoom != null)
                {
                    var creationApp = MefContainer.Container.GetExportedValue<ICreationApplication>();
                    var sebOptions = creationApp.NewSpatialElementBoundaryOptions();
                    sebOptions.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.CoreBoundary;
                    var regionBoundaries = parentRvtRoom.GetBoundarySegments(sebOptions);
                    var largestArea = 0.0;
                    // The loop with the largest polygon area wins, and its curves map directly to
                    // their boundary elements without splitting. Example: loops of area 20 and 35
                    // leave the 35 loop's curves. The winning loop's dictionary uses default key
                    // comparison and replaces the one created above. With no loops, the empty map
                    // is returned.
                    foreach (var regionBoundary in regionBoundaries)
                    {
                        var boundaryCurvesAndElements = new Dictionary<ICurve, IElement>();
                        var points = new List<XYZ>();

                        foreach (var boundary in regionBoundary)
                        {
                            boundaryCurvesAndElements.Add(boundary.Curve, boundary.Element);
                            // Tessellated points are deduplicated so a vertex shared by two
                            // boundary curves enters the area polygon once.
                            foreach (var point in boundary.Curve.Tessellate())
                            {
                                if (!points.Contains(point))
                                {
                                    points.Add(point);
                                }
                            }
                        }
                        var normal = default(XYZ);
                        var currentArea = PolygonHelper.GetPolygonArea(points, ref normal);
                        // A loop replaces the current pick only when BMath.IsSmaller reports the
                        // stored area as smaller, so the first of two equal loops is kept.
                        if (BMath.IsSmaller(largestArea, currentArea))
                        {
                            largestArea = currentArea;
                            curvesAndElements = boundaryCurvesAndElements;
                        }
                    }
                }
                else
                {
                    var rvtHost = ComponentManager.GetRevitElement(hostInstance);
                    if (rvtHost == null)
                    {
                        // A host without a Revit element gives null, which the caller treats as
                        // nothing to build.
                        return null;
                    }

                    // Other hosts also read the instance's own group curves and split them against
                    // intersecting components.
                    var modelCurves = GetModelCurveFromGroup();
                    foreach (var modelCurve in modelCurves ?? new List<ICurve>())
                    {
                        SplitCurve(modelCurve, curvesAndElements);
                    }
                }
            }
            return curvesAndElements;
        }

        /// <summary>
        /// 拆分曲线
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="curvesAndElements"></param>
        private void SplitCurve(ICurve curve, Dictionary<ICurve, IElement> curvesAndElements)
        {
            // Only curves that touch a relevant component are recorded. A curve that crosses none
            // of them adds nothing to the map and gets no part.
            var revitModel = RevitModelManager.ActiveRevitModel;
            var relCompnents = revitModel.IntersectComponentManager.GetIntersectComponents(CurrentModelInstance);
            foreach (var relCompnent in relCompnents)
            {
                // Relevant components are GouJian and every type whose enum value lies from MenKou
                // through ChuangKongXuQiu inclusive, so this test depends on the enum's ordering.
                if (relCompnent.ComponentDef.TypeId == ComponentType.GouJian
                    || relCompnent.ComponentDef.TypeId >= ComponentType.MenKou && relCompnent.ComponentDef.TypeId <= ComponentType.ChuangKongXuQiu)
                {
                    var geo = GeometryManager.GetGeometry(relCompnent);
                    if (geo == null)
                    {
                        continue;
                    }
                    var solid = geo.GetOriginalSolid();

                    // Components with no solid, or with a volume within 1E-09 of zero, are
                    // skipped.
                    if (solid == null || BMath.IsZero(solid.Volume, 1E-09))
                    {
                        continue;
                    }
                    var options = CreationApplication.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode.CurveSegmentsInside);
                    var intersect = solid.IntersectWithCurve(curve, options);
                    if (intersect == null || intersect.SegmentCount == 0)
                    {
                        continue;
                    }

                    // A single inside segment is stored as the part of the curve within the
                    // component. With several segments, the whole curve is stored against that
                    // component instead.
                    if (intersect.SegmentCount == 1)
                    {
                        var element = ComponentManager.GetRevitElement(relCompnent);
                        AddElementByCurve(intersect.GetCurveSegment(0), element, curvesAndElements);
                    }
                    else
                    {
                        var element = ComponentManager.GetRevitElement(relCompnent);
                        AddElementByCurve(curve, element, curvesAndElements);
                    }

                }
            }
        }

        /// <summary>
        /// 根据曲线添加与之对应的构件
        /// </summary>
        /// <param name="curvesAndElements"></param>
        /// <param name="curve"></param>
        /// <param name="element"></param>
        private void AddElementByCurve(ICurve curve, IElement element, Dictionary<ICurve, IElement> curvesAndElements)
        {
            // A curve not yet in the map simply records the element.
            if (!curvesAndElements.ContainsKey(curve))
            {
                curvesAndElements.Add(curve, element);
                return;
            }

            // When the curve is already mapped, the element whose original solid reaches higher
            // keeps it. Each solid's bounding-box Max is transformed by the box's Transform and
            // its Z compared. Example: a stored top Z of 3.0 and a new top Z of 3.5 replace the
            // entry; equal tops keep the stored element.
            var moduleCompentMgr = RevitModelManager.ActiveRevitModel.ModelComponentManager;
            var elementTmp = curvesAndElements[curve];
            var instance1 = moduleCompentMgr.GetModelInstance(elementTmp);
            var instance2 = moduleCompentMgr.GetModelInstance(element);

            var solid1 = GeometryManager.GetGeometry(instance1).GetOriginalSolid();
            var solid2 = GeometryManager.GetGeometry(instance2).GetOriginalSolid();

            var maxPoint1 = solid1.GetBoundingBox().Transform.OfPoint(solid1.GetBoundingBox().Max).Z;
            var maxPoint2 = solid2.GetBoundingBox().Transform.OfPoint(solid2.GetBoundingBox().Max).Z;

            if (BMath.IsGreater(maxPoint2, maxPoint1))
            {
                curvesAndElements[curve] = element;
            }
        }
        /// <summary>
        /// 获取组中的曲线
        /// </summary>
        /// <returns></returns>
        private IEnumerable<ICurve> GetModelCurveFromGroup()
        {
            var curves = new List<ICurve>();

            // Returns null rather than an empty list when the instance's element is not a group;
            // callers substitute an empty list.
            var curElement = ComponentManager.GetRevitElement(CurrentModelInstance);
            if (curElement == null || !(curElement is IGroup))
            {
                return null;
            }
            var revitGroup = curElement as IGroup;
            foreach (var id in revitGroup.GetMemberIds())
            {
                var element = revitGroup.Document.GetElement(id);
                if (element == null)
                {
                    continue;
                }
                // Only group members that are detail curves with a location curve contribute, and
                // a Clone of each location curve is collected.
                var detail = element as IDetailCurve;
                if (detail == null)
                {
                    continue;
                }
                var lc = element.Location as ILocationCurve;
                if (lc != null)
                {
                    curves.Add(lc.Curve.Clone());
                }

            }
            return curves;
        }

        #endregion - Private.

        #region - Public
        /// <summary>
        /// 根据传入的厚度和是否双面判断扣洞等
        /// </summary>
        /// <returns></returns>
        public ISolid GetSideJudgSolid(double thickness, bool isBothSide = false)
        {
            // Results are cached per exact thickness value and side flag, so a repeated call
            // returns the same solid object.
            if (_sideJudgeSolid.ContainsKey(thickness) && _sideJudgeSolid[thickness].ContainsKey(isBothSide))
            {
                return _sideJudgeSolid[thickness][isBothSide];
            }
            var boolMgr = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
            ISolid rv = null;
            // Parts without an OriginalSideFace are skipped. The first usable part's solid becomes
            // the result, and later ones are unioned into it in place.
            foreach (var analysePart in ZhuangShiAnalysisParts)
            {
                if (analysePart.OriginalSideFace == null)
                {
                    continue;
                }
                var solid = analysePart.GetSideJudgSolid(thickness, isBothSide);
                if (rv == null)
                {
                    rv = solid;
                }
                else
                {
                    boolMgr.ExecuteBooleanOperationModifyingOriginalSolid(rv, solid, BooleanOperationsType.Union);
                }
            }

            // With no usable part, an empty solid is cached and returned, so callers never receive
            // null.
            if (rv == null)
            {
                rv = SolidOperationUtils.NewEmptySolid();
            }

            if (!_sideJudgeSolid.ContainsKey(thickness))
            {
                _sideJudgeSolid[thickness] = new Dictionary<bool, ISolid>();
            }
            _sideJudgeSolid[thickness][isBothSide] = rv;
            return rv;
        }

        /// <summary>
        /// 根据扣减实例找到扣减面
        /// </summary>
        /// <returns></returns>
        public IList<ZhuangShiAnalysisPart> GetAnalysisPartByDeductionInstance(ModelInstance deductionInstance)
        {
            IList<ZhuangShiAnalysisPart> rv = new List<ZhuangShiAnalysisPart>();

            // A null instance or EmptyInstance yields an empty list without building the lookup.
            if (deductionInstance == null || deductionInstance == ModelInstance.EmptyInstance)
            {
                return rv;
            }

            // The per-part deduction map is built on first use. While it stays empty, for example
            // with no parts, it is rebuilt on each call.
            if (AnalysisPartWithDeductionInstances.Count == 0)
            {
                InitializeAnalysisPartByDeductionInstance();
            }

            // A part matches when the deduction instance appears in that part's list for the
            // instance's own component type.
            foreach (var analysisPart in AnalysisPartWithDeductionInstances)
            {
                if (analysisPart.DeductionInstances.ContainsKey(deductionInstance.ComponentDef.TypeId)
                    && analysisPart.DeductionInstances[deductionInstance.ComponentDef.TypeId].Contains(deductionInstance))
                {
                    rv.Add(analysisPart.ZhuangShiAnalysisPart);
                }
            }
            return rv;
        }

        /// <summary>
        /// For each part, the components intersecting its OriginalSolid within the given tolerance
        /// are grouped into lists keyed by component type. One entry is added per part.
        /// </summary>
        private void InitializeAnalysisPartByDeductionInstance()
        {
            foreach (var zhuangshiPart in ZhuangShiAnalysisParts)
            {
                var analysisPartWithDeducteInstance = new AnalysisPartWithDeductionInstance(zhuangshiPart);

                foreach (var intersect in RevitModelManager.ActiveRevitModel.IntersectComponentManager.GetIntersectComponents(zhuangshiPart.OriginalSolid, 0.00328083989501312))
                {
                    if (!analysisPartWithDeducteInstance.DeductionInstances.ContainsKey(intersect.ComponentDef.TypeId))
                    {
                        analysisPartWithDeducteInstance.DeductionInstances[intersect.ComponentDef.TypeId] = new List<ModelInstance>();
                    }
                    analysisPartWithDeducteInstance.DeductionInstances[intersect.ComponentDef.TypeId].Add(intersect);
                }

                AnalysisPartWithDeductionInstances.Add(analysisPartWithDeducteInstance);
            }
        }
        #endregion - Public

        #region - Properties
        /// <summary>
        /// 分析实体部件
        /// </summary>
        public IList<ZhuangShiAnalysisPart> ZhuangShiAnalysisParts { get; private set; }

        /// <summary>
        /// Filled lazily by InitializeAnalysisPartByDeductionInstance; unlike the other lists, it
        /// has a public setter.
        /// </summary>
        public IList<AnalysisPartWithDeductionInstance> AnalysisPartWithDeductionInstances { get; set; }

        /// <summary>
        /// 边立面
        /// </summary>
        public IList<IFace> SideFaces { get; private set; }

        /// <summary>
        /// 构件管理器
        /// </summary>
        public IModelComponentManager ComponentManager
        {
            get
            {
                // Fetched from the active Revit model on every access, so it follows whichever
                // model is active.
                return RevitModelManager.ActiveRevitModel.ModelComponentManager;
            }
        }

        /// <summary>
        /// Cache used by GetSideJudgSolid, mapping thickness, then the both-sides flag, to the
        /// unioned solid.
        /// </summary>
        private readonly IDictionary<double, IDictionary<bool, ISolid>> _sideJudgeSolid;
        #endregion - Properties

    }
}
