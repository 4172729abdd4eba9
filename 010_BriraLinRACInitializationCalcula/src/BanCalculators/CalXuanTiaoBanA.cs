/*
 * Returns an InterResult telling the caller how to treat each property of a
 * ComponentType.XUAN_TIAO component with key "A", sometimes writing the value first. Calculate
 * branches on c.Property.PropID: 50 is skipped, 51 measures a straight distance across the
 * element's CenterLine, and 52 gets fixed text plus double.MinValue. PropID 53 derives a number
 * from entry "1" of c.ComponentFrom only when entry "18" equals a set literal. Other PropIDs
 * return CACULATE.
 */
using System;


using System.Linq;


using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;

using System.ComponentModel.Composition;

using BriraLin.Framework;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core;


namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.XUAN_TIAO, "A")]
    public class CalXuanTiaoBanA : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            ////板长
            if (c.Property.PropID == 50)
            {
                return InterResult.SKIP;
            }
            else if (c.Property.PropID == 51)
            {
                try
                {
                    // A missing property, a value that is not a CurveLoop, or an empty loop (First
                    // throws) all reach the catch, which returns CACULATE without setting a
                    // length.
                    var centerLinePoints = (CurveLoop)RvtUtils.GetProperty(c.Element, "CenterLine");

                    var firstCurve = centerLinePoints.First();
                    var lastCurve = centerLinePoints.Last();
                    var firstPoint = firstCurve.GetEndPoint(0);
                    var lastPoint = lastCurve.GetEndPoint(lastCurve.IsBound ? 1 : 0);

                    // This is the chord, not the path length: a loop from (0,0,0) via (3,0,0) to
                    // (3,4,0) gives 5, not 7, and an unbound last curve contributes its start
                    // point.
                    var length = firstPoint.DistanceTo(lastPoint);
                    c.Property.DoubleValue = length;

                    return InterResult.SKIP;
                }
                catch (Exception e)
                {
                    return InterResult.CACULATE;
                }
            }
            //// 板厚
            else if (c.Property.PropID == 52)
            {
                c.Property.TextValue = "(见备注)";
                c.Property.DoubleValue = double.MinValue;

                return InterResult.SKIP;
            }
            else if (c.Property.PropID == 53)
            {
                if (c.ComponentFrom["18"] != null)
                {

                    if (c.ComponentFrom["18"].Value == "切头切尾(二烫口)")
                    {
                        try
                        {
                            // Example: child "6" of entry "1" = 100 and child "8" = 10 give 100 -
                            // 2*10 = 80; a missing entry throws and the catch returns FALSE.
                            c.Property.DoubleValue = c.ComponentFrom["1"]["6"].DoubleValue - 2 * c.ComponentFrom["1"]["8"].DoubleValue;

                            // Reads the property's Value after the assignment above and, on an
                            // exact match with this literal, resets the number to 0.
                            if (c.Property.Value == "-3.79E-005")
                            {
                                c.Property.DoubleValue = 0;
                            }

                            return InterResult.CACULATE;
                        }
                        catch (Exception)
                        {
                            return InterResult.FALSE;
                        }
                    }
                    else
                    {
                        try
                        {
                            return InterResult.SKIP;
                        }
                        catch (Exception)
                        {

                            return InterResult.FALSE;
                        }
                    }
                }
                else
                return InterResult.CACULATE;
            }

            return InterResult.CACULATE;
        }
    }
}
