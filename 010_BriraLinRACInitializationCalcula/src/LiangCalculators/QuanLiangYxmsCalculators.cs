/*
 * Computes a length and a width when the component is itself a framing generic geometry. Its
 * smallest transformed contour, minus points equal to its start point, is handed to the inherited
 * contourFuncThreshold delegate. The length is IndicateRawLength between the last two returned
 * points, and Width supplies the width. A missing delegate or a null point set returns null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using PvLogiciels.dotNetProtector.Runtime;
using BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming;
using BriraLin.RAC.Geometry.MathOperation;
namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "YXMS"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangYxmsCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // A component that is not a FramingGenericGeometry leaves f null, and f.Contours then
            // throws.
            FramingGenericGeometry f = c.Component as FramingGenericGeometry;

            if (null != contourFuncThreshold)
            {
                // Keeps the first transformed polyline of each contour, dropping null contours and
                // contours with null or empty geometry.
                IEnumerable<PolylineDefinition> pl = from i in f.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from end in pl orderby end.Vertices.Length descending select end;
                // Sorting by vertex count descending and taking Last gives the contour with the
                // fewest vertices, the later one on a tie. Last throws InvalidOperationException
                // when there is no usable contour.
                var smalllest = (from end in outer select end).Last();

                // Every vertex equal to the first within DoubleHelpers tolerance is excluded, the
                // first included, so A,B,C,A reaches the delegate as B,C.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X,smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smalllest.Vertices[0].Z)select i;
                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                double width = f.Width(out bool failure);

                if (null != points)
                {
                    // count addresses the last two points. Six returned points measure between
                    // indices 5 and 4, and fewer than two make ElementAt throw
                    // ArgumentOutOfRangeException.
                    int count = points.Count();

                    // The length is not rounded, and SecondValue is built from the same raw value.
                    // Units are FootUSMeasure for feet components and Meter otherwise.
                    return new InterResult()
                    {
                        IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2)), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2))) },
                        IfcQuantityWidth = new CalculateResult() { Value = width, unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) }
                    };
                }
                else
                    return null;
            }
            else
                return null;
        }
    }
}
