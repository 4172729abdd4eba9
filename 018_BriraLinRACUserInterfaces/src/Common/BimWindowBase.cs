/*
 * A WPF window base that, once loaded, lets subscribers supply a data context, then sets its icon
 * from an embedded resource and asks to centre on its owner. The static helper gives any window a
 * native owner for that centring.
 */
using System.Windows;
using System.Windows.Media;
using System;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public class BimWindowBase : Window 
    {
        private readonly ImageSource _originalIcon;

        /// <summary>
        /// Raised when the window is loaded, before it is shown.
        /// </summary>
        public event EventHandler<PreinitializeWindowEventArgs> PreinitializeWindowEvent;

        public BimWindowBase()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate. Only a
            // non-null DataContext from the handlers replaces the current one, so with no
            // subscribers the existing context stays.
            var handler = PreinitializeWindowEvent;
            if (handler != null)
            {
                var args = new PreinitializeWindowEventArgs();
                handler(this, args);
                if (args.DataContext != null) DataContext = args.DataContext;
            }
            Icon = "/BriraLin.RAC.UserInterfaces;component/Resources/logo2.png".CreateBitmapIcon();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// The window opens over the host's main window.
        /// </summary>
        public static void EnsureLocation(Window window, BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands.HostMainWindow mainWindow)
        {
            // The owner is set from mainWindow's native handle, which CenterOwner on the next line
            // then centres against.
            new System.Windows.Interop.WindowInteropHelper(window).Owner = mainWindow.Handle;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
