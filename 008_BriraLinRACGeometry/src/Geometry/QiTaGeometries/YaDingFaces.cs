/*
 * Holds the faces inherited from LineComponentFaces together with settable start and end points.
 */
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    public class YaDingFaces : LineComponentFaces
    {
        #region public property

        public XYZ StartPoint { get; set; }

        public XYZ EndPoint { get; set; }

        #endregion
    }
}
