using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Resources.Help
{
    /// <summary>
    /// A rule dialog opened from the context menu: whether it is open, how it was left.
    /// </summary>
    public interface IView
    {
        bool IsOpened { get; }

        bool? IsSuccessful { get; }

        string Title { get; set; }

        WindowState WindowState { get; set; }
    }
}
