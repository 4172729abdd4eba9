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

        /// <summary>混凝土密度: the number the element's 混凝土密度 (else 密度) parameter holds; 0 without one.</summary>
        public static double GetHunningtumdFromElement(IElement element)
        {
            return NumberOf(element, "混凝土密度", "密度");
        }

        /// <summary>钢筋密度 of a slab opening: the number the element's 钢筋密度 parameter holds; 0 without one.</summary>
        public static double GetGangJinMiDuForBanDong(IElement element)
        {
            return NumberOf(element, "钢筋密度");
        }

        private static double NumberOf(IElement element, params string[] names)
        {
            foreach (string name in names)
            {
                IParameter parameter = element == null ? null : element.get_Parameter(name);
                if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
                {
                    return parameter.AsDouble();
                }
            }
            return 0;
        }

        /// <summary>The major version of the Revit API the add-in runs on.</summary>
        public static int GetRevitVersionNumer()
        {
            return typeof(Autodesk.Revit.DB.Element).Assembly.GetName().Version.Major;
        }
    }
}
