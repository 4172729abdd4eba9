/*
 * Exports a class through MEF as an ILiangGeometry, tagged with geometry-kind and base-name
 * metadata. All of its behaviour comes from BaseLiangGeometry.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Extend.BaseValueDBAccess;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.GlobalValues;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// QuanLiangGeometry declares the same interface and the same metadata values, so a lookup by
    /// these keys returns both exports.
    /// </summary>
    [Export(typeof(ILiangGeometry))]
    [ExportMetadata(BaseValueDBAccesser.GEOMETRY_KIND_PROPERTY, GeometryKind.LIANG_GEOMETRY_KIND)]
    [ExportMetadata(BaseValueDBAccesser.BASENAME_PROPERTY, PropertyNameList.BanGeometry)]
    public class LiangGeometry : BaseLiangGeometry, ILiangGeometry
    {
    }
}
