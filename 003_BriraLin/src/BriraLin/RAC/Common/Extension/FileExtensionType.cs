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
        ExtensionRfa,
        // The method (做法) database files the method screens export and import: the bill screen names the
        // extension without its dot, the quota screen with it, the import dialogs by Zip.
        MethodExtensionName,
        ExpertData,
        Zip,
        // Excel workbooks the rule screens import and export.
        [System.ComponentModel.Description(".xls")]
        Excel
    }
}
