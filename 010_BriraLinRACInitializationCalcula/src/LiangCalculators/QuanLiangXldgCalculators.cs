/*
 * Computes a length and a width for a framing element from its generic geometry. The smallest
 * transformed contour, without points equal to its start point, is passed to the inherited
 * contourFuncThreshold delegate. The X span of the returned points gives the length, and the
 * geometry's Width gives the width. A missing delegate or a null point set returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "XLDG"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangXldgCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // If the component is not an ElementFraming, f is null and f.FramingGenericGeometry
            // throws.
            ElementFraming f = c.Component as ElementFraming;

            if (null != contourFuncThreshold)
            {
                // Only the first transformed polyline of each contour is kept; contours with null
                // or empty geometry are skipped.
                IEnumerable<PolylineDefinition> pl = from i in f.FramingGenericGeometry.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from p in pl orderby p.Vertices.Length descending select p;
                // The descending sort by vertex count makes Last pick the contour with the fewest
                // vertices, the later one on a tie. Last throws InvalidOperationException when no
                // contour qualifies.
                var smalllest = (from end in outer select end).Last();

                // Removes every vertex equal to the first within DoubleHelpers tolerance, the
                // first included.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X,smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smalllest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = f.FramingGenericGeometry.Width(out failed);

                if (null != points)
                {
                    IEnumerable<double> px = from i in points select i.X;

                    // Length is the X extent rounded to two places: X from 1.25 to 7.003 gives
                    // 5.75, and SecondValue uses the unrounded 5.753. Units are FootUSMeasure for
                    // feet components and Meter otherwise.
                    return new InterResult()
                    {
                        IfcQuantityLength = new CalculateResult() { Value = System.Math.Round(px.Max() - px.Min(), 2), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(px.Max() - px.Min()) },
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
