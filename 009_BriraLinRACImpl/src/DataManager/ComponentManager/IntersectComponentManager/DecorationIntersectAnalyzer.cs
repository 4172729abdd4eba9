/*
 * Finds the model instances that meet a decoration component. Face and line decorations stored as
 * groups are analysed from the curves of the group's detail-curve members. Face decorations use
 * one box around all the curves, while line decorations use one box per curve and merge the hits.
 * Each box rises from the first curve point's Z by a height derived from the component's layer, or
 * from the project's standard height as a fallback. Any other element uses a padded box around its
 * own geometry, and the group and all its members are excluded from every curve query.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    /// <summary>
    /// 墙面分析器
    /// </summary>
    internal class DecorationIntersectAnalyzer : BaseIntersectAnalyzer
    {
        public DecorationIntersectAnalyzer(IRevitModel revitModel)
            : base(revitModel)
        {
            List<IElementFilter> elementFilters = new List<IElementFilter>();
            elementFilters.Add(CommonUtils.GetTransElementFilter());
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.Walls));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.Floors));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.FloorsModel));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.TempWalls));
            TransElementFilter = CreationApplication.NewOrFilter(elementFilters);
        }

        internal IList<ModelInstance> GetIntersectComponents(ModelInstance instance)
        {
            List<ModelInstance> list = new List<ModelInstance>();

            IElement element = RevitModel.ModelComponentManager.GetRevitElement(instance);
            if (element == null)
            {
                return list;
            }
            try
            {
                IGroup group = element as IGroup;
                if (group != null)
                {
                    // Only a group whose component type is one of these eight takes the curve
                    // route. Other groups and non-group elements fall through to
                    // AnalysisCommonComponent.
                    switch (instance.ComponentDef.TypeId)
                    {
                        case ComponentType.ZhuangShi_MianZhuangShi:
                        case ComponentType.ZhuangShi_MianZhuangShi_WuTai:
                        case ComponentType.ZhuangShi_MianZhuangShi_DuanMu:
                        case ComponentType.ZhuangShi_MianZhuangShi_GeLi:
                            Layer layer1 = RevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
                            // The height is the layer height less one, so 3000 gives 2999. A layer
                            // height of 1 or below falls back to the project's StandardHeight. The
                            // value passes through FeetUtils.MmTo before it becomes the outline's
                            // vertical extent. A missing layer or a non-numeric standard height
                            // throws, and the catch below logs it and returns an empty list.
                            double hei1 = FeetUtils.MmTo((layer1.Height - 1 > 0 ? layer1.Height - 1 : WallStandardHeight()), 10);
                            // This returns null, not an empty list, when the group has no detail
                            // curve with geometry, so GetIntersectComponents can return null in
                            // that case.
                            return AnalysisFaceZhuangShiComponent(group, hei1);
                        case ComponentType.ZhuangShi_XianYeZhuangShi_XianXing:
                        case ComponentType.ZhuangShi_XianYeZhuangShi_XianLu:
                        case ComponentType.ZhuangShi_XianYeZhuangShi_GouChi:
                        case ComponentType.ZhuangShi_XianYeZhuangShi_GuiDao:
                            Layer layer2 = RevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
                            double hei2 = FeetUtils.MmTo((layer2.Height - 1 > 0 ? layer2.Height - 1 : WallStandardHeight()), 10);
                            return AnalysisLineZhuangShiComponent(group, hei2);
                    }
                }
                list.AddRange(AnalysisCommonComponent(element));
            }
            catch (System.Exception ex)
            {
                FrameworkSetting.Logger.Error("分析装饰构件错误", ex);
            }
            return list;
        }

        private IList<ModelInstance> AnalysisFaceZhuangShiComponent(IGroup group, double extrusionDistance)
        {
            // The list starts with the group id, and GetDecorationCurves adds every member id to
            // this same list. It must therefore run before GetIntersectElements for the members to
            // be excluded.
            List<IElementId> idsToExclude = new List<IElementId> { group.Id };
            IList<ICurve> curves = GetDecorationCurves(group, idsToExclude);
            IOutLine outline = GetCurveListOutLine(curves, extrusionDistance);
            if (outline == null)
            {
                return null;
            }
            IList<IElement> eles = GetIntersectElements(outline, idsToExclude);
            return GetModelInstances(eles);           
        }

        private IList<ModelInstance> AnalysisLineZhuangShiComponent(IGroup group, double extrusionDistance)
        {
            List<IElementId> idsToExclude = new List<IElementId> { group.Id };
            IList<ICurve> curves = GetDecorationCurves(group, idsToExclude);
            List<IElement> elements = new List<IElement>();
            // Each curve gets its own outline, so the searched region follows the line instead of
            // one box over all curves. A curve whose outline is null is skipped.
            foreach (ICurve curve in curves)
            {
                IOutLine outline = GetCurveOutLine(curve, extrusionDistance);
                if (outline == null)
                {
                    continue;
                }
                IList<IElement> eles = GetIntersectElements(outline, idsToExclude);
                foreach (IElement ele in eles)
                {
                    // List.Contains removes hits shared by several curves, using the elements'
                    // Equals.
                    if (!elements.Contains(ele))
                    {
                        elements.Add(ele);
                    }
                }
            }             
            return GetModelInstances(elements);
        }

        private IOutLine GetCurveListOutLine(IList<ICurve> curves, double heigh)
        {
            IList<XYZ> ptList = new List<XYZ>();
            foreach (ICurve curve in curves)
            {
                // The tessellated points of all curves are gathered, so their extremes bound the
                // whole decoration.
                ptList = ptList.Concat(curve.Tessellate()).ToList();
            }
            // Distinct keeps first occurrences in order, so the first point, which sets the base
            // Z, is unchanged.
            ptList = ptList.Distinct(new PointDistinct()).ToList<XYZ>();
            return GetPointListOutLine(ptList, heigh, offset: BaseIntersectAnalyzer.MillimeterToFt(1));
        }

        private IOutLine GetCurveOutLine(ICurve curve, double heigh)
        {
            IList<XYZ> ptList = curve.Tessellate();
            return GetPointListOutLine(ptList, heigh, offset: BaseIntersectAnalyzer.MillimeterToFt(1));
        }

        private IOutLine GetPointListOutLine(IList<XYZ> ptList, double heigh, bool isNeedVerticalZoom = false, double offset = 0.00328083989501312)
        {
            // An empty point list gives a null outline, which callers treat as nothing to query.
            XYZ minPt = ptList.FirstOrDefault();
            if (minPt == null)
            {
                return null;
            }
            // The base Z comes from the first point only, not the lowest one. For example, points
            // (0,0,5) and (10,2,5) with heigh 9 and offset 0.1 give min (-0.1,-0.1,5) and max
            // (10.1,2.1,14).
            double minZ = minPt.Z;
            double maxZ = minZ + heigh;
            double maxX = ptList.Max(p => p.X);
            double maxY = ptList.Max(p => p.Y);
            double minX = ptList.Min(p => p.X);
            double minY = ptList.Min(p => p.Y);

            XYZ minP, maxP;
            // With isNeedVerticalZoom false, the default, the offset widens X and Y only. When it
            // is true, Z is padded at both ends as well.
            if (isNeedVerticalZoom)
            {
                minP = new XYZ(minX - offset, minY - offset, minZ - offset);
                maxP = new XYZ(maxX + offset, maxY + offset, maxZ + offset);
            }
            else
            {
                minP = new XYZ(minX - offset, minY - offset, minZ);
                maxP = new XYZ(maxX + offset, maxY + offset, maxZ);
            }
            return CreationApplication.NewOutLine(minP, maxP);
        }

        private IList<ICurve> GetDecorationCurves(IGroup group, IList<IElementId> idsToExclude)
        {
            List<ICurve> curves = new List<ICurve>();
            foreach (IElementId elementId in group.GetMemberIds())
            {
                idsToExclude.Add(elementId);
                // Members that are not detail curves, or that lack a geometry curve, are still
                // excluded but contribute no curve.
                IDetailCurve detailCurve = group.Document.GetElement(elementId) as IDetailCurve;
                if ((detailCurve == null) || (detailCurve.GeometryCurve == null))
                {
                    continue;
                }
                curves.Add(detailCurve.GeometryCurve.Clone());
            }
            return curves;
        }

        /// <summary>
        /// Unlike CommonIntersectAnalyzer, these hits are not filtered for decorations or for the
        /// source instance beyond excluding the element's own id.
        /// </summary>
        private IList<ModelInstance> AnalysisCommonComponent(IElement element)
        {
            List<ModelInstance> list = new List<ModelInstance>();
            IGeometryElement geo = element.get_Geometry();
            if (geo == null)
            {
                return list;
            }

            IBoundingBoxXYZ bound = geo.GetBoundingBox();
            if (bound == null)
            {
                return list;
            }

            double offect = MillimeterToFt(1);
            IOutLine oline = BoundingBoxToOutLine(bound, offect);
            if (oline == null)
            {
                return list;
            }
            IList<IElement> elements = GetIntersectElements(oline, new List<IElementId> { element.Id });
            list.AddRange(GetModelInstances(elements));

            return list;
        }
        /// <summary>
        /// 项目标定墙体高度
        /// </summary>
        /// <returns></returns>
        private double WallStandardHeight()
        {
            string height = RevitModel.ProjInfoMgr.GetProjectInfoText("StandardHeight");
            return Convert.ToDouble(height);
        }
    }
}
