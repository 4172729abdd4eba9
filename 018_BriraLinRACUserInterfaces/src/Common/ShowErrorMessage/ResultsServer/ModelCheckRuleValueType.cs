namespace BriraLin.RAC.Services
{
    /// <summary>Whether a rule's value is one of a list (Enum) or read from the element's parameter (Collection).</summary>
    public enum ModelCheckRuleValueType
    {
        Enum,
        Collection
    }
}
