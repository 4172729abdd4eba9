/*
 * Turns the bottom faces of the current geometry into the calculation solid and reports their
 * total area. If the geometry is not an IQiangGeometry or its bottom faces are null, the result
 * keeps no value and options are not changed.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "Sdi")]
    internal class QiangSdi : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult();
            IQiangGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (geo != null && geo.BottomFaces != null)
            {
                // The faces are copied into a list for OriginalFaces, and CurrentSolid is built
                // from the same faces by FaceToSolid with the constant 0.00328083989501312.
                options.OriginalFaces = geo.BottomFaces.ToList<IFace>();
                options.CurrentSolid = FaceUtils.FaceToSolid(geo.BottomFaces, 0.00328083989501312);
                // The square-foot areas are summed and then converted by ToMm2. Faces of 2.0 and
                // 3.0 pass 5.0, and no faces pass 0.
                interResult.Value = FeetUtils.ToMm2(geo.BottomFaces.Sum(delegate(IFace i)
                {
                    return i.Area;
                }), 10);
            }
            return interResult;
        }
    }
}
