using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using UnitType = Autodesk.Revit.DB.UnitType;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// Quantities of an element as the slab adapters read them.
    /// </summary>
    public static class PubFunc
    {
        /// <summary>
        /// The volume of the element's solids (its materials' volume together), in cubic feet.
        /// </summary>
        public static double GetSumOfMaterialVolume(IElement element)
        {
            return BasePropAdapter.Solids(element).Sum(s => s.Volume);
        }

        /// <summary>
        /// A value in Revit's internal units in the units the properties keep: lengths in
        /// millimetres, areas in square metres, volumes in cubic metres; other values as they are.
        /// </summary>
        public static double UnitHelperCovertToDB(double value, UnitType unitType)
        {
            switch (unitType)
            {
                case UnitType.UT_Length:
                    return value * 304.8;
                case UnitType.UT_Area:
                    return value * 0.09290304;
                case UnitType.UT_Volume:
                    return value * 0.028316846592;
                default:
                    return value;
            }
        }
    }
}
