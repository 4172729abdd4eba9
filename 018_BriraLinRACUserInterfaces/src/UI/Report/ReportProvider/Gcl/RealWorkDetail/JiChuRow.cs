/*
 * Report row for the JiChu table, adding the calculator Note to the shared row fields.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    internal class JiChuRow : RealWorkRowBase
    {
        private string note;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }
    }
}
