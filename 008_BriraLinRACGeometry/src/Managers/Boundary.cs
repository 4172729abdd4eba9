/*
 * Holds the geometry gathered for one model instance: the instance, its solid, and its top and
 * ground curves. The constructor passes the liang geometry, ban geometry and status straight to
 * Create, which fills these members.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Managers
{
    using System.ComponentModel.Composition;

    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Geometry.Core.BanGeometries;
    using BriraLin.RAC.Geometry.Core.LiangGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.Utilities;

    internal partial class Boundary
    {
        #region Properties
        /// <summary>
        /// The private setter means only Boundary's own members, such as Create, can assign the
        /// instance.
        /// </summary>
        internal ModelInstance Instance { get; private set; }
        internal ISolid Solid { get; set; }

        internal IList<ICurve> TopCurves { get; set; }
        internal IList<ICurve> GroundCurves { get; set; }
        #endregion

        #region Constructors
        internal Boundary(IBaseLiangGeometry liangGeometry, IBaseBanGeometry banGeometry, Status status)
        {
            this.Create(liangGeometry, banGeometry, status);
        }
        #endregion
    }
}
