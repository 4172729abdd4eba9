/*
 * Reads the stairs element behind a model instance and derives its faces, dimensions and solids
 * for stair-run geometry analysis. AnalysisGeometryItself is the single entry point. It checks
 * that the first sub-component is in the stairs category, then calls the setters in a fixed
 * sequence in which later steps read properties that earlier steps wrote. Faces are taken from the
 * element's solids by plan reference type (top, cut, bottom) and then narrowed by Z height or by
 * width tests against the first landing's cross length. Sizes come from the stairs, run and
 * landing objects scaled by MeasureUtils.MM_UNIT, and a run-dimension record in the shared spatial
 * package, when one exists for this instance id, overrides several of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.LouTiGeometries;
using EBuiltInCategory = BriraLin.RvtWrapper.Core.DB.BuiltInCategory;
using EStairsRuntType = BriraLin.RvtWrapper.Core.DB.Architecture.StairsRunStyle;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// Holds the analysed stair run. Every property has a private setter and is filled only by
    /// AnalysisGeometryItself and the setters it calls.
    /// </summary>
    public class TiDuanGeometry : BaseGeometry, ITiDuanGeometry
    {
        #region 属性接口

        /// <summary>
        /// Read first from the first run's actual width, then replaced by the spatial package's
        /// value when a record exists.
        /// </summary>
        public double RunWidth { get; private set; }/*楼板宽度信息[mm]*/
        /// <summary>
        /// Assigned only from the spatial package record, so it stays 0 when there is none.
        /// </summary>
        public int TreadsNumber { get; private set; }/*踏步面数*/
        public int RiserNumber { get; private set; }/*踢(立)脚面数*/
        public double Height { get; private set; }/*楼梯高度[mm]*/
        public ISolid BottomProjectSolid { get; private set; }/*底层投影Solid*/
        public ISolid StairShaftAreaSolid { get; private set; }/*楼梯井部分Solid*/
        public List<IFace> TopFaces { get; private set; }/*主楼梯踏步面集合*/
        public List<IFace> SideFaces { get; private set; }/*分割面图元集合[踢面，竖板面]*/
        public List<IFace> BottomFaces { get; private set; }/*底面集合*/
        public List<IFace> FrontFaces { get; private set; }/*前面集合*/
        public XYZ CenterLineVector { get; private set; }/*楼梯中线方向向量*/
        public double LandingThickness { get; private set; }/*楼梯平板厚度*/
        /// <summary>
        /// With exactly two landings this is (Height - LandingThickness) divided by half the
        /// risers. Otherwise it is the first run's tread depth.
        /// </summary>
        public double ThreadHeight { get; private set; }/*一踏步高度*/
        public double ThreadWidth { get; private set; }/*一踏步宽度*/
        /// <summary>
        /// The minimum width of the lowest side face, scaled by MM_UNIT.
        /// </summary>
        public double StandardLength { get; private set; }/*构件标准长度*/
        public double CrossLength { get; private set; }/*构件宽度*/
        #endregion

        #region 功能函数

        public override void AnalysisGeometryItself()
        {
            var document = this._RevitRep.Document;
            // Only the first sub-component is analysed, and the later stair, landing and run
            // lookups by id all use this same first id.
            var geoEle = document.GetElement(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            // A missing element or a non-stairs category leaves every property at its default.
            if (geoEle == null || geoEle.Category == null || geoEle.Category.BuiltInCategory != EBuiltInCategory.OST_Stairs)
            {
                return;
            }

            // The order matters. Top faces gate SetStairsFaces, and SideFaces feed StandardLength.
            // RunWidth and StandardLength feed ThreadWidth, while Height and LandingThickness feed
            // ThreadHeight. ThreadHeight and RiserNumber feed the front faces, so they are set before
            // SetStairsFaces as well.
            this.SetStairsTopFaces(geoEle);
            this.SetStairsLenghtAndWidth(geoEle);
            this.SetStairsHeight(geoEle);
            this.SetStairsLandingThickness(geoEle);
            this.SetStairsThreadHeight(geoEle);
            // If the spatial package holds a record, its RunWidth replaces the value just read
            // from the first run, and SetStairsWholeVolumn later divides that replaced value into
            // ThreadWidth.
            this.SetStairsRunDimensions();
            this.SetStairsFaces(geoEle);
            // Runs after SetStairsFaces because StandardLength reads the sorted SideFaces.
            this.SetStairsWholeVolumn(geoEle);
            this.SetStairsBottomProjectionSolid();
            // Needs BottomProjectSolid, so it must follow the projection step.
            this.SetStairsHoleSolid();
            // The second call lets the package's RunWidth, ThreadWidth and CrossLength win over
            // the values SetStairsWholeVolumn just computed. Without a record, the computed values
            // stand.
            this.SetStairsRunDimensions();
        }

        private void SetStairsTopFaces(IElement elem)
        {
            this.TopFaces = new List<IFace>();
            var geoet = elem.get_Geometry(this._Options);
            foreach (IGeometryObject geoObj in geoet)
            {
                if (geoObj is ISolid)
                {
                    // Only solids at the top level of the geometry are read here. Geometry
                    // instances are not expanded, unlike the bottom and front collection.
                    var items = geoObj.GetFaceByType(EPlanReferenceType.Top);
                    items.ForEach(delegate(IFace item) { TopFaces.Add(item); });
                }
            }
        }

        private void SetStairsLenghtAndWidth(IElement c)
        {
            this.RunWidth = this.SetStairsLenght(c);
        }

        private double SetStairsLenght(IElement elem)
        {
            var stair = elem as IStairs;

            // The first run's ActualRunWidth, scaled by MM_UNIT into millimetres.
            return stair.FirstRun().ActualRunWidth * MeasureUtils.MM_UNIT;
        }

        private void SetStairsHeight(IElement elem)
        {
            var stair = elem as IStairs;
            if (stair == null)
            {
                // A non-stairs element leaves Height unchanged, which is 0 on a first analysis.
                return;
            }
            this.Height = stair.Height * MeasureUtils.MM_UNIT;
        }

        private void SetStairsLandingThickness(IElement c)
        {
            this.LandingThickness = this.SetStairsLandingThickness();
        }

        private double SetStairsLandingThickness()
        {

            var document = this._RevitRep.Document;
            var stair = document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            if (stair == null)
            {
                return 0;
            }
            var landingIds = stair.GetLandingIds();
            if (landingIds != null && landingIds.Count > 0)
            {
                // Picks the landing pair whose key equals the first landing id. That landing's
                // Width is used as the thickness.
                var item = document.AllStairsLangding.Where(key => key.Key == landingIds.FirstOrDefault()).FirstOrDefault().Value;
                return item.Width * MeasureUtils.MM_UNIT;
            }
            else
            {
                // With no landings a fixed 100 is returned, in the same unit as the scaled branch.
                return 100;
            }
        }

        private void SetStairsFaces(IElement c)
        {
            // Without top faces, SideFaces, BottomFaces and FrontFaces are never assigned and stay
            // null. The later steps check for that.
            if (this.TopFaces == null || this.TopFaces.Count == 0)
            {
                return;
            }
            this.SetStairsSideFaces(c);
            this.SetStairsDownFaces(c);
            this.SetStairsFrontFaces(c);
        }

        private void SetStairsSideFaces(IElement c)
        {
            this.SideFaces = new List<IFace>();
            var geoet = c.get_Geometry(this._Options);

            foreach (IGeometryObject geoObj in geoet)
            {
                if (geoObj is ISolid)
                {
                    var items = geoObj.GetFaceByType(EPlanReferenceType.Cut);
                    items.ForEach(delegate(IFace item) { SideFaces.Add(item); });
                }
            }

            // Sorting ascending by the Z of vertex 2 puts the lowest cut face first.
            // SetStairsStandardLength reads that first face.
            this.SideFaces = SideFaces.OrderBy(f => f.GetVertexAtPoint(2).Z).ToList();
        }

        private void SetStairsDownFaces(IElement c)
        {
            this.BottomFaces = new List<IFace>();
            var geoet = this._RevitRep.Document.GetElement(c.Id).get_Geometry(this._Options);
            List<IGeometryObject> curves = new List<IGeometryObject>();
            curves.AddRange(geoet);

            // The loop re-reads curves.Count on each pass, so symbol geometry appended during the
            // loop is visited as well. Nested instances are expanded to any depth.
            for (int tempI = 0; tempI < curves.Count; tempI++)
            {
                IGeometryObject geo = curves[tempI];
                if (!(geo is IGeometryInstance))
                {
                    continue;
                }
                curves.AddRange((geo as IGeometryInstance).GetSymbolGeometry());
            }
            curves = curves.Where<IGeometryObject>(x => x is ISolid).ToList<IGeometryObject>();
            foreach (IGeometryObject geoObj in curves)
            {
                if (geoObj is ISolid)
                {
                    var items = geoObj.GetFaceByType(EPlanReferenceType.Bottom);
                    items.ForEach(delegate(IFace item) { BottomFaces.Add(item); });
                }
            }
            // Replaces the raw bottom faces with the subset that matches the landing width.
            this.BottomFaces = this.SetStairsDownFaces(this.BottomFaces).ToList();
        }

        private IList<IFace> SetStairsDownFaces(IList<IFace> c)
        {
            var stair = this._RevitRep.Document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            if (stair == null)
            {
                // No stair, or no landings, gives an empty list, so no bottom projection solid is
                // built.
                return new List<IFace>();
            }
            var landingIds = stair.GetLandingIds();
            if (landingIds == null || landingIds.Count <= 0)
            {
                return new List<IFace>();
            }
            var documents = this._RevitRep.Document;
            var item = documents.AllStairsLangding.Where(key => key.Key == landingIds.FirstOrDefault()).FirstOrDefault().Value;
            var maxWdith = c.Max(t => t.GetFaceMinWidth());
            var minWidth = 0.0;
            // minWidth ends as the largest minimum width that differs from the maximum, which is
            // the second-largest distinct value. It is 0 when every face shares one width.
            c.ToList().ForEach(delegate(IFace k)
            {
                var b = k.GetFaceMinWidth();
                if (b != maxWdith && minWidth < b)
                {
                    minWidth = b;
                }
            });
            var theBottomLayerList = stair.GetRunIds().Select(runId => this._RevitRep.Document.GetStairsRunById(runId)).
                  Where(run => run.GetStairsRuntType() == EStairsRuntType.Straight || run.GetStairsRuntType() == EStairsRuntType.Winder).ToList();
            var maxWrapWidth = item.CrossLength * MeasureUtils.MM_UNIT;
            var value = 1;
            // Exactly two straight or winder runs halve the landing cross length, and they also
            // halve the offset term in the last filter.
            if (theBottomLayerList.Count == 2)
            {
                value = 2;
                maxWrapWidth /= value;
            }

            // With a cross length of 2400 and two runs, maxWrapWidth is 1200. For face widths
            // {3000, 1200, 1000}, minWidth is 1200. Only 1200 lies within 1198..1202, and 1200 -
            // 1200 + 0/2 = 0 is within 2, so it is kept.
            return c.Where(t => t.GetFaceMinWidth() <= maxWrapWidth + 2 &&
                 t.GetFaceMinWidth() >= maxWrapWidth - 2).
                 Where(t => Math.Abs(t.GetFaceMinWidth() - minWidth + (maxWrapWidth - minWidth) / value) <= 2).ToList();
        }

        /// <summary>
        /// Collects cut faces like SetStairsSideFaces, but includes solids nested inside instances.
        /// It then reduces them to at most one face.
        /// </summary>
        private void SetStairsFrontFaces(IElement c)
        {
            this.FrontFaces = new List<IFace>();
            var geoet = this._RevitRep.Document.GetElement(c.Id).get_Geometry(this._Options);
            List<IGeometryObject> curves = new List<IGeometryObject>();
            curves.AddRange(geoet);

            for (int tempI = 0; tempI < curves.Count; tempI++)
            {
                IGeometryObject geo = curves[tempI];
                if (!(geo is IGeometryInstance))
                {
                    continue;
                }
                curves.AddRange((geo as IGeometryInstance).GetSymbolGeometry());
            }
            curves = curves.Where<IGeometryObject>(x => x is ISolid).ToList<IGeometryObject>();
            foreach (IGeometryObject geoObj in curves)
            {
                if (geoObj is ISolid)
                {
                    var items = geoObj.GetFaceByType(EPlanReferenceType.Cut);
                    items.ForEach(delegate(IFace item) { FrontFaces.Add(item); });
                }
            }
            this.FrontFaces = this.SetStairsFrontFaces(this.FrontFaces).ToList();

        }

        private IList<IFace> SetStairsFrontFaces(IList<IFace> c)
        {
            if (c == null || c.Count == 0)
            {
                return new List<IFace>();
            }
            // The level is the lowest face Z plus half the risers times one riser height (in mm,
            // so it is taken back to feet).
            // RiserNumber / 2 is integer division, so 17 risers count as 8.
            var minFace = c.Min(t => (t.GetVertexAtPoint(2).Z));
            var ceilingHeight = minFace + this.ThreadHeight / MeasureUtils.MM_UNIT * (this.RiserNumber / 2);

            // Keeps the faces whose vertex-2 Z is at or above the half-flight level.
            var newC = c.Where(t => t.GetVertexAtPoint(2).Z >= ceilingHeight).ToList();
            // Only when exactly two faces lie above the level is the first of them kept. Any other
            // count yields none.
            if (newC != null && newC.Count == 2)
            {
                return new List<IFace>() { newC.FirstOrDefault() };
            }
            else
            {
                return new List<IFace>();
            }
        }

        private void SetStairsWholeVolumn(IElement c)
        {

            // StandardLength must be set before ThreadWidth, which returns 0 while StandardLength
            // is 0.
            this.SetStairsStandardLength(c);
            this.SetStairsThreadWidth(c);
            // This recomputes with the same Height and LandingThickness as before, so it repeats
            // the earlier result.
            this.SetStairsThreadHeight(c);
            this.SetStairsCrossLength(c);
        }

        private double SetStairsStandardLength(IElement c)
        {
            if (this.SideFaces == null || this.SideFaces.Count == 0)
            {
                // Returns without assigning, so StandardLength keeps its previous value.
                return 0.0;
            }
            // Uses the first, lowest side face from the Z-sorted list. The caller ignores the
            // returned copy.
            this.StandardLength = this.SideFaces.Select(t => t.GetFaceMinWidth()).FirstOrDefault() * MeasureUtils.MM_UNIT;
            return this.StandardLength;
        }

        private void SetStairsThreadWidth(IElement c)
        {
            this.ThreadWidth = this.SetStairsThreadWidth();
        }

        private double SetStairsThreadWidth()
        {
            if (this.RunWidth == 0)
            {
                return 0.0;
            }
            var document = this._RevitRep.Document;
            var stair = document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            // StandardLength only gates this value and is not part of the result. Fewer than two
            // treads also gives 0.
            if (this.StandardLength == 0 || stair == null || stair.GetTreadIds() == null || stair.GetTreadIds().Count < 2)
            {
                return 0;
            }
            // For example, a RunWidth of 1200 with 10 treads gives 120.
            return this.RunWidth / stair.GetTreadIds().Count;
        }

        private void SetStairsThreadHeight(IElement c)
        {
            this.ThreadHeight = this.SetStairsThreadHeight();
        }

        private double SetStairsThreadHeight()
        {

            var document = this._RevitRep.Document;
            var stair = document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            if (stair == null)
            {
                return 0;
            }
            var landingIds = stair.GetLandingIds();

            //if有休息区
            if (landingIds != null && landingIds.Count == 2)
            {
                // With Height 3000, LandingThickness 200 and 20 risers in the first run, 2800 /
                // (20 / 2) gives 280.
                var RiserHeight = this.Height - LandingThickness;
                // RiserNumber is not yet set when this first runs, so the first run's risers it takes are read here.
                var riserNumber = stair.FirstRun().ActualRisersNumber;
                if (riserNumber != 0)
                {
                    // riserNumber / 2 is integer division, so 21 risers count as 10.
                    return RiserHeight / (riserNumber / 2);
                }
            }
            //无休息区
            else
            {
                var document2 = this._RevitRep.Document;
                var stair2 = document2.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
                var stairsRun = document2.GetStairsRunById(stair2.GetRunIds().FirstOrDefault());
                // The first run's tread depth, scaled by MM_UNIT.
                return stairsRun.GetTreadDepth() * MeasureUtils.MM_UNIT;
            }
            return 0;
        }

        private void SetStairsCrossLength(IElement c)
        {
            this.CrossLength = this.SetStairsCrossLength();
        }

        private double SetStairsCrossLength()
        {
            var document = this._RevitRep.Document;
            var stair = document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            if (stair == null)
            {
                return 0;
            }
            var landingIds = stair.GetLandingIds();
            // Fewer than two landings gives a cross length of 0.
            if (landingIds == null || landingIds.Count < 2)
            {
                return 0;
            }
            // Uses the CrossLength of the first landing's record, scaled by MM_UNIT.
            return document.AllStairsLangding.Where(key => key.Key == landingIds.ElementAt(0)).FirstOrDefault().Value.CrossLength * MeasureUtils.MM_UNIT;


        }

        private void SetStairsBottomProjectionSolid()
        {
            if (this.BottomFaces == null || this.BottomFaces.Count == 0)
            {
                // With no bottom faces, BottomProjectSolid stays null and SetStairsHoleSolid
                // returns early.
                return;
            }
            this.BottomProjectSolid = GeoOpHelper.CreateTehaniSolid(BottomFaces);
        }

        private void SetStairsHoleSolid()
        {
            var document = this._RevitRep.Document;
            var stair = document.GetStairsById(this.InstanceFoundationData.SubComponentElements.FirstOrDefault());
            if (stair == null)
            {
                return;
            }
            var landingIds = stair.GetLandingIds();
            // The shaft solid is built only for stairs with exactly two landings.
            if (landingIds.Count != 2)
            {
                return;
            }

            var item = document.AllStairsLangding.Where(key => key.Key == landingIds.ElementAt(0)).FirstOrDefault().Value;
            //默认楼梯坐标系
            Transform tf = Transform.Identity;

            //获取构件原始坐标系
            if (item.MepLocation != null)
            {
                // The first landing's placement transform replaces the identity when one is
                // present.
                tf = item.MepLocation.Total;
            }
            // A missing base level or an empty projection leaves StairShaftAreaSolid unassigned.
            if (item.BaseLevel == null ||
                BottomProjectSolid == null ||
                BottomProjectSolid.Volume == 0)
            {
                return;
            }
            // Applies the inverse of tf and then tf itself to the bottom projection solid.
            this.StairShaftAreaSolid = BottomProjectSolid.TransformTo(tf.Inverse).TransformTo(tf);
        }

        private void SetStairsRunDimensions()
        {
            // Without a record for this instance id, nothing is overwritten. RiserNumber and
            // TreadsNumber are assigned nowhere else.
            if (PackageInstance.spatialPackage.ElementRunDimList.ContainsKey(this.InstanceFoundationData.Id))
            {
                var runDim = PackageInstance.spatialPackage.ElementRunDimList[this.InstanceFoundationData.Id];
                this.RunWidth = runDim.RunWidth;
                this.RiserNumber = runDim.RiserNum;
                this.TreadsNumber = runDim.TreadNum;
                // The record's GoingLength becomes ThreadWidth.
                this.ThreadWidth = runDim.GoingLength;
                this.CrossLength = runDim.CrossLength;
            }


        }

        #endregion

        #region 构件

        /// <summary>
        /// 构件的Revit表示（其图元的文档）、构件数据（Id和组成它的图元）和取几何的选项。
        /// </summary>
        private StairsRevitRep _RevitRep
        {
            // Each read builds a new StairsRevitRep from Instance, so every setter gets its own
            // wrapper around the same document.
            get { return new StairsRevitRep(this.Instance); }
        }

        private InstanceFoundation InstanceFoundationData
        {
            // A new wrapper is built on each read. Its first sub-component id is the stairs
            // element that all the lookups use.
            get { return new InstanceFoundation(this.CurrentModelInstance); }
        }

        private IOptions _Options
        {
            // Each read creates a new options object, so every get_Geometry call is given its own.
            get { return GeometryServices.CreationApplication.NewOptions(); }
        }

        #endregion
    }
}
