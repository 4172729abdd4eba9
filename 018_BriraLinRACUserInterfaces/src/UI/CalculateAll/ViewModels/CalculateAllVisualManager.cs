using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels
{
    /// <summary>
    /// The dialog's view of the filtered components above and below ground: how many stand in each.
    /// </summary>
    public class CalculateAllVisualManager : NotificationObject
    {
        private IDictionary<Category, int> _counts = new Dictionary<Category, int>();

        public IDictionary<Category, int> Counts
        {
            get { return _counts; }
        }

        public void SetView(IDictionary<Category, IList<ModelInstance>> components)
        {
            _counts = components.ToDictionary(c => c.Key, c => c.Value.Count);
            this.RaisePropertyChanged(() => this.Counts);
        }
    }
}
