using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 解析沟槽返回值
    /// </summary>
    public class AnalysisGouCaoSolidResult
    {
        /// <summary>
        /// 原Solid
        /// </summary>
        public ISolid Solid { get;private set; }
        /// <summary>
        /// 层面外侧的顶面面
        /// </summary>
        public IList<IFace> OutTopFaces { get; set; }
        /// <summary>
        /// 层面内侧的顶面面
        /// </summary>
        public IList<IFace> InTopFaces { get; set; }
        /// <summary>
        /// 层面内侧的侧面面
        /// </summary>
        public IList<IFace> InSideFaces { get; set; }
        /// <summary>
        /// 层面外的侧面面
        /// </summary>
        public IList<IFace> OutSideFaces { get; set; }
        /// <summary>
        /// 层面外侧底面
        /// </summary>
        public IList<IFace> OutBottomFaces { get; set; }
        /// <summary>
        /// 层面内侧底面
        /// </summary>
        public IList<IFace> InBottomFaces { get; set; }
        /// <summary>
        /// 底下的中点线
        /// </summary>
        public ICurve CenterCurve { get; set; }
        /// <summary>
        /// 左上Face
        /// </summary>
        public IFace LeftTopFace { get; set; }
        /// <summary>
        /// 右上Face
        /// </summary>
        public IFace RightTopFace { get; set; }
        /// <summary>
        /// 对应的截面 Face
        /// </summary>
        public IFace SectionFace { get; set; }

        /// <summary>
        /// The part's solid (its original solid).
        /// </summary>
        public ISolid PartSolid { get { return Solid; } }
        /// <summary>
        /// The part's lowest and highest level faces (null without them).
        /// </summary>
        public IFace BottomFace { get { return LevelFace(false); } }
        public IFace TopFace { get { return LevelFace(true); } }
        /// <summary>
        /// The levels of its bottom and top (feet), as the analysis finds them.
        /// </summary>
        public double BottomLevel { get; set; }
        public double TopLevel { get; set; }
        /// <summary>
        /// The faces the part is clipped into, each set under the kind of cut that made it.
        /// </summary>
        public List<Tuple<string, List<IFace>>> ClipingFaceList { get; private set; }

        private IFace LevelFace(bool top)
        {
            var faces = Solid == null || Solid.Faces == null ? new List<IFace>() : Solid.Faces.Cast<IFace>().Where(f =>
            {
                var normal = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetFaceCenterPointNormal(f);
                return normal != null && Math.Abs(normal.Z - (top ? 1.0 : -1.0)) < 1e-6;
            }).ToList();
            return top ? faces.OrderByDescending(f => BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetFaceCenter(f).Z).FirstOrDefault()
                : faces.OrderBy(f => BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetFaceCenter(f).Z).FirstOrDefault();
        }

        /// <summary>
        /// Only Solid (and an empty ClipingFaceList) is set here; the face lists, curve and faces stay null until a caller assigns
        /// them, so readers must check for null before use.
        /// </summary>
        public AnalysisGouCaoSolidResult(ISolid solid) 
        {
            Solid = solid;
            ClipingFaceList = new List<Tuple<string, List<IFace>>>();

        }
    }
}
