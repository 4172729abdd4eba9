using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
    public partial class ErrorMessageViewModel
    {
        private readonly ObservableCollection<ErrorMessageItemViewModel> _errorMessageCollection = new ObservableCollection<ErrorMessageItemViewModel>();

        /// <summary>The findings the window holds (let go when it closes).</summary>
        public ObservableCollection<ErrorMessageItemViewModel> ErrorMessageCollection
        {
            get { return _errorMessageCollection; }
        }

        /// <summary>What a check prepared to send to the cost program, if any; null when nothing was prepared.</summary>
        public TotalDataOutModel TotalDataOutModel { get; set; }
    }

    /// <summary>
    /// The sheets a check prepared for the cost program, by key: each value holds its names and
    /// numbers (index 0-1 the sheet's numbers, 2 its file name, 4 its title).
    /// </summary>
    public class TotalDataOutModel
    {
        private readonly Dictionary<string, string[]> _resultSendGclZaojia = new Dictionary<string, string[]>();

        public Dictionary<string, string[]> ResultSendGclZaojia
        {
            get { return _resultSendGclZaojia; }
        }
    }
}
