using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.View
{
    /// <summary>
    /// The model-check error report: one row per finding the project model keeps.
    /// </summary>
    public partial class ModelCheckErrorReport : BimWindowBase
    {
        public ModelCheckErrorReport(ModelCheckingErrorReport report)
        {
            InitializeComponent();
            DataContext = report;
        }
    }
}
