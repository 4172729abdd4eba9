/*
 * Computes a length and a width for a composite component from its first primary framing child.
 * That child's smallest transformed contour, minus points equal to its start point, is given to
 * the inherited contourFuncThreshold delegate. The length is IndicateRawLength between the first
 * two returned points, and the child's Width gives the width. A missing delegate or a null point
 * set gives null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "SR"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSrCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The as cast gives null for a component that is not an ElementInstance, and
            // n.Elements then throws.
            ElementInstance n = c.Component as ElementInstance;

            if (null != contourFuncThreshold)
            {
                // Only children whose FramingFunctionalRole is in ElementFraming.primaryMemberEnum
                // qualify, and the first one is used. With no qualifying child, or one that is not
                // a FramingGenericGeometry, f is null and f.Contours throws a
                // NullReferenceException.
                FramingGenericGeometry f = (from i in n.Elements where i is BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming where (from y in BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming.ElementFraming.primaryMemberEnum select y).Contains(i.Parameters.FramingFunctionalRole) select i).FirstOrDefault() as FramingGenericGeometry;

                IEnumerable<PolylineDefinition> pl = from i in f.Contours where i != null && i.TransformedGeometry != null && i.TransformedGeometry.Count() > 0 select i.TransformedGeometry.First();
                var outer = from p in pl orderby p.Vertices.Length descending select p;
                // The sort puts the most vertices first, so Last returns the contour with the
                // fewest, the later one on a tie. Last throws InvalidOperationException when there
                // is no contour to choose.
                var smalllest = (from end in outer select end).Last();

                // Drops each vertex that matches the first vertex within DoubleHelpers tolerance,
                // the first one included.
                var l2 = from i in smalllest.Vertices where !DoubleHelpers.EqualTo(i.X, smalllest.Vertices[0].X) || !DoubleHelpers.EqualTo(i.Y, smalllest.Vertices[0].Y) || !DoubleHelpers.EqualTo(i.Z, smalllest.Vertices[0].Z) select i;
                IEnumerable<vertex> points = contourFuncThreshold.Invoke(l2);

                bool failed = false;
                double width = f.Width(out failed);
                if (null != points)
                {
                    // Length uses the points at indices 1 and 0, so at least two points are
                    // needed. The length carries no SecondValue, while the width does.
                    return new InterResult() 
                    { 
                        IfcQuantityLength = new CalculateResult() { Value = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.IndicateRawLength(points.ElementAt(1), points.ElementAt(0)), unit = n.PropertiesInUnits == DisplayUnitSystem.Feet ? DisplayUnitType.FootUSMeasure : DisplayUnitType.Meter },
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
