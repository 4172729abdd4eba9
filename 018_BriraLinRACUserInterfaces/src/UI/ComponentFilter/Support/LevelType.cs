namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// How a level's found components are outlined: a normal storey, or the mixed "other" level.
    /// </summary>
    public enum LevelType
    {
        Normal,
        Mixed
    }
}
