/*
 * Computes a length and a width for a framing element from its own generic geometry. The smallest
 * transformed contour, minus points equal to its start point, is handed to the inherited
 * contourFuncThreshold delegate. The Y span of the returned points gives the length, and the
 * geometry's Width call gives the width. A missing delegate or a null point set returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "L"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangLCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The component must be an ElementFraming; otherwise f is null and the contour query
            // throws on f.FramingGenericGeometry.
            ElementFraming f = c.Component as ElementFraming;
            if (null != contourFuncThreshold)
            { 
                // Only the first polyline of each contour's transformed geometry is kept; contours
                // with null or empty geometry drop out.
                IEnumerable<PolylineDefinition> pl = from i in f.FramingGenericGeometry.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry[0];

                var outer = from u in pl orderby u.Vertices.Length descending select u;
                // The sort is by vertex count descending, so Last picks the contour with the
                // fewest vertices. The sort is stable, so a tie goes to the later contour: counts
                // 12, 5, 5 pick the second 5. Last needs at least one usable contour and throws
                // InvalidOperationException when there is none.
                var smalllest = (from end in outer select end).Last();

                // Drops every vertex equal to the first within DoubleHelpers tolerance, the first
                // included, so A,B,C,A becomes B,C.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X,smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smalllest.Vertices[0].Z )select i;

                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = f.FramingGenericGeometry.Width(out failed);

                if (null != points)
                {
                    IEnumerable<double> py = from i in points select i.Y;

                    // Length rounds the Y extent to two places: Y from -0.5 to 2.127 gives 2.63,
                    // and SecondValue uses the unrounded span. Both quantities use FootUSMeasure
                    // for feet components and Meter otherwise.
                    return new InterResult()
                    {
                        IfcQuantityLength = new CalculateResult() { Value = System.Math.Round(py.Max() - py.Min(), 2), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(py.Max() - py.Min()) },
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
