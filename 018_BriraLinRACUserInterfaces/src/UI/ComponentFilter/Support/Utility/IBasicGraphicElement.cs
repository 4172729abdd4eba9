namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// An element outlined in the view.
    /// </summary>
    public interface IBasicGraphicElement
    {
    }
}
