
/*
 * Report entry for a chapter, adding its name and ordering information to the shared report item
 * base.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    class ChapterReportItem : ReportItemBase
    {
        public string Name
        {
            get;
            set;
        }

        public ChapterOrderInfo ChapterOrderInfo
        {
            get;
            set;
        }
    }
}
