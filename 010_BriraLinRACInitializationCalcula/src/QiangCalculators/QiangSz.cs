/*
 * Turns the end faces of the current geometry into the calculation solid and reports their total
 * area. A geometry that is not an IQiangGeometry, or that has null EndTipFaces, yields a result
 * without a value and leaves options untouched.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "Sz")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangSz : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult();
            IQiangGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (geo != null && geo.EndTipFaces != null)
            {
                // OriginalFaces receives a list of the faces, while FaceToSolid turns the same
                // faces into CurrentSolid using the constant 0.00328083989501312.
                options.OriginalFaces = geo.EndTipFaces.ToList<IFace>();
                options.CurrentSolid = FaceUtils.FaceToSolid(geo.EndTipFaces, 0.00328083989501312);
                // Sums the square-foot areas before ToMm2 converts them. Two end faces of 0.5 each
                // pass 1.0, and an empty set passes 0.
                interResult.Value = FeetUtils.ToMm2(geo.EndTipFaces.Sum(delegate(IFace i)
                {
                    return i.Area;
                }), 10);
            }
            return interResult;
        }
    }
}
