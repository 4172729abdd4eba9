using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.USP.Total.Windows
{
    /// <summary>
    /// A form of a collaboration platform's work with the host: its window.
    /// </summary>
    public abstract class WorkFormBase
    {
        private readonly string _title;
        private Window view;

        protected WorkFormBase(string title)
        {
            _title = title;
        }

        public Window View
        {
            get { return view ?? (view = new BimWindowBase { Title = _title, DataContext = this }); }
        }
    }

    /// <summary>
    /// The work in the host; its main window is the one shared.
    /// </summary>
    public class RevitWorkForm : WorkFormBase
    {
        private static RevitWorkForm main;

        public RevitWorkForm()
            : base("Revit工作")
        {
        }

        public static Window MainForm
        {
            get { return (main ?? (main = new RevitWorkForm())).View; }
        }
    }

    public class InteropWorkForm : WorkFormBase
    {
        public InteropWorkForm()
            : base("互导工作")
        {
        }
    }

    public class InteropCheckBoxForm : WorkFormBase
    {
        public InteropCheckBoxForm()
            : base("互导选择")
        {
        }
    }

    public class InteropColumnSelForm : WorkFormBase
    {
        public InteropColumnSelForm()
            : base("互导列选择")
        {
        }
    }
}
