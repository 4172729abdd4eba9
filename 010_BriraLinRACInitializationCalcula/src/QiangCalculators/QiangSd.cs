/*
 * Turns the top faces of the current geometry into the calculation solid and reports their total
 * area. When the geometry is not an IQiangGeometry or has no top faces, the result has no value
 * and options stay as they were.
 */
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "Sd")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangSd : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult();
            IQiangGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (geo != null && geo.TopFaces != null)
            {
                // OriginalFaces gets a list of the faces, and FaceToSolid builds CurrentSolid from
                // the same faces with the constant 0.00328083989501312.
                options.OriginalFaces = geo.TopFaces.ToList<IFace>();
                options.CurrentSolid = FaceUtils.FaceToSolid(geo.TopFaces, 0.00328083989501312);
                // Areas are summed in Revit's square-foot units before ToMm2 converts them. Faces
                // of 1.5 and 2.5 pass 4.0, and an empty face set passes 0.
                interResult.Value = FeetUtils.ToMm2(geo.TopFaces.Sum(delegate(IFace i)
                {
                    return i.Area;
                }), 10);
            }
            return interResult;
        }
    }
}
