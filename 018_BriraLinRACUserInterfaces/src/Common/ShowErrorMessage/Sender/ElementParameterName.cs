namespace BriraLin.RAC.UserInterfaces.Common.Sender.Model.IncomingMessage
{
    /// <summary>One element parameter named to the locate helper library.</summary>
    public class ElementParameterName
    {
    }
}
