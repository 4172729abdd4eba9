namespace com.ixrania.zaojia.commonmodel
{
    /// <summary>
    /// The cost program's (造价) work codes of the bills of quantities: walls (砌筑墙体, 0104).
    /// </summary>
    public static class WorkCode
    {
        public const string QIANGQIAN = "0104";
    }
}
