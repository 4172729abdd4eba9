namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The typed name of a family library element (whose conditions are not evaluated on idle).
    /// </summary>
    public static class TypedNameSelector
    {
        public const string FAMILYLIBRARYELEMENT = "FamilyLibraryElement";
    }

    /// <summary>
    /// The value name choosing the type (the Revit family list is rebuilt for it).
    /// </summary>
    public static class ComponentCommonName
    {
        public const string TYPE = "类型";
    }

    /// <summary>
    /// The name of the mixed "other" level.
    /// </summary>
    public static class ComponentName
    {
        public const string QiTaHunHe = "其他混合";
    }

    /// <summary>
    /// The parameters a found component's price and weight are read from.
    /// </summary>
    public static class ParameterName
    {
        public const string Price = "价格";
        public const string Weight = "重量";
        public const string WuZhuangJunZhong = "均重";
    }
}
