namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces
{
    /// <summary>
    /// Which templates a template provider offers.
    /// </summary>
    public enum MethodTemplateProviderType
    {
        /// <summary>
        /// Its own templates.
        /// </summary>
        StandardProvider,

        /// <summary>
        /// The model's rule database's templates.
        /// </summary>
        ModelProvider
    }
}
