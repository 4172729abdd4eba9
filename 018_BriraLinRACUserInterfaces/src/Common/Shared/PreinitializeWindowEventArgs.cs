using System;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Raised by BimWindowBase before it is first shown; a DataContext a handler gives becomes the window's.
    /// </summary>
    public class PreinitializeWindowEventArgs : EventArgs
    {
        public object DataContext { get; set; }
    }
}
