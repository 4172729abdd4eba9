namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces
{
    /// <summary>
    /// A rule database's template offered for the model.
    /// </summary>
    public interface IMethodTemplateFromRevitModel
    {
        /// <summary>
        /// Whether the template exists (false for a place holder).
        /// </summary>
        bool IsExit { get; }
    }
}
