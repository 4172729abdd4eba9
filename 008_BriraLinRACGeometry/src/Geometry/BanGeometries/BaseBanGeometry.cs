/*
 * Adds to a partial geometry wrapper class, built on FaceComponentGeometry and IBaseBanGeometry, a
 * single flatness flag.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.BanGeometries
{
    /// <summary>
    /// Базовый враппер геометрии произвольной компоненты
    /// </summary>
    public partial class BaseBanGeometry : FaceComponentGeometry, IBaseBanGeometry
    {
        /// <summary>
        /// Nullable, so it can hold null as well as true or false.
        /// </summary>
        private bool? _isFlat;
    }
}
