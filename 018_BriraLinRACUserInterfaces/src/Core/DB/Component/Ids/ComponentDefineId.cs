namespace BriraLin.RAC.Core.DB.Component.Ids
{
    /// <summary>
    /// Names of the defines and attributes whose stored values DataProvider.List_DataOptionAttrs lists.
    /// </summary>
    public static class ComponentDefineId
    {
        public const string Define_QdMethod = "QdMethod";

        public const string Attr_Symc_QdMethodId = "QdMethodId";
    }
}
