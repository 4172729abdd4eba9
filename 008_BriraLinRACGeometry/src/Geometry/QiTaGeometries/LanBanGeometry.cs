/*
 * Exports ILanBanGeometry through MEF with a new instance per import; all geometry behaviour comes
 * from LineComponentGeometry, as this class adds and overrides nothing.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ILanBanGeometry))]
    public class LanBanGeometry : LineComponentGeometry, ILanBanGeometry
    {
        #region override

        #endregion
    }
}
