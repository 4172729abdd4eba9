namespace BriraLin.RAC.Core.RevitStat
{
    /// <summary>
    /// The kinds of statistics the statistics window draws over the calculated component instances
    /// of the project, one statistics grid each.
    /// </summary>
    public enum StatRevitInstanceType
    {
        /// <summary>
        /// 实物工程量明细划分: the calculated quantities of the instances, divided by component type and
        /// layer.
        /// </summary>
        RealEngDetailDivision
    }
}
