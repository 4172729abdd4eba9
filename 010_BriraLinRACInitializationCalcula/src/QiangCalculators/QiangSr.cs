/*
 * Computes SR as the summed area of the instance's right side faces, passed through
 * FeetUtils.ToMm2 with the argument 10. As a side effect it stores those faces, and a solid built
 * from them, in options, so later steps using the same CalculatorOptions work from the right side.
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
        "SR")]
    class QiangSr : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult(CalculatorKeys.Sr);
            var preq = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (preq != null)
            {
                var rightSideFaces = preq.RightSideFaces;
                // Without geometry or right side faces, options is left unchanged and the result
                // keeps only its key.
                if (rightSideFaces != null)
                {
                    options.OriginalFaces = rightSideFaces.ToList();
                    var solid = FaceUtils.FaceToSolid(preq.RightSideFaces, 0.00328083989501312);
                    options.CurrentSolid = solid;
                    // For example, faces with areas 10 and 5 sum to 15 before the conversion.
                    result.Value = FeetUtils.ToMm2(rightSideFaces.Sum(i => i.Area), 10);
                }
            }
            return result;
        }
    }
}
