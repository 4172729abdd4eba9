namespace BriraLin.RAC.Core.DataContract.AutoLayoutDataContract
{
    /// <summary>
    /// How a ring-beam (圈梁) rule picks its walls by thickness, from the rule's two values (mm).
    /// The values match QuanLiangRuleData.SelectedRule (rule one to three, then the special rule);
    /// Null keeps the rule's WallThickMore..WallThickLess range.
    /// </summary>
    public enum WallRuleType
    {
        Null = 0,

        /// <summary>
        /// 规则一: walls from value one up to value two thick (value one is the smaller).
        /// </summary>
        LessEqualThan = 1,

        /// <summary>
        /// 规则二: walls value one thick.
        /// </summary>
        AutoEqualWallThick = 2,

        /// <summary>
        /// 规则三: walls from value two up to value one thick (value one is the greater).
        /// </summary>
        GreatEqualThan = 3,

        /// <summary>
        /// 特殊布置: walls value one thick.
        /// </summary>
        Special = 4,
    }
}
