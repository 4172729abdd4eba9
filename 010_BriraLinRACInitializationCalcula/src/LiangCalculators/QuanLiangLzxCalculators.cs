/*
 * Computes a length and a width for a composite component from its first framing child. That
 * child's smallest transformed contour, without points matching its start point, is passed to the
 * inherited contourFuncThreshold delegate. The X span of the returned points is the length, and
 * the child's Width call supplies the width. A missing delegate or a null point set gives a null
 * result.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Lzx"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangLzxCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Any component that is not an ElementInstance makes f null, and f.Elements then
            // throws.
            ElementInstance f = c.Component as ElementInstance;

            if (null != contourFuncThreshold)
            {
                // Takes the first ElementFraming child with no role filter. n is null if there is
                // no such child or it is not a FramingGenericGeometry, and n.Contours then throws
                // a NullReferenceException.
                FramingGenericGeometry n = (from i in f.Elements where i is BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming select i).FirstOrDefault() as FramingGenericGeometry;

                IEnumerable<PolylineDefinition> pl = from i in n.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();

                var outer = from end in pl orderby end.Vertices.Length   descending select end;
                // Descending vertex count followed by Last selects the contour with the fewest
                // vertices, the later one on a tie. Last throws InvalidOperationException when no
                // contour has transformed geometry.
                var smalllest = (from end in outer select end).Last();

                // Removes all vertices that coincide with the first vertex within DoubleHelpers
                // tolerance, including the first itself.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X,smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smalllest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = n.Width(out failed);
                if (null != points)
                {
                    // Length here is the X extent, rounded to two places: X from 0.4 to 6.013
                    // gives 5.61. SecondValue keeps the unrounded 5.613.
                    IEnumerable<double> px = from i in points select i.X;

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
