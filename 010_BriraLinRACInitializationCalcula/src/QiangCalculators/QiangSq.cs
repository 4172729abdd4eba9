/*
 * Computes Sq as the summed area of the instance's start tip faces, passed through FeetUtils.ToMm2
 * with the argument 10. As a side effect it stores those faces, and a solid built from them, in
 * options, so later steps using the same CalculatorOptions work from the start tip.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "Sq")]
    class QiangSq : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult(CalculatorKeys.Sq);
            var preq = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (preq != null)
            {
                var startTipFaces = preq.StartTipFaces;
                // Without geometry or start tip faces, options is left unchanged and the result
                // keeps only its key.
                if (startTipFaces != null)
                {
                    options.OriginalFaces = startTipFaces.ToList();
                    var solid = FaceUtils.FaceToSolid(preq.StartTipFaces, 0.00328083989501312);
                    options.CurrentSolid = solid;
                    // For example, faces with areas 4 and 6 sum to 10 before the conversion.
                    result.Value = FeetUtils.ToMm2(startTipFaces.Sum(i => i.Area), 10);
                }
            }
            return result;
        }
    }
}
