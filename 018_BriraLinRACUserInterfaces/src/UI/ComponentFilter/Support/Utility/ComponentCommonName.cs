namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The value name choosing the type (the Revit family list is rebuilt for it).
    /// </summary>
    public static class ComponentCommonName
    {
        public const string TYPE = "类型";
    }
}
