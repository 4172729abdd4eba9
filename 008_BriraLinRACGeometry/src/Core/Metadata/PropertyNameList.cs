namespace BriraLin.RAC.GlobalValues
{
    /// <summary>
    /// 几何导出元数据 BaseName 的值。
    /// </summary>
    public static class PropertyNameList
    {
        public const string BanGeometry = "BanGeometry";
    }
}
