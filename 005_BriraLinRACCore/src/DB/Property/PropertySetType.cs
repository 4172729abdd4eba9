namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// Who sets a component's value: the system's calculation, or data taken over from the model.
    /// </summary>
    public enum PropertySetType
    {
        SystemCalc = WhoDecideFlag.Analysis,
        ImportData = WhoDecideFlag.Translate
    }
}
