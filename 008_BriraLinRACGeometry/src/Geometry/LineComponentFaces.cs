using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 线构件界面的封装类。
    /// 主要用于处理和方便管理不同类型的线构造的界面对象。
    /// </summary>
    public class LineComponentFaces
    {
        /// <summary>
        /// The geometry that classifies the faces fills these six lists; each stays null until then.
        /// </summary>
        IList<IFace> topFaces;
        IList<IFace> bottomFaces;
        IList<IFace> leftSideFaces;
        IList<IFace> rightSideFaces;
        IList<IFace> startTipFaces;
        IList<IFace> endTipFaces;
        
        /// <summary>
        /// 顶部界面对象集合。
        /// </summary>
        public IList<IFace> TopFaces
        {
            // The getter returns the stored list itself, so a caller that adds or removes faces
            // changes what every other reader of this object sees.
            get { return topFaces; }
            set { topFaces = value; }
        }
        /// <summary>
        /// 底部界面对象集合。
        /// </summary>
        public IList<IFace> BottomFaces
        {
            get { return bottomFaces; }
            set { bottomFaces = value; }
        }
        /// <summary>
        /// 左侧界面对象集合。
        /// </summary>
        public IList<IFace> LeftSideFaces
        {
            get { return leftSideFaces; }
            set { leftSideFaces = value; }
        }
        /// <summary>
        /// 右侧界面对象集合。
        /// </summary>
        public IList<IFace> RightSideFaces
        {
            get { return rightSideFaces; }
            set { rightSideFaces = value; }
        }
        /// <summary>
        /// 始端界面对象集合。
        /// </summary>
        public IList<IFace> StartTipFaces
        {
            get { return startTipFaces; }
            set { startTipFaces = value; }
        }
        /// <summary>
        /// 末端界面对象集合。
        /// </summary>
        public IList<IFace> EndTipFaces
        {
            get { return endTipFaces; }
            set { endTipFaces = value; }
        }
    }
}
