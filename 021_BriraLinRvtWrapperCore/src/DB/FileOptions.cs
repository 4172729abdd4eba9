namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// Saving a model: the extension of a Revit model file.
    /// </summary>
    public static class SaveAsOptions
    {
        public const string DefaultExtenstion = ".rvt";
    }

    /// <summary>
    /// Loading a family: the extension of a Revit family file.
    /// </summary>
    public static class LoadAsFamilyOptions
    {
        public const string DefaultExtenstion = ".rfa";
    }
}
