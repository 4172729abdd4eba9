/*
 * Computes a length and a width for a framing element from its generic geometry. Its smallest
 * transformed contour, stripped of points equal to the start point, is passed to the inherited
 * contourFuncThreshold delegate. The length is IndicateRawLength between the second and third
 * returned points, and the geometry's Width gives the width. A missing delegate or a null point
 * set returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "U"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangUCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // A component that is not an ElementFraming makes f null, and f.FramingGenericGeometry
            // then throws.
            ElementFraming f = c.Component as ElementFraming;

            if (null != contourFuncThreshold)
            {
                // Only the first polyline of each contour's transformed geometry is kept; contours
                // with null or empty geometry are skipped.
                IEnumerable<PolylineDefinition> pl = from i in f.FramingGenericGeometry.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from p in pl orderby p.Vertices.Length descending select p;
                // Descending vertex count plus Last yields the contour with the fewest vertices,
                // the later one on a tie. Last throws InvalidOperationException if no contour
                // qualifies.
                var smalllest = (from end in outer select end).Last();

                // Removes all vertices equal to the first within DoubleHelpers tolerance, the
                // first included, so A,B,C,A becomes B,C.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X,smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smalllest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = f.FramingGenericGeometry.Width(out failed);

                if (null != points)
                {
                    // Length measures between the points at indices 1 and 2, so the delegate must
                    // return three or more points. Units are FootUSMeasure for feet components and
                    // Meter otherwise.
                    return new InterResult()
                    {
                        IfcQuantityLength = new CalculateResult() { Value = DoubleHelpers.IndicateRawLength(points.ElementAt(1), points.ElementAt(2)), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(DoubleHelpers.IndicateRawLength(points.ElementAt(1), points.ElementAt(2))) },       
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
