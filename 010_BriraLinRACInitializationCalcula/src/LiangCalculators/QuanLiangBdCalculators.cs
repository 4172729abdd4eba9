/*
 * Computes a length and a width for a composite component from the contour of one of its primary
 * framing children. The first qualifying child supplies its smallest transformed contour. That
 * contour, stripped of points equal to its start point, goes to the inherited contourFuncThreshold
 * delegate. The Y span of the points the delegate returns becomes the length, and the member's
 * Width call gives the width. Null is returned when the delegate, the member, a usable contour or
 * the returned points are missing.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Bd"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangBdCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The as cast gives null for any component that is not an ElementInstance, and
            // f.Elements would then throw.
            ElementInstance f = c.Component as ElementInstance;

            if (null != contourFuncThreshold)
            {
                // Only framing children whose FramingFunctionalRole is in primaryMemberEnum
                // qualify. The first match is used, and no match gives no result.
                FramingGenericGeometry n = (from i in f.Elements where i is BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming where (from y in BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming.primaryMemberEnum select y).Contains(i.Parameters.FramingFunctionalRole) select i).FirstOrDefault() as FramingGenericGeometry;

                // n is also null when the matching child is not a FramingGenericGeometry, because
                // the as cast below the query yields null.
                if (null == n)
                    return null;

                // Each contour contributes only the first polyline of its transformed geometry;
                // contours with null or empty geometry are skipped.
                IEnumerable<PolylineDefinition> pl = from i in n.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from p in pl orderby p.Vertices.Length    descending select p;
                // The contour with the fewest vertices is used. No result is given when none has
                // transformed geometry.
                var samllest = (from end in outer select end).LastOrDefault();
                if (null == samllest)
                    return null;
                // Removes every vertex equal to the first one within DoubleHelpers tolerance, the
                // first included, so a closed ring A,B,C,D,A reaches the delegate as B,C,D. The
                // query is deferred and runs when the delegate enumerates it.
                var l2 = from i in samllest.Vertices where !DoubleHelpers.EqualTo(i.X,samllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,samllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,samllest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                // When Width reports failure, the width quantity is left null in the result while
                // the length is still returned.
                double width = n.Width(out failed);

                if (null != points)
                {
                    IEnumerable<double> py = from i in points select i.Y;

                    // Length is the Y extent rounded to two places: Y values 1.2, 4.567 and 3 give
                    // 3.37, while SecondValue is built from the unrounded 3.367. Feet components
                    // use FootUSMeasure, all others Meter.
                    return new InterResult()
                    {
                        IfcQuantityLength = new CalculateResult() { Value = System.Math.Round(py.Max() - py.Min(), 2), SecondValue = ConvertLongToDisplayString(py.Max() - py.Min()), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter },
                        IfcQuantityWidth = failed ? null : new CalculateResult() { Value = width, unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) }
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
