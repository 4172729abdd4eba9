namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// How the save window saves a method.
    /// </summary>
    public enum SaveType
    {
        /// <summary>
        /// As a new template.
        /// </summary>
        SaveAsNew,

        /// <summary>
        /// Only the component name of the picked method, for recalculating its quotas.
        /// </summary>
        RecalculateQuota
    }
}
