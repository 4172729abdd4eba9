namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// A wall of another product's construction output with its rebar layers (0, 1 or 2).
    /// </summary>
    public class FWallCompGroup
    {
        public string WallName { get; set; }
        public int Rebar { get; set; }
    }
}
