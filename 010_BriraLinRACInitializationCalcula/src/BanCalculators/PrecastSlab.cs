using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// The options of a precast-slab piece calculation: the piece's data, whether it is new (its totals
    /// are then worked out), the rounding it takes below a limit, and whether its hollow volume is
    /// counted at 1:10 (7.1) or not (2.1).
    /// </summary>
    public class BanOption : CalculatorOptions
    {
        public PrecastSlabData oneComponentData { get; set; }

        public bool IsNew { get; set; }

        public double RoundingIfLess { get; set; }

        public bool Is1To10 { get; set; }
    }

    /// <summary>
    /// A material grade (concrete level).
    /// </summary>
    public class MaterialLevel
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The data of one precast-slab piece (mm, kg): its sizes, openings, weights, grade, where it is
    /// placed and marked, and the totals worked out for it.
    /// </summary>
    public class PrecastSlabData
    {
        public double Upper { get; set; }
        public double Lower { get; set; }
        public double Length { get; set; }
        public double? Width { get; set; }
        public double Thickness { get; set; }
        public double? WallThickness { get; set; }
        public double Height { get; set; }
        public double Basa { get; set; }
        public double OpeningRectangularByPlanView { get; set; }
        public double OpeningCircularByPlanView { get; set; }
        public double? WeightCommonConst { get; set; }
        public double? WeightSpecifiedConst { get; set; }
        public MaterialLevel ConcreteLevelIfCommon { get; set; }
        public MaterialLevel ConcreteLevelIfSpecific { get; set; }
        public int Row { get; set; }
        public XBPoint baseLocation { get; set; }
        public double? ElevationFrontZ { get; set; }
        public double? ElevationBackZ { get; set; }
        public double FrontX1 { get; set; }
        public double FrontX2 { get; set; }
        public double FrontY1 { get; set; }
        public double FrontY2 { get; set; }
        public double BackX1 { get; set; }
        public double BackX2 { get; set; }
        public double BackY1 { get; set; }
        public double BackY2 { get; set; }

        public double PlacementTotalCountValue { get; set; }
        public double RoundingValue { get; set; }
        public double? UnitWeightTotalValue { get; set; }
        public double VolumeHollowTotalValue { get; set; }
        public double VolumeHollowTotalDeductionValue { get; set; }
        public string ConcreteLevelTotalValue { get; set; }

        /// <summary>
        /// The front mark's X and Y: the place's, offset by the front mark's own.
        /// </summary>
        public double FrontX(XBPoint place)
        {
            return (place == null ? 0.0 : place.X) + FrontX1;
        }

        public double FrontY(XBPoint place)
        {
            return (place == null ? 0.0 : place.Y) + FrontY1;
        }

        public double BackX(XBPoint place)
        {
            return (place == null ? 0.0 : place.X) + BackX1;
        }

        public double BackY(XBPoint place)
        {
            return (place == null ? 0.0 : place.Y) + BackY1;
        }
    }

    public static class PrecastSlabExtensions
    {
        /// <summary>
        /// The value; 0 when it is not given.
        /// </summary>
        public static double Getd(this double? value)
        {
            return value.GetValueOrDefault();
        }
    }
}
