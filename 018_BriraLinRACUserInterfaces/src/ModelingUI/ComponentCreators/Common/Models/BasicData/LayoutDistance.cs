namespace BriraLin.RAC.Core.DataEntity.BasicDataDataEntity
{
    /// <summary>
    /// A size a layout can choose (the ring-beam screen's 规格: width x height, mm).
    /// </summary>
    public class LayoutDistance
    {
        public string Name { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
