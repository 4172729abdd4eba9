/*
 * Holds one failure row's file name, boolean type text and export flag. Every new row starts
 * marked for export.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels
{
    public class FailureItemViewModel
    {
        string _fileName;
        string _booleanType;
        bool _isExport;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string BooleanType
        {
            get { return _booleanType; }
            set { _booleanType = value; }
        }

        public bool IsExport
        {
            get { return _isExport; }
            set { _isExport = value; }
        }

        public FailureItemViewModel()
        {
            // New rows are included in export until the flag is cleared.
            IsExport = true;
        }
    }
}
