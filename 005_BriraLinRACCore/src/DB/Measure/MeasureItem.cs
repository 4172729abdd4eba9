namespace BriraLin.RAC.Core.DB.Measure
{
    /// <summary>
    /// 工程量表
    /// </summary>
    public class MeasureItem
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 工程量名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 图元编号
        /// </summary>
        public string Tybh { get; set; }

        /// <summary>
        /// 定额编号
        /// </summary>
        public string Dfbh { get; set; }

        /// <summary>
        /// 是否输出
        /// </summary>
        public bool IsOutput { get; set; } = true;
    }
}
