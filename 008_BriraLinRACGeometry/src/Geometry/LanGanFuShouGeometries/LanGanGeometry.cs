/*
 * Exports this class through MEF as an ILanGanGeometry, tagged with geometry-kind and base-name
 * metadata. Its behaviour comes from BaseGeometry, and its own AnalysisGeometryItself override is
 * empty.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Extend.BaseValueDBAccess;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LanGanFuShouGeometries;
using BriraLin.RAC.GlobalValues;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LanGanFuShouGeometries
{
    /// <summary>
    /// These two metadata entries let a MEF importer choose this export by geometry kind and base
    /// name, not by type alone.
    /// </summary>
    [Export(typeof(ILanGanGeometry))]
    [ExportMetadata(BaseValueDBAccesser.GEOMETRY_KIND_PROPERTY, GeometryKind.LANGAN_FUSHOU_GEOMETRY_KIND)]
    [ExportMetadata(BaseValueDBAccesser.BASENAME_PROPERTY, PropertyNameList.BanGeometry)]
    public class LanGanGeometry : BaseGeometry, ILanGanGeometry
    {

        public override void AnalysisGeometryItself()
        {
        }
    }
}
