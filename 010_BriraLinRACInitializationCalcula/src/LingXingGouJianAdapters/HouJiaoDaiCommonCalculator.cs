/*
 * Derives area and volume figures from the model instance stored under XZH_HOUJIAO_DAI_GUID in a
 * line component geometry. The public-facing steps rebuild a solid from that instance's faces and
 * find the TYPE_CLASS_MODEL instances intersecting it, including matching children. They then
 * pick, from those instances' face lists, the first list whose filter result holds exactly two
 * faces. Bottom and section area use the parallel-normal filter with a document-limited search.
 * Side area and volume use the unparallel-normal filter with an unlimited search. Areas are
 * summed, converted to option.Units and rounded to six decimals; the volume comes from a solid
 * rebuilt from the chosen pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.LingXingGouJianAdapters
{
    public partial class HouJiaoDaiCommonCalculator : BaseCalculator
    {


        /// <summary>
        /// 后浇带截面的一个面的面积
        /// </summary>
        /// <param name="baseGeometry"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        protected double GetSectionFacesArea(IBaseGeometry baseGeometry, CalculatorOptions option)
        {
            // A non-null geometry of another type makes this cast throw InvalidCastException; only
            // a null baseGeometry reaches the zero return below.
            var lineComponentGeometry = (ILineComponentGeometry)baseGeometry;

            if (lineComponentGeometry == null) return 0.0;
            var xzh_houjiao_dai = lineComponentGeometry.GetValue<ModelInstance>(DatumConst.XZH_HOUJIAO_DAI_GUID);
            // With no instance under the key, faces is null, GetSolid returns null, and the search
            // runs with a null solid.
            var faces = xzh_houjiao_dai?.GetSolid().Faces;
            var modelInstances = GetBottomModelInstances(faces, option.DocumentGuid);
            var fzts = modelInstances.Select(instance => instance.GetSolid().Faces).ToList();
            var facePair = GetFacesGreaterThanZeroOnlyTwoWithParallelNormals(fzts);
            double area = 0.00;
            // Any result other than exactly two faces leaves the area at zero, so a missing pair
            // reads as 0 instead of raising an error.
            if (facePair.Count == 2)
            {
                area= facePair.Sum(i => CalculationHelper.CalcFaceProperty(i, CalculateFaceItemType.Area));
            }
            // The raw area is converted with option.Units first and rounded to six decimals
            // afterwards; two faces of 0.6 each sum to 1.2 before conversion.
            return Math.Round(UnitConvertHelper.ConvertArea(area, option.Units, 2), 6);
        }

        /// <summary>
        /// 获取底面图形
        /// </summary>
        /// <param name="faces"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        private IList<ModelInstance> GetBottomModelInstances(IList<IFace> faces, Guid guid)
        {
            // Intersecting instances are limited to the given document; both top-level hits and
            // their InstanceObjects are kept when their Definition.Type equals TYPE_CLASS_MODEL.
            IList<ModelInstance> fzts = new List<ModelInstance>();
            var solid = GetSolid(faces);
            var items = CalculationHelper.GetIntersectionReferenceModelInstances(solid, guid);
            foreach (var modelInstance in items)
            {
                if (modelInstance.Definition.Type == TYPE_CLASS_MODEL)
                {
                    fzts.Add(modelInstance);
                }
                if (modelInstance.InstanceObjects != null && modelInstance.InstanceObjects.Count > 0)
                {
                    foreach (var instanceObject in modelInstance.InstanceObjects)
                    {
                        if (instanceObject.Definition.Type == TYPE_CLASS_MODEL)
                        {
                            // A child is added only when no collected instance shares its Id, so a
                            // child seen twice is kept once; top-level hits are added without this
                            // check.
                            if (fzts.All(instance => instance.Id != instanceObject.Id))
                                fzts.Add(instanceObject);
                        }
                    }
                }
            }
            return fzts;
        }

        private IList<ModelInstance> GetModelInstances(IList<IFace> faces)
        {
            // Same collection as GetBottomModelInstances, but the intersection search takes no
            // document guid and children are added without an Id check.
            IList<ModelInstance> fzts = new List<ModelInstance>();
            var solid = GetSolid(faces);

            var modelInstance = CalculationHelper.GetIntersectionReferenceModelInstances(solid);
            foreach (var item in modelInstance)
            {
                if (item.Definition.Type == TYPE_CLASS_MODEL)
                {
                    fzts.Add(item);
                }
                if (item.InstanceObjects != null && item.InstanceObjects.Count > 0)
                {
                    foreach (var instanceObject in item.InstanceObjects)
                    {
                        if (instanceObject.Definition.Type == TYPE_CLASS_MODEL)
                        {
                            fzts.Add(instanceObject);
                        }
                    }
                }
            }
            return fzts;
        }

        private ISolid GetSolid(IList<IFace> faces)
        {
            // LoopMatcher is keyed on the first control point that the counterpart face returns
            // for each index.
            var cs = new LoopMatcher<IFace>((pair, index) =>
            {
                var points = pair.Counterpart.GetCtrlPoints(index);
                return points[0];
            });
            // Null or empty input yields a null solid instead of an attempted match.
            if (faces == null || faces.Count <= 0) return null;
            var matches = cs.Match(new List<IFace>(faces), faces.Count);

        var faceSets = new List<List<IFace>>();

            // Each match becomes one face set of its pairs' FaceTo faces, in pair order; the Revit
            // client then builds a single solid from all sets.
            foreach (var match in matches)
            {
                var faceSet = new List<IFace>();
                foreach (var pair in match.Pairs)
                {
                    faceSet.Add(pair.FaceTo);
                }
                faceSets.Add(faceSet);
            }

            return ApplicationDelegate.Instance.RvtClient.CreateSolidFromFaceSets(faceSets);
        }

        /// <summary>
        /// 底面面积
        /// </summary>
        /// <param name="baseGeometry"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        protected double GetBottomFacesArea(IBaseGeometry baseGeometry, CalculatorOptions option)
        {
            // Unlike GetSectionFacesArea, a null geometry or a missing XZH_HOUJIAO_DAI_GUID
            // instance throws ApplicationException instead of giving zero.
            var lineComponentGeometry = (ILineComponentGeometry)baseGeometry;
            if (lineComponentGeometry == null) throw new ApplicationException();
            var xzh_houjiao_dai = lineComponentGeometry.GetValue<ModelInstance>(DatumConst.XZH_HOUJIAO_DAI_GUID);
            if (xzh_houjiao_dai == null) throw new ApplicationException();
            var faces = xzh_houjiao_dai.GetSolid().Faces;
            // From here the steps match GetSectionFacesArea, so both give the same area for the
            // same geometry when the instance exists.
            var modelInstances = GetBottomModelInstances(faces, option.DocumentGuid);
            var fzts = modelInstances.Select(instance => instance.GetSolid().Faces).ToList();
            var facePair = GetFacesGreaterThanZeroOnlyTwoWithParallelNormals(fzts);
            double area = 0.00;
            if (facePair.Count == 2)
            {
                area = facePair.Sum(i => CalculationHelper.CalcFaceProperty(i, CalculateFaceItemType.Area));
            }
            return Math.Round(UnitConvertHelper.ConvertArea(area, option.Units, 2), 6);
        }

        /// <summary>
        /// 获取侧表面面积
        /// </summary>
        /// <param name="baseGeometry"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        protected double GetSideFacesArea(IBaseGeometry baseGeometry, CalculatorOptions option)
        {

            var lineComponentGeometry = (ILineComponentGeometry)baseGeometry;
            if (lineComponentGeometry == null) throw new ApplicationException();
            var xzh_houjiao_dai = lineComponentGeometry.GetValue<ModelInstance>(DatumConst.XZH_HOUJIAO_DAI_GUID);
            if (xzh_houjiao_dai == null) throw new ApplicationException();
            var faces = xzh_houjiao_dai.GetSolid().Faces;
            // Side area searches without the document filter and keeps the pair with unparallel
            // normals, where bottom area keeps the parallel pair.
            var modelInstances = GetModelInstances(faces);
            var fzts = modelInstances.Select(instance => instance.GetSolid().Faces).ToList();
            var facePair = GetFacesGreaterThanZeroOnlyTwoWithUnParallelNormals(fzts);
            double area = 0.00;
            if (facePair.Count == 2)
            {
                area = facePair.Sum(i => CalculationHelper.CalcFaceProperty(i, CalculateFaceItemType.Area));
            }
            // As with the other areas, no pair means 0 after conversion and rounding.
            return Math.Round(UnitConvertHelper.ConvertArea(area, option.Units, 2), 6);
        }

        /// <summary>
        /// 获取有两个法向量同一平行的面集
        /// </summary>
        /// <param name="faces"></param>
        /// <returns></returns>
        private List<IFace> GetFacesGreaterThanZeroOnlyTwoWithParallelNormals(List<IList<IFace>> faces)
        {
            // Lists are scanned in order, and the flag stops the search after the first list whose
            // filter returns exactly two faces. For lists A (three results), B (two) and C (two),
            // B's pair is returned. With no match, the empty list leads callers to report zero.
            var isParallels = false;
            List<IFace> faceSets = new List<IFace>();
            foreach (var faceSet in faces)
            {
                if (false == isParallels)
                {
                   // Copying turns the IList from GetSolid().Faces into the List<IFace> that the
                   // single-list overload takes.
                   var  t = GetFacesGreaterThanZeroOnlyTwoWithParallelNormals(new List<IFace>(faceSet));
                    if (t.Count == 2)
                    {
                        faceSets = t;
                        isParallels = true;
                    }

                }
            }
            return faceSets;
        }

        /// <summary>
        /// 获取有两个法向量不共面的面集
        /// </summary>
        /// <param name="faces"></param>
        /// <returns></returns>
        private List<IFace> GetFacesGreaterThanZeroOnlyTwoWithUnParallelNormals(List<IList<IFace>> faces)
        {
            // Same first-match scan as the parallel variant, using the unparallel single-list
            // filter instead.
            var isParallels = false;
            List<IFace> faceSets = new List<IFace>();
            foreach (var faceSet in faces)
            {
                if (false == isParallels)
                {
                    var t = GetFacesGreaterThanZeroOnlyTwoWithUnParallelNormals(new List<IFace>(faceSet));
                    if (t.Count == 2)
                    {
                        faceSets = t;
                        isParallels = true;
                    }

                }
            }
            return faceSets;
        }

        /// <summary>
        /// 获取线状构件体
        /// </summary>
        /// <param name="lineComponentGeometry"></param>
        /// <returns></returns>
        private List<IFace> GetLineComponentFaces(ILineComponentGeometry lineComponentGeometry)
        {
            // A null geometry or a null instance gives an empty list instead of an exception;
            // otherwise the faces are copied into a new list.
            if (lineComponentGeometry == null)
            {
                return new List<IFace>();
            }
            var xzhHoujiaoDai = lineComponentGeometry.GetValue<ModelInstance>(DatumConst.XZH_HOUJIAO_DAI_GUID);
            return xzhHoujiaoDai == null ? new List<IFace>() : new List<IFace>(xzhHoujiaoDai.GetSolid().Faces);
        }

        /// <summary>
        /// 求体积
        /// </summary>
        /// <param name="baseGeometry"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        protected double GetVolume(IBaseGeometry baseGeometry, CalculatorOptions option)
        {
            var lineComponentGeometry = (ILineComponentGeometry)baseGeometry;
            if (lineComponentGeometry == null) throw new ApplicationException();
            var xzh_houjiao_dai = lineComponentGeometry.GetValue<ModelInstance>(DatumConst.XZH_HOUJIAO_DAI_GUID);
            if (xzh_houjiao_dai == null) throw new ApplicationException();
            var faces = xzh_houjiao_dai.GetSolid().Faces;
            // Volume uses the same unfiltered instance search and unparallel pair as
            // GetSideFacesArea.
            var modelInstances = GetModelInstances(faces);
            var fzts = modelInstances.Select(instance => instance.GetSolid().Faces).ToList();
            var facePair = GetFacesGreaterThanZeroOnlyTwoWithUnParallelNormals(fzts);
            // The two chosen faces are rebuilt into a solid by GetSolid and its volume is
            // converted to option.Units. No rounding happens here, and a missing pair gives 0.0.
            if (facePair.Count == 2)
            {
                var solid = GetSolid(facePair);

                return UnitConvertHelper.ConvertVolume(
                    CalculationHelper.CalcSolidProperty(solid, CalculateSolidItemType.Volume), option.Units);
            }
            return 0.0;
        }
    }
}
