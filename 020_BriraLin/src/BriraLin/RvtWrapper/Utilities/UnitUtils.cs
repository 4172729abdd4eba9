/*
 * Converts values between the host's internal units and a display unit, casting the wrapper unit
 * type to the host's by number and returning the host's result unchanged. One shared instance is
 * exported as IUnitUtils.
 */
using Rvt = Autodesk.Revit.DB;
using Wrapper = BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.Utilities
{
    [Export(typeof(IUnitUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UnitUtils : IUnitUtils
    {
        public double ConvertFromInternalUnits(double c, Core.DB.DisplayUnitType d)
        {
            return Rvt.UnitUtils.ConvertFromInternalUnits(c, (Rvt.DisplayUnitType)d);
        }

        public double ConvertToInternalUnits(double c, Core.DB.DisplayUnitType d)
        {
            return Rvt.UnitUtils.ConvertToInternalUnits(c, (Rvt.DisplayUnitType)d);
        }
    }
}
