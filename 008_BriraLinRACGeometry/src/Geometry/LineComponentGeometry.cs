/*
 * Derives the geometry of a line-shaped component from its solid: a center line, grouped faces, a
 * list of model instances and a shape hash. The center line, the faces and the instance list are
 * each produced by a virtual or private Analysis method on first access and cached in a field, so
 * later reads reuse the first result. The center line is taken from the longest edge of the
 * solid's first face, optionally merged with a touching second curve or replaced by a longer
 * ellipse from a cylindrical face, then wrapped in a composite curve. Derived classes override
 * AnalysisFaces, AnalysisZhiZuos and GetSection to supply the rest.
 */
using BriraLin.RAC.Geometry.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.Framework.Functions;
using BriraLin.Framework;
using IXYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RAC.Geometry.Geometry {
    /// <summary>
    /// 线形构件
    /// </summary>
    public abstract class LineComponentGeometry : BaseGeometry, ILineComponentGeometry {

        #region 字段
        /// <summary>
        /// Cache for the composite center line; filled by the LocationCurve getter and read first
        /// by CenterLine, so both properties return the same object once it is built.
        /// </summary>
        private ICurve m_centerLine = null;
        /// <summary>
        /// 线性构件的定位曲线
        /// </summary>
        public ICurve CenterLine {
            get {
                // On the first read the field is still null, so the LocationCurve getter runs the
                // analysis and fills it.
                return m_centerLine ?? LocationCurve;
            }
        }

        #endregion

        #region 截面面
        /// <summary>
        /// Filled from AnalysisFaces on first use; stays null (and every face list with it) when
        /// the derived class does not classify faces.
        /// </summary>
        private LineComponentFaces m_faces = null;
        /// <summary>
        /// 线性构件的面集合，包括截面
        /// </summary>
        protected LineComponentFaces Faces {
            get {
                // A null result is not cached, so when AnalysisFaces returns null it runs again on
                // every access.
                return m_faces ?? (m_faces = this.AnalysisFaces());
            }
        }

        /// <summary>
        /// Copy of the cached composite curve; AnalysisCenterLine returns it directly once set,
        /// skipping the solid analysis.
        /// </summary>
        ICurve LocationCurve_Field = null;

        /// <summary>
        /// One context per geometry object, used to create every line and composite curve this
        /// class builds.
        /// </summary>
        private readonly RvtExportContext m_RvtExportContext = new RvtExportContext();

        /// <summary>
        /// Cache for GetZhiZuos.
        /// </summary>
        private IList<ModelInstance> m_zhiZuos = null;
        #endregion

        #region 端头面
        /// <summary>
        /// 线性构件的起始端面，无则返回空
        /// </summary>
        public IList<IFace> StartTipFaces {
            get {
                return Faces == null ? null : Faces.StartTipFaces;
            }
        }

        /// <summary>
        /// 线性构件的结束端面，无则返回空
        /// </summary>
        public IList<IFace> EndTipFaces {
            get {
                return Faces == null ? null : Faces.EndTipFaces;
            }
        }
        #endregion

        #region 侧面面
        /// <summary>
        /// Left面
        /// </summary>
        public IList<IFace> LeftSideFaces {
            get {
                return Faces == null ? null : Faces.LeftSideFaces;
            }
        }

        /// <summary>
        /// Right面
        /// </summary>
        public IList<IFace> RightSideFaces {
            get {
                return Faces == null ? null : Faces.RightSideFaces;
            }
        }
        #endregion

        #region Top面/Bottom面
        /// <summary>
        /// 线性构件的Top面，无则返回空
        /// </summary>
        public IList<IFace> TopFaces {
            get {
                return Faces == null ? null : Faces.TopFaces;
            }
        }

        /// <summary>
        /// 线性构件的Bottom面，无则返回空
        /// </summary>
        public IList<IFace> BottomFaces {
            get {
                return Faces == null ? null : Faces.BottomFaces;
            }
        }
        #endregion

        #region LocationCurve
        /// <summary>
        /// 获取构件的LocationCurve
        /// </summary>
        public ICurve LocationCurve {
            get {
                // The analysis runs only while no curve is cached; the single analysed curve is
                // wrapped in a one-element composite curve.
                if (this.m_centerLine == null)                    
                {
                    IList<ICurve> icurves = new List<ICurve>();
                    icurves.Add(this.AnalysisCenterLine());
                    this.m_centerLine = m_RvtExportContext.CreateGeometryObjectService().CreateCompositeCurve(icurves);
                }
                // m_centerLine is assigned before this field, so during the first analysis the
                // field is still null and AnalysisCenterLine does the full computation.
                this.LocationCurve_Field = this.m_centerLine;
                return LocationCurve_Field;

            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 获取指定构件的截面
        /// </summary>
        /// <returns>非空</returns>
        public virtual IFace GetSection() {
            return null;
        }
        #endregion

        #region 获取指定构件的炸组
        /// <summary>
        /// 获取指定构件的炸组
        /// </summary>
        /// <returns>非空</returns>
        public IList<ModelInstance> GetZhiZuos() {
            // As with Faces, a null result is not kept, so AnalysisZhiZuos is called again on the
            // next request.
            if (this.m_zhiZuos == null) {
                this.m_zhiZuos = this.AnalysisZhiZuos();
            }
            return this.m_zhiZuos;
        }
        #endregion

        /// <summary>
        /// 分析ShapeId
        /// </summary>
        /// <returns></returns>
        protected override int AnalysisShapeId() {
            // The hash combines the solid volume, one face area string and the definition type,
            // each number formatted to six decimals with the current culture.
            ISolid solid = BaseGeometry.GetRevitFamilyCurrectShape(base.Instance);
            List<string> outputList = new List<string>();
            StringBuilder stringBuilder = new StringBuilder();
            foreach (IFace f in solid.Faces) {
                double volume = f.Area;
                stringBuilder.Append(Convert.ToDouble(volume).ToString("0.000000"));
                outputList.Add(stringBuilder.ToString());
                stringBuilder = new StringBuilder();
            }
            // The areas are sorted as strings, so order is textual: "10.000000" comes before
            // "9.000000".
            outputList.Sort();     //按面积字符串升序排序
            stringBuilder = new StringBuilder();
            // Pass 0 appends the volume; pass 1 appends outputList[1], the second area in string
            // order, so the solid needs at least two faces.
            for (int i = 0; i < 2; i++) {
                if (i == 0)
                    stringBuilder.Append(Convert.ToDouble(solid.Volume).ToString("0.000000"));
                else
                    stringBuilder.Append(outputList[i]);
            }
            stringBuilder.Append(ModelInstance.DefineByType.ToString());
            return StringUtil.GetHashCodeByBDF(stringBuilder.ToString());
        }

        #region 炸组
        /// <summary>
        /// 炸组
        /// </summary>
        /// <returns></returns>
        protected virtual IList<ModelInstance> AnalysisZhiZuos() {
            return null;
        }
        #endregion

        #region 分析构件的截面曲线
        /// <summary>
        /// 分析构件的定位曲线
        /// </summary>
        /// <returns></returns>
        protected virtual ICurve AnalysisCenterLine() {
            // Returns the already-built composite curve when called after LocationCurve has run.
            if (LocationCurve_Field != null) {
                return LocationCurve_Field;
            }
            IList<ICurve> localList = new List<ICurve>();
            IList<ICurve> dbCurveList = this.AnalysisMaxEdgeCurves(this.ModelInstance.Solid, this.ModelInstance.LocationCurve);
            if (dbCurveList == null) {
                return null;
            }
            //当临近的线段之间距离<0.01，共线的两条线合并为一条线(否则创建多线段后，多条线有间隙)
            if (dbCurveList.Count() == 2) {
                ICurve Curve_0 = dbCurveList[0];
                ICurve Curve_1 = dbCurveList[1];
                IXYZ startPoint0 = Curve_0.GetEndPoint(0);
                IXYZ endPoint0 = Curve_0.GetEndPoint(1);
                IXYZ startPoint1 = Curve_1.GetEndPoint(0);
                IXYZ endPoint1 = Curve_1.GetEndPoint(1);
                double distance1 = Math.Sqrt(Math.Pow(endPoint0.X - startPoint1.X, 2)
                                           + Math.Pow(endPoint0.Y - startPoint1.Y, 2)
                                           + Math.Pow(endPoint0.Z - startPoint1.Z, 2));
                double distance2 = Math.Sqrt(Math.Pow(startPoint0.X - startPoint1.X, 2)
                                           + Math.Pow(startPoint0.Y - startPoint1.Y, 2)
                                           + Math.Pow(startPoint0.Z - startPoint1.Z, 2));
                double distance3 = Math.Sqrt(Math.Pow(endPoint0.X - endPoint1.X, 2)
                                           + Math.Pow(endPoint0.Y - endPoint1.Y, 2)
                                           + Math.Pow(endPoint0.Z - endPoint1.Z, 2));
                double distance4 = Math.Sqrt(Math.Pow(startPoint0.X - endPoint1.X, 2)
                                           + Math.Pow(startPoint0.Y - endPoint1.Y, 2)
                                           + Math.Pow(startPoint0.Z - endPoint1.Z, 2));
                if (distance1 <= AccuracyConstant.DIMENSION_TOLERANCE) {
                    ILine line = m_RvtExportContext.CreateGeometryObjectService().CreateLine(startPoint0, endPoint1);
                    localList.Add(line);
                }
                else if (distance2 <= AccuracyConstant.DIMENSION_TOLERANCE) {
                    ILine line = m_RvtExportContext.CreateGeometryObjectService().CreateLine(endPoint0, endPoint1);
                    localList.Add(line);
                }
                else if (distance3 <= AccuracyConstant.DIMENSION_TOLERANCE) {
                    ILine line = m_RvtExportContext.CreateGeometryObjectService().CreateLine(startPoint0, startPoint1);
                    localList.Add(line);
                }
                else if (distance4 <= AccuracyConstant.DIMENSION_TOLERANCE) {
                    ILine line = m_RvtExportContext.CreateGeometryObjectService().CreateLine(startPoint1, endPoint0);
                    localList.Add(line);
                }
                else {
                    // No endpoints meet, so both curves are kept; localList and dbCurveList are
                    // the same list from here on.
                    localList = dbCurveList;
                }
                // A successful merge yields one line, which is returned without the cylindrical
                // comparison.
                if (localList.Count == 1)
                    return localList[0];
                else
                    dbCurveList = localList;
            }
            // An ellipse from a cyclic cylindrical face competes with the edge curves; the longest
            // curve wins, and on equal length the earlier curve stays.
            ICurve curve1 = this.AnalysisCylindricalCurve(this.ModelInstance.Solid);
            if (curve1 != null)
                dbCurveList.Add(curve1);
            ICurve curve = dbCurveList[0];

            foreach (ICurve c in dbCurveList) {
                if (c.Length > curve.Length) {
                    curve = c;
                }
            }
            return curve;
        }

        /// <summary>
        /// Only the first edge loop of the first face is examined: its longest edge is rebuilt as a
        /// straight line between its endpoints (an arc becomes its chord) and returned as a
        /// one-element list. The locationCurve argument is not read.
        /// </summary>
        private IList<ICurve> AnalysisMaxEdgeCurves(ISolid solid, ICurve locationCurve) {
            if (solid == null)
                return null;

            IList<ICurve> resultlist = new List<ICurve>();
            // Seeds the maximum with the first edge so the comparison below always has a starting
            // length.
            ICurve max_currve = solid.Faces.get_Item(0).GetEdgesAsCurveLoops()[0].First();
            foreach (ICurveLoop curveLoop in solid.Faces.get_Item(0).GetEdgesAsCurveLoops()) {
                foreach (ICurve curve in curveLoop) {
                    if (curve.Length > max_currve.Length) {
                        max_currve = curve;
                    }
                }
                IXYZ ix1 = max_currve.GetEndPoint(0);
                IXYZ ix2 = max_currve.GetEndPoint(1);
                ILine line = m_RvtExportContext.CreateGeometryObjectService().CreateLine(ix1, ix2);
                resultlist.Add(line);
                return resultlist;
            }
            // Reached only when the first face has no edge loops.
            return null;
        }


        /// <summary>
        /// Every cylindrical face cyclic in parameter direction 0 overwrites the result, so the
        /// last such face in solid.Faces decides the returned ellipse; null when none qualifies.
        /// </summary>
        private ICurve AnalysisCylindricalCurve(ISolid solid) {
            if (solid == null)
            {
                return null;
            }

            ICurve result = null;
            foreach (IFace face in solid.Faces)
            {
                ICylindricalFace cs = face as ICylindricalFace;
                if (cs != null)
                {
                    if (face.get_IsCyclic(0))
                    {
                        result = cs.CreateEllipse();
                    }
                }
            }
            return result;
        }
        #endregion

        #region 分析构件的端头面、截面面列表
        /// <summary>
        /// 分析线性构件的面，如端头面
        /// </summary>
        /// <returns></returns>
        public virtual LineComponentFaces AnalysisFaces() {
            return null;
        }
        #endregion
	}
}
