using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry.Core.Service;
using BriraLin.RAC.Geometry.Service;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RAC.Core.Calculate.Core.Service;
using BriraLin.RAC.Core.Entity;
using BriraLin.Framework.CrossCutting.Constants;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Service;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Factory;
using BriraLin.RAC.Core.Constant;
using BriraLin.RAC.Core.Calculate.Core;
using BriraLin.RAC.Core.Calculate;
using BriraLin.Framework.CrossCutting.Enum;
using BriraLin.RAC.Core.DataAdapter;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>
    /// Everything is inherited from LineComponentGeometry; this type only supplies its own MEF
    /// export contract so that ILanBanGeometry imports resolve to it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ILanBanGeometry))]
    public class LanBanGeometry : LineComponentGeometry, ILanBanGeometry
    {
        #region override

        #endregion
    }
}
