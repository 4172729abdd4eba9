/*
 * Adds the inner length of the RType object to the outer length of the SType object, both taken at
 * c.PointX and c.PointY, then divides the sum by c.SZ / 3937 to give a whole number.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "JMXZ")]
    public class JmxzCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var r = c.Obj(_.RType).InnerLen(c.PointX, c.PointY) +
                    c.Obj(_.SType).OuterLen(c.PointX, c.PointY);
            // The int cast drops any fraction toward zero, so a quotient of 5.8 yields 5.
            var v = (int)(r / (c.SZ / 3937));
            return new InterResult(v);
        }
    }
}
