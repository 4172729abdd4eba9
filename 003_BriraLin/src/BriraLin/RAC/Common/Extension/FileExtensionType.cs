namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// Project file kinds; members are implicit ints from zero, so inserting one renumbers those
    /// after it.
    /// </summary>
    public enum FileExtensionType
    {
        Document,
        JieGuoKu,
        CalculateRule,
        Method,
        GclData,
        MappingPlan,
        ComponentMappingRule,
        MaterialMappingRule,
        FamilyParameterMappingRule,
        CustomConvertData,
        MappingRule,
        ExtensionRacGml,
        ExtensionRvt,
        ExtensionRfa
    }
}
