/*
 * Report entry that adds a component type to the shared report item base.
 */
using NPOI.HPSF;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    class ComponentReportItem : ReportItemBase
    {
        public BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType
        {
            get;
            set;
        }
    }
}
