/*
 * Builds a slab that follows the Qiang's centre line and spans the full height of the original
 * solid. It intersects that slab with the solid, stores the result as options.CurrentSolid and
 * reports its volume through ToMm3(8). A missing geometry, original solid or centre line returns
 * the result with no value set and leaves options unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator),
        ComponentType = ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, Code = "QM1")]
    internal class QiangQm1 : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult("清模1");
            var geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (geo == null)
            {
                return result;
            }
            var curSolid = geo.GetOriginalSolid();
            if (curSolid == null)
            {
                return result;
            }
            var curve = geo.CenterLine;
            if (curve == null)
            {
                return result;
            }
            var box = curSolid.GetBoundingBox();
            // The bounding box corners are taken through its transform, so the low and high Z
            // values are in model coordinates.
            var lowValue = box.Transform.OfPoint(box.Min).Z;
            var upValue = box.Transform.OfPoint(box.Max).Z;
            // The shift moves the curve's start point down to the solid's lowest Z. A start at Z
            // 3.0 with a low value of 0.5 gives a translation of -2.5.
            var dis = curve.GetEndPoint(0).Z;
            var xyz = new XYZ(0, 0, lowValue - dis);
            var transform = CreationApplication.NewTransformTranslation(xyz);
            var desCurve = curve.CreateTransformed(transform);
            // The loop is built around the moved curve using the constant 0.00328083989501312 as
            // its width, with BasisZ as the reference direction.
            var loop = new List<ICurveLoop> {CreationApplication.NewCurveLoop(desCurve, 0.00328083989501312, XYZ.BasisZ) };
            // Extruding by upValue - lowValue makes the slab reach from the bottom to the top of
            // the solid.
            var ext = GeometryCreationUtilities.CreateExtrusionGeometry(loop, XYZ.BasisZ, upValue - lowValue);
            // The intersection is written into ext, the first argument, so ext becomes the part of
            // the slab that lies inside the solid.
            BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(ext, curSolid, BooleanOperationsType.Intersect);
            if (ext != null)
            {
                options.CurrentSolid = ext;
                result.Value = options.CurrentSolid.Volume.ToMm3(8);
            }
            return result;
        }
    }
}
