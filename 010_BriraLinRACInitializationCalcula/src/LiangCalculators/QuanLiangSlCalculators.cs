/*
 * Computes a length and a width for a framing element, and for beams with thickness and centerline
 * data also a height. The smallest transformed contour, minus points equal to its start point,
 * goes to the inherited contourFuncThreshold delegate. The last two returned points give the
 * length through IndicateRawLength, and the geometry's Width call gives the width. For beams, the
 * slope of the first Thickness entry and the X reach of the standard centerlines' endpoints
 * produce the height. A missing delegate or a null point set returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "SL"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSlCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // A component that is not an ElementFraming leaves f null, and the contour query
            // throws on f.FramingGenericGeometry.
            ElementFraming f = c.Component as ElementFraming;

            if (null != contourFuncThreshold)
            {
                // Only the first transformed polyline of each contour is kept; contours with null
                // or empty geometry are skipped.
                IEnumerable<PolylineDefinition> pl = from i in f.FramingGenericGeometry.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from   end in pl orderby end.Vertices.Length descending select end;
                // Descending vertex count followed by Last yields the contour with the fewest
                // vertices, taking the later one on a tie. Last throws InvalidOperationException
                // when no contour qualifies.
                var smallest = (from end in outer select end).Last();
                // Excludes each vertex equal to the first one within DoubleHelpers tolerance, the
                // first included, so A,B,C,D,A is passed on as B,C,D.
                var l2 = from i in smallest.Vertices where !DoubleHelpers.EqualTo(i.X,smallest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y,smallest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z,smallest.Vertices[0].Z )select i;
                // The delegate receives a deferred query, and its result is null-checked before
                // any quantity is built.
                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);
                bool failed = false;
                double width = f.FramingGenericGeometry.Width(out failed);
                if (null != points)
                {
                    // count addresses the last two returned points. Every length below is
                    // IndicateRawLength of the points at count-1 and count-2, so at least two
                    // points are needed: five points use indices 4 and 3. ElementAt walks the
                    // sequence again for each call.
                    int count = points.Count();
                    // Only an ElementBeam can get a height; any other framing element gets just
                    // length and width.
                    if (f is ElementBeam)
                    {
                        ElementBeam beam = f as ElementBeam;
                        double slope = 0d;
                        // A beam whose BeamGeometricalData.Thickness is null gets length and width
                        // only.
                        if (null != beam.BeamGeometricalData.Thickness)
                        {
                            // The slope comes from the first Thickness entry, or 0 when the list
                            // is empty, in which case the height works out to 0. It is read as
                            // degrees in the height formula.
                            slope = (from i in beam.BeamGeometricalData.Thickness select i.Slope).FirstOrDefault();
                            // Collects the point list of each CenterlineStandard entry whose
                            // Centerline is non-null and non-empty.
                            var centerlinestandard = from i in beam.BeamGeometricalData.CenterlineStandard where i.Centerline != null && i.Centerline.Count() > 0 select i.Centerline;
                            if (null != centerlinestandard)
                            {
                                // Takes the first and last point of each centerline that has more
                                // than one point.
                                IEnumerable<Triple> length = from i in centerlinestandard where i.Count() > 1 from p in new[] { i[0], i[i.Count() - 1] } select p;
                                // px holds the X of every endpoint taken above, so px.Max() -
                                // px.Min() is the X reach across all centerlines together.
                                IEnumerable<double> px = from i in length select i.X;
                                // Height is tan(slope in radians) times that X reach, rounded to
                                // two places: slope 30 and reach 4 give 0.5774 × 4 = 2.31, and
                                // SecondValue uses the unrounded 2.309. The length is not rounded.
                                return new InterResult()
                                {
                                    IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2)), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2))) },
                                    IfcQuantityWidth = new CalculateResult() { Value = width, unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) },
                                    IfcQuantityHeight = new CalculateResult() { Value =System.Math.Round(Math.Tan(System.Math.PI*slope*1d/180)*(px.Max() - px.Min()),2),unit=f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter,SecondValue = ConvertLongToDisplayString(Math.Tan(System.Math.PI*slope*1d/180)*(px.Max() - px.Min())) }
                                };
                            }
                            else
                                return new InterResult()
                                {
                                    IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2)), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2))) },
                                    IfcQuantityWidth = new CalculateResult() { Value = width, unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) }
                                };

                        }
                        else 
                            return new InterResult()
                            {
                                IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2)), unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(count - 1), points.ElementAt(count - 2))) },
                                IfcQuantityWidth = new CalculateResult() { Value = width, unit = f.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter, SecondValue = ConvertLongToDisplayString(width) }
                            };
                    }
                    else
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
