namespace BriraLin.RAC.Core.Message
{
    /// <summary>
    /// The kind of a status message.
    /// </summary>
    public enum MessageType
    {
        Normal,
        Warning,
        Error
    }
}
