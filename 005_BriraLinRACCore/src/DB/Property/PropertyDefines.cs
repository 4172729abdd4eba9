namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// Codes of component properties the calculators read or report by name (a property's code is the
    /// key of its item and of its result).
    /// </summary>
    public static class PropertyDefines
    {
        /// <summary>
        /// 墙的叠层厚度
        /// </summary>
        public const string SlDhd = "SlDhd";

        /// <summary>
        /// 墙的平均高度
        /// </summary>
        public const string SlDpjg = "PJG";
    }
}
