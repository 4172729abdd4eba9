using System.Windows;
using System.Windows.Media;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    public partial class ListOfComponentWindow
    {
        /// <summary>
        /// The list of the current model's components with the statistic of the define the
        /// result check stands on (the document is the one the command runs in).
        /// </summary>
        public ListOfComponentWindow(StatisticWindow statisticWindow, Document document)
            : this()
        {
            ViewModel = MefContainer.Container.GetExportedValue<ListOfComponentWindowViewModel>();
            ViewModel.Initialize(statisticWindow);
        }

        /// <summary>
        /// The window's scale from its units to the screen's pixels (identity until it is shown).
        /// </summary>
        public Matrix DeviceMetrics
        {
            get
            {
                var source = PresentationSource.FromVisual(this);
                return source == null || source.CompositionTarget == null ? Matrix.Identity : source.CompositionTarget.TransformToDevice;
            }
        }

        /// <summary>
        /// The scale of the last component list made.
        /// </summary>
        public static Matrix LastDeviceMetrics { get; private set; }
    }
}
