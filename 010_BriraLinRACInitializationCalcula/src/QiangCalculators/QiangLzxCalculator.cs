/*
 * Reports Lzx as the length of the instance's center line, taken from its IQiangGeometry and
 * passed through FeetUtils.ToMm with the argument 10.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "Lzx")]
    class QiangLzxCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            double value = 0.0;
            var preq = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
            // If the geometry is missing, is not an IQiangGeometry or has no center line, the
            // value stays at 0.0, so a zero result does not show which of these cases occurred.
            if (preq != null)
            {
                var centerLine = preq.CenterLine;
                if (centerLine != null)
                {
                    value = FeetUtils.ToMm(centerLine.Length, 10);
                }
            }

            return new InterResult(CalculatorKeys.Lzx, value);
        }
    }
}
