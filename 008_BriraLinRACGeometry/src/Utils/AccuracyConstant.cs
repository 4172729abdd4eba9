namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// 几何精度常量。
    /// </summary>
    internal static class AccuracyConstant
    {
        /// <summary>
        /// 尺寸容差（内部单位）：距离小于它的两点视为重合。
        /// </summary>
        internal const double DIMENSION_TOLERANCE = 0.01;
    }
}
