/*
 * Computes a length and a width for a composite component from its first framing child. That
 * child's smallest transformed contour, minus points equal to its start point, is given to the
 * inherited contourFuncThreshold delegate. The component's StudType then picks the measure. A
 * "Stud_Joist" component gets the Y span of the returned points as IfcQuantityLength1, and any
 * other gets the X span as IfcQuantityLength. The child's Width call gives the width in both
 * cases. A missing delegate or a null point set returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "XJ"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangXjCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // A component that is not an ElementInstance leaves n null, and n.Elements then
            // throws.
            ElementInstance n = c.Component as ElementInstance;

            if (null != contourFuncThreshold)
            {
                // The first ElementFraming child is taken without a role filter. If there is none,
                // or it is not a FramingGenericGeometry, f is null and f.Contours throws a
                // NullReferenceException.
                FramingGenericGeometry f = (from i in n.Elements where i is BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming select i).FirstOrDefault() as FramingGenericGeometry;

                // Each contour contributes the first polyline of its transformed geometry, and
                // contours with null or empty geometry are left out.
                IEnumerable<PolylineDefinition> pl = from i in f.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from end in pl orderby end.Vertices.Length descending select end;
                // Sorting by vertex count descending and taking Last selects the contour with the
                // fewest vertices, the later one on a tie. When no contour qualifies, Last throws
                // InvalidOperationException.
                var smallest = (from end in outer select end).Last();
                // Drops every vertex equal to the first one within DoubleHelpers tolerance,
                // including the first, so a ring A,B,C,D,A yields B,C,D.
                var l2 = from i in smallest.Vertices where !DoubleHelpers.EqualTo(i.X, smallest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y, smallest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z, smallest.Vertices[0].Z) select i;
                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = f.Width(out failed);

                if (null != points)
                {
                    // Both coordinate queries are deferred; each Max and Min call below walks
                    // points again.
                    IEnumerable<double> px = from i in points select i.X;
                    IEnumerable<double> py = from i in points select i.Y;

                    // The comparison is ordinal and case-sensitive, so only the exact text
                    // "Stud_Joist" takes the Y-span branch.
                    if (n.StudType == "Stud_Joist")
                    {
                        // Y span rounded to two places: Y from 0 to 3.456 gives 3.46, with
                        // SecondValue from the unrounded 3.456. The result is stored in
                        // IfcQuantityLength1, and IfcQuantityLength is not set.
                        return new InterResult()
                        {
                            IfcQuantityLength1 = new CalculateResult()
                            {
                                Value = System.Math.Round(py.Max() - py.Min(), 2),
                                unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter,
                                SecondValue = ConvertLongToDisplayString(py.Max() - py.Min())
                            },
                            IfcQuantityWidth = new CalculateResult()
                            {
                                Value = width,
                                unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter,
                                SecondValue = ConvertLongToDisplayString(width)
                            }
                        };
                    }
                    else
                        return new InterResult()
                        {
                            IfcQuantityLength = new CalculateResult()
                            {
                                Value = System.Math.Round(px.Max() - px.Min(), 2),
                                unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter,
                                SecondValue = ConvertLongToDisplayString(px.Max() - px.Min())
                            },
                            IfcQuantityWidth = new CalculateResult()
                            {
                                Value = width,
                                unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter,
                                SecondValue = ConvertLongToDisplayString(width)
                            }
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
