/*
 * Extrudes a loop made from the centre line of the current geometry over the full height of its
 * original solid. It intersects that extrusion with the solid and reports the remaining volume. A
 * missing geometry, solid or centre line returns a result with no value and leaves options
 * untouched.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "QM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangQm : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult();
            IQiangGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (geo == null)
            {
                return interResult;
            }
            ISolid solid = geo.GetOriginalSolid();
            if (solid == null)
            {
                return interResult;
            }
            ICurve cl = geo.CenterLine;
            if (cl == null)
            {
                return interResult;
            }
            IBoundingBoxXYZ boundingBox = solid.GetBoundingBox();
            // Both corners go through the box transform, so min and max are model Z values, and
            // the extrusion height is max - min.
            double min = boundingBox.Transform.OfPoint(boundingBox.Min).Z;
            double max = boundingBox.Transform.OfPoint(boundingBox.Max).Z;
            // Shifts the centre line vertically so its start point sits at the lowest Z. For a box
            // from Z 0 to 10 and a line starting at Z 3, the shift is -3 and the extrusion covers
            // 0 to 10.
            XYZ xyz = new XYZ(0.0, 0.0, min - cl.GetEndPoint(0).Z);
            ITransform transform = CreationApplication.NewTransformTranslation(xyz);
            ICurve transCl = cl.CreateTransformed(transform);
            List<ICurveLoop> loop = new List<ICurveLoop>
            {
                CreationApplication.NewCurveLoop(transCl, 0.00328083989501312, XYZ.BasisZ)
            };
            ISolid extrusion = GeometryCreationUtilities.CreateExtrusionGeometry(loop, XYZ.BasisZ, max - min);
            // The first argument is the solid modified in place, so extrusion ends up as the
            // intersection with the original solid and is the solid read below.
            BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(extrusion, solid, BooleanOperationsType.Intersect);
            if (extrusion != null)
            {
                // The intersected solid becomes options.CurrentSolid, and its volume, converted by
                // FeetUtils.ToMm3, becomes the value.
                options.CurrentSolid = extrusion;
                interResult.Value = FeetUtils.ToMm3(options.CurrentSolid.Volume, 8);
            }
            return interResult;
        }
    }
}
