namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The parameters a found component's price and weight are read from.
    /// </summary>
    public static class ParameterName
    {
        public const string Price = "价格";
        public const string Weight = "重量";
        public const string WuZhuangJunZhong = "均重";
    }
}
