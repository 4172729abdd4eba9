using System.Collections.Generic;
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
        /// Only Solid is set here; the face lists, curve and faces stay null until a caller assigns
        /// them, so readers must check for null before use.
        /// </summary>
        public AnalysisGouCaoSolidResult(ISolid solid) 
        {
            Solid = solid;

        }
    }
}
