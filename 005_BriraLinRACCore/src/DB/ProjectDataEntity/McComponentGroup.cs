namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// A wall mesh group of another product's construction output: its wall, block count and quota
    /// quantity; no component of this product makes one.
    /// </summary>
    public class McComponentGroup
    {
        public WallCompInfo wallCompInfo { get; set; }
        public int BlockCount { get; set; }
        public double QuotaValue { get; set; }
    }
}
