namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// The kinds of a finish's exchange record (wumian: a roof).
    /// </summary>
    public enum WallType
    {
        wumian
    }
}
