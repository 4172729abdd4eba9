namespace BriraLin.RAC.Core.DataEntity.ProjectDataEntity
{
    /// <summary>
    /// What a screen did with a project entity.
    /// </summary>
    public enum ModifyType
    {
        None,
        Add,
        Update,
        Delete,
        Copy
    }
}
