namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum
{
    public enum ModelTreeStyle
    {
        /// <summary>
        /// This selects which layout the model tree uses.
        /// </summary>
        BriraLin,
        Revit
    }
}
