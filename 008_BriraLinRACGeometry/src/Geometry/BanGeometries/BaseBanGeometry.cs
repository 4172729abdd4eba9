using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.GenericModels;
using System.Windows.Media.Media3D;
using BriraLin.RAC.Core.Core.ModelStructure;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.Model;
using BriraLin.RAC.Core.DB.Refs.ComponentRef;
using BriraLin.RAC.Geometry.Core.Utils;
using BriraLin.RvtWrapper.Core.Common.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.BanGeometries
{
    /// <summary>
    /// Базовый враппер геометрии произвольной компоненты
    /// </summary>
    public class BaseBanGeometry : FaceComponentGeometry, IBaseBanGeometry
    {
        /// <summary>
        /// Nullable so the flatness answer can be kept once known; null means it has not been
        /// determined yet for this component.
        /// </summary>
        private bool? _isFlat;
    }
}
