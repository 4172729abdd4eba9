namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// How a component was created: converted from an existing model or placed by automatic layout.
    /// </summary>
    public enum ComponentCreateMode
    {
        Translate,
        AutoLayout,
        /// <summary>
        /// Made from a template, tied to no Revit element.
        /// </summary>
        Template,

        // Created from a Revit element.
        Revit = Translate,
    }
}
