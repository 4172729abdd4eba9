/*
 * Exports a second class through MEF as an ILiangGeometry, built on BaseLiangGeometry with no
 * members of its own.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Extend.BaseValueDBAccess;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.GlobalValues;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// Its metadata matches LiangGeometry's, so importers that filter only on geometry kind and
    /// base name cannot tell the two apart.
    /// </summary>
    [Export(typeof(ILiangGeometry))]
    [ExportMetadata(BaseValueDBAccesser.GEOMETRY_KIND_PROPERTY, GeometryKind.LIANG_GEOMETRY_KIND)]
    [ExportMetadata(BaseValueDBAccesser.BASENAME_PROPERTY, PropertyNameList.BanGeometry)]
    public class QuanLiangGeometry : BaseLiangGeometry, ILiangGeometry
    {
    }
}
