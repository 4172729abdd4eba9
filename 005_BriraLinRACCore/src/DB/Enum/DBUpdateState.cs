namespace BriraLin.RAC.Core.DB.Enum
{
    /// <summary>
    /// What saving the project does with a value's stored row.
    /// </summary>
    public enum DBUpdateState
    {
        NONE,
        DELETE_IMAGE
    }
}
