/*
 * A WPF window exported through MEF, with a new instance for each import, whose
 * FailuresCountViewModel property MEF fills in after the constructor has run.
 */
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FailuresCountView : BimWindowBase
    {
        [Import]
        public FailuresCountViewModel FailuresCountViewModel { get; set; }

        /// <summary>
        /// The imported view model is still null while the constructor runs, so nothing here may
        /// use it.
        /// </summary>
        public FailuresCountView()
        {
            InitializeComponent();
        }
    }
}
