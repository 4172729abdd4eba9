/*
 * Computes a length and a width when the component is itself a framing generic geometry. Its
 * smallest transformed contour, without points equal to its start point, is given to the inherited
 * contourFuncThreshold delegate. The length is IndicateRawLength between the second and third
 * returned points, and Width supplies the width. A missing delegate or a null point set returns
 * null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Sq"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSqCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The component must be a FramingGenericGeometry; otherwise fg is null and fg.Contours
            // throws.
            FramingGenericGeometry fg = c.Component as FramingGenericGeometry;

            if (null != contourFuncThreshold)
            {
                // Keeps the first transformed polyline of each contour that has any, skipping null
                // contours and empty geometry.
                IEnumerable<PolylineDefinition> pl = from i in fg.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from p in pl orderby p.Vertices.Length descending select p;

                // Sorting by vertex count descending and taking Last picks the contour with the
                // fewest vertices, the later one on a tie. When no contour qualifies, Last throws
                // InvalidOperationException.
                var smalllest = (from end in outer select end).Last();

                // Every vertex equal to the first within DoubleHelpers tolerance is removed, the
                // first included, so a closed ring reaches the delegate without its start point.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X, smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y, smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z, smalllest.Vertices[0].Z) select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke( l2);

                bool failed = false;
                double width = fg.Width(out failed);

                if (null != points)
                {
                    // Length uses the points at indices 1 and 2, so the delegate must return at
                    // least three points; ElementAt throws ArgumentOutOfRangeException otherwise.
                    // Units are FootUSMeasure for feet components and Meter otherwise.
                    return new InterResult() { IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(1), points.ElementAt(2)), unit = fg.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(1), points.ElementAt(2))) }, IfcQuantityWidth = new CalculateResult() { Value = width, unit = fg.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) } };
                }
                else
                    return null;
            }
            else
                return null;
        }
    }
}
