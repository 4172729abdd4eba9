using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The handle of the host's main window (the process's; zero without a window).</summary>
        public IntPtr HwndPtr
        {
            get { return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; }
        }

        /// <summary>The slab being calculated (the component being calculated).</summary>
        public ModelInstance Ban
        {
            get { return CurrentInstance; }
        }

        /// <summary>The result of the calculation, where its errors are kept.</summary>
        public InterResult ResultBase
        {
            get { return InterResult; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>How grave an error of a calculation is.</summary>
    public enum CalErrorType
    {
        Warning,
        Error
    }

    public partial class InterResult
    {
        /// <summary>
        /// Records an error of the calculation in its log ("source: message"); an error (not a warning)
        /// also marks the result failed.
        /// </summary>
        public void SetError(CalErrorType type, string source, string message)
        {
            AddLogError(type + " " + source + ": " + message);
            if (type == CalErrorType.Error)
            {
                IsSucceed = false;
                ErrorMessage = message;
            }
        }
    }
}
