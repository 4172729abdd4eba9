/*
 * Computes a length and a width for a framing element from its generic geometry. The smallest
 * transformed contour, minus points equal to its start point, goes to the inherited
 * contourFuncThreshold delegate. The length is IndicateRawLength between the fourth and third
 * returned points, and the geometry's Width supplies the width. A missing delegate or a null point
 * set gives a null result.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "XDQXC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangXdqxcCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The component must be an ElementFraming; otherwise n is null and the contour query
            // throws.
            ElementFraming n = c.Component as ElementFraming;

            if (null != contourFuncThreshold)
            {
                // Keeps the first transformed polyline of each contour, skipping null contours and
                // contours without geometry.
                IEnumerable<PolylineDefinition> pl = from i in n.FramingGenericGeometry.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from g in pl orderby g.Vertices.Length descending select g;
                // With the sort by vertex count descending, Last returns the contour with the
                // fewest vertices, preferring the later one on a tie. Last throws
                // InvalidOperationException on an empty set.
                var smallest = (from end in outer select end).Last();

                // Every vertex equal to the first within DoubleHelpers tolerance is dropped, the
                // first itself included.
                var l2 = from i in smallest.Vertices where !DoubleHelpers.EqualTo(i.X,smallest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smallest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smallest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = n.FramingGenericGeometry.Width(out failed);

                if (null != points)
                {
                    // Length uses the points at indices 3 and 2, so at least four returned points
                    // are needed; fewer make ElementAt throw ArgumentOutOfRangeException.
                    return new InterResult() 
                    {
                        IfcQuantityLength = new CalculateResult() { Value = DoubleHelpers.IndicateRawLength(points.ElementAt(3),points.ElementAt(2)), unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(DoubleHelpers.IndicateRawLength(points.ElementAt(3),points.ElementAt(2))) },
                        IfcQuantityWidth = new CalculateResult() { Value = width, unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) }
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
