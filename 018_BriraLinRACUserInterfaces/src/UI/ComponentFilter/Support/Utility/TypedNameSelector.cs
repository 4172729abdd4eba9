namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The typed name of a family library element (whose conditions are not evaluated on idle).
    /// </summary>
    public static class TypedNameSelector
    {
        public const string FAMILYLIBRARYELEMENT = "FamilyLibraryElement";
    }
}
