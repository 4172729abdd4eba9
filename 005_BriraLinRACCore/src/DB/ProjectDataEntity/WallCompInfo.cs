namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// The wall of a wall mesh group: its name and length.
    /// </summary>
    public class WallCompInfo
    {
        public string WallName { get; set; }
        public double Length { get; set; }
    }
}
