/*
 * Computes either a plan area or a vertical extent from the component's bounding box, choosing by
 * an "orientation" additional parameter. With no such parameter, the X by Y area is returned in
 * square meters. The same happens when the value is horizontal and IsParallelingToVector against
 * the Z direction returns non-null. Any other value, or a horizontal one with a null test result,
 * returns the Z span in meters. No contour or delegate is involved, and the class derives from
 * BaseCalculator.
 */
using System;
using System.Linq;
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "PBG"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangPbgCalculators : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Parameter names are matched case-insensitively through ToLower, and only the first
            // match's value is used, as text. Parameters with a null Name are skipped.
            var op = (from j in (from i in c.Component.Parameters.AdditionalParameters where i.Name!= null  && i.Name.ToString().ToLower().Equals("orientation") select i.Value.ToString()) select j).FirstOrDefault();

            if (null != op)
            {
                // Only "horizontal" in any letter case can reach the area branch. Every other
                // value takes the height branch, which passes the Z span through
                // ToCentimeterFromFeet and divides by 100: a converted 350 gives 3.5 Meter.
                if (op.ToLower().Equals("horizontal"))
                {
                    // The test vector runs from the origin along +Z, and only whether the result
                    // is null decides the branch.
                    if (null != c.Component.IsParallelingToVector(new Point3D(0, 0, 0), new Point3D(0, 0, 1000)))
                    { 
                        BriraLin.RAC.Geometry.Calculate.DB.Component.BoundingBox bi = c.Component.BoundingBox;
                        // The X and Y spans are taken from bounding box maxima minus minima, so
                        // both are zero or positive for a well-formed box.
                        var xx = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(bi.XMax - bi.XMin);
                        // The product of the two converted spans is divided by 10000 and rounded
                        // to two places: spans of 300 and 200 give 60000 / 10000 = 6.00
                        // SquareMeter.
                        double m2 = System.Math.Round(xx * BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(bi.YMax - bi.YMin) / 10000, 2);
                        return new InterResult()
                        {
                            IfcQuantityArea2 = new CalculateResult()
                            {
                                Value = m2,
                                unit = DisplayUnitType.SquareMeter
                            }
                        };
                    }else
                        return new InterResult()
                        {
                            IfcQuantityArea3 = new CalculateResult()
                            {
                                Value = System.Math.Round(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(c.Component.BoundingBox.ZMax - c.Component.BoundingBox.ZMin)/100,2),
                                unit = DisplayUnitType.Meter
                            }
                        };

                }else
                    return new InterResult()
                    {
                        IfcQuantityArea3 = new CalculateResult()
                        {
                            Value = System.Math.Round(BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(c.Component.BoundingBox.ZMax - c.Component.BoundingBox.ZMin)/100,2),
                            unit = DisplayUnitType.Meter
                        }
                    };

            }
            else
            {
                // A missing orientation parameter falls back to the same plan-area computation as
                // the horizontal case, without running the parallel test.
                BriraLin.RAC.Geometry.Calculate.DB.Component.BoundingBox bi = c.Component.BoundingBox;
                var xx = BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(bi.XMax - bi.XMin);
                double m2 = System.Math.Round(xx * BriraLin.RAC.Geometry.MathOperation.DoubleHelpers.ToCentimeterFromFeet(bi.YMax - bi.YMin) / 10000, 2);
                return new InterResult()
                {
                    IfcQuantityArea2 = new CalculateResult()
                    {
                        Value = m2,
                        unit = DisplayUnitType.SquareMeter
                    }
                };
            }
        }
    }
}
