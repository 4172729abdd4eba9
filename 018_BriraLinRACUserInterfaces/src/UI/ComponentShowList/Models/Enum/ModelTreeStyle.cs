namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum
{
    public enum ModelTreeStyle
    {
        /// <summary>
        /// This selects which layout the model tree uses.
        /// </summary>
        BriraLin,
        Revit,
        /// <summary>
        /// The model pane's names: the component tree (BriraLin) and the tree of what the view shows (Revit).
        /// </summary>
        ModelElementTree = BriraLin,
        ViewModelTree = Revit
    }
}
