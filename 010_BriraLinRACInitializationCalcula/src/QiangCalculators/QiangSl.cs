/*
 * Computes SL as the summed area of the instance's left side faces, passed through FeetUtils.ToMm2
 * with the argument 10. As a side effect it stores those faces, and a solid built from them, in
 * options, so later steps using the same CalculatorOptions work from the left side.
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
        "SL")]
    class QiangSl : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult(CalculatorKeys.Sl);
            var preq = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            if (preq != null)
            {
                var leftSideFaces = preq.LeftSideFaces;
                // Without geometry or left side faces, options is left unchanged and the result
                // keeps only its key.
                if (leftSideFaces != null)
                {
                    options.OriginalFaces = leftSideFaces.ToList();
                    var solid = FaceUtils.FaceToSolid(preq.LeftSideFaces, 0.00328083989501312);
                    options.CurrentSolid = solid;
                    // For example, faces with areas 10 and 5 sum to 15 before the conversion.
                    result.Value = FeetUtils.ToMm2(leftSideFaces.Sum(i => i.Area), 10);
                }
            }
            return result;
        }
    }
}
