/*
 * Takes the largest distance from the BG object to c.Floor and, in one SUP case, subtracts half of
 * c.OWidth times UnitUtil.Unit1, returning the value rounded to six decimals.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "R")]
    public class RadiusCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var sup = c.Obj(_.SUP);
            // A missing SUP object gives a null result, not InterResult.Empty.
            if (sup == null) return null;

            var R = c.Obj(_.BG).DistanceTo(c.Floor).Max();
            // Half the scaled width comes off only when IsOnPlane(0) equals 1 and PlaneOuterLength
            // is zero; for example, a maximum of 8 with OWidth * Unit1 of 2 gives 7.
            R = R - (sup.IsOnPlane(0) == 1 && sup.PlaneOuterLength == 0 ? c.OWidth * UnitUtil.Unit1 / 2 : 0);
            return new InterResult(Math.Round(R, 6));
        }
    }
}
