/*
 * Each value repeats its constant's name character for character, so a rule named through a
 * constant matches a result key written as that string; changing a name without its value, or the
 * reverse, would stop the two from matching.
 */
namespace BriraLin.RAC.Core.Enums
{
    /// <summary>
    /// 扣减规则（扣减方案）的名称；扣减计算器把它作为扣减量在结果中的项名。
    /// </summary>
    public static class SqlDefind
    {
        public const string Solution_Opening_Deduct_Area = "Solution_Opening_Deduct_Area";
        /// <summary>
        /// The Column_For_Wall entries share one long prefix and differ only in their last segment,
        /// which is kept exactly as written and not expanded.
        /// </summary>
        public const string Solution_Opening_Deduct_Column_For_Wall_Pbdal = "Solution_Opening_Deduct_Column_For_Wall_Pbdal";
        public const string Solution_Opening_Deduct_Column_For_Wall_Pbdah = "Solution_Opening_Deduct_Column_For_Wall_Pbdah";
        public const string Solution_Opening_Deduct_Column_For_Wall_Pbsdal = "Solution_Opening_Deduct_Column_For_Wall_Pbsdal";
        public const string Solution_Opening_Deduct_Column_For_Wall_Mbmrwdlve = "Solution_Opening_Deduct_Column_For_Wall_Mbmrwdlve";
        public const string Solution_Opening_Deduct_Column_For_Wall_Mbmrwmdcve = "Solution_Opening_Deduct_Column_For_Wall_Mbmrwmdcve";
        public const string Solution_Opening_Deduct_Column_For_Wall_Mbmrwdcve = "Solution_Opening_Deduct_Column_For_Wall_Mbmrwdcve";
        public const string Solution_Opening_Deduct_Column_For_Wall_Mbmrwtcve = "Solution_Opening_Deduct_Column_For_Wall_Mbmrwtcve";
        public const string Solution_Opening_Deduct_Column_For_Wall_By_Mon_Deduct = "Solution_Opening_Deduct_Column_For_Wall_By_Mon_Deduct";
    }
}
