namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// What a message of the add-in's message manager tells.
    /// </summary>
    public enum MessageToken
    {
        构件树改变
    }
}
