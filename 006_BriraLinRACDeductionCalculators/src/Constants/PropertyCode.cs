namespace BriraLin.RAC.DataCore.Const
{
    /// <summary>
    /// 属性（扣减项）的编码：计算器以它导出，结果项以它命名。
    /// </summary>
    public static class PropertyCode
    {
        public const string OMKLCD = "OMKLCD";
    }
}
