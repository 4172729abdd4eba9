namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The part of the model the link-document window works on.
    /// </summary>
    public enum ECheckModelPart
    {
        /// <summary>The models linked into the project.</summary>
        ModelLink,
        /// <summary>The project's own components.</summary>
        ModelElement
    }
}
