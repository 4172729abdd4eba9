/*
 * Holds the face and edge data of a KengJi geometry: the topmost and bottommost planar faces,
 * lists of top, bottom, italic side and vertical faces, and the top inside and outside edge loops.
 * AnalysisGeometryItself first passes Model and this object to
 * ToGeometryEntity.TranslateToGeometry, then calls _analysisFacesProperties.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    public partial class KengJiGeometry : BaseGeometry, IKengJiGeometry
    {
        /// <summary>
        /// The face properties below have private setters, so only code inside this partial class
        /// can assign them; outside callers can only read them.
        /// </summary>
        private IPlanarFace _topMostFace;

        public IPlanarFace TopMostFace
        {
            get { return _topMostFace; }
            private set { _topMostFace = value; }
        }

        private IPlanarFace _bottomMostFace;

        public IPlanarFace BottomMostFace
        {
            get { return _bottomMostFace; }
            private set { _bottomMostFace = value; }
        }

        private IList<IPlanarFace> _topFaces;

        public IList<IPlanarFace> TopFaces
        {
            get { return _topFaces; }
            private set { _topFaces = value; }
        }

        private IList<IPlanarFace> _bottomFaces;

        public IList<IPlanarFace> BottomFaces
        {
            get { return _bottomFaces; }
            private set { _bottomFaces = value; }
        }

        private IList<IFace> _italicSideFaces;

        public IList<IFace> ItalicSideFaces
        {
            get { return _italicSideFaces; }
            private set { _italicSideFaces = value; }
        }

        private IList<IFace> _verticalFaces;

        public IList<IFace> VerticalFaces
        {
            get { return _verticalFaces; }
            private set { _verticalFaces = value; }
        }

        /// <summary>
        /// Unlike the face properties, both edge loop properties have public setters, so code
        /// outside this class can replace them.
        /// </summary>
        private IEdgeArray _topInsideEdgeLoop;

        public IEdgeArray TopInsideEdgeLoop
        {
            get { return _topInsideEdgeLoop; }
            set { _topInsideEdgeLoop = value; }
        }

        private IEdgeArray _topOutsideEdgeLoop;

        public IEdgeArray TopOutsideEdgeLoop
        {
            get { return _topOutsideEdgeLoop; }
            set { _topOutsideEdgeLoop = value; }
        }

        /// <summary>
        /// 解析几何体自身
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            // Translation comes first, so _analysisFacesProperties runs only after Model has been
            // passed to TranslateToGeometry with this object.
            ToGeometryEntity.TranslateToGeometry(Model, this, true);
            _analysisFacesProperties();
        }
    }
}
