namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// Whether a component is drawn by a system family of the model (walls, slabs ...) or by a loadable family
    /// inserted into it (doors, windows, bay windows ...).
    /// </summary>
    public enum ComponentFamilyType
    {
        SystemFamilies,
        InsertedFamilies
    }
}
