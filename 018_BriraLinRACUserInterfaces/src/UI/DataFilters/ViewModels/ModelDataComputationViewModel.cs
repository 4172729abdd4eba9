/*
 * Adds a string-keyed map of doubles; only this class can replace the map.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.DataFilters.ViewModels
{
    internal class ModelDataComputationViewModel : DataComputationViewModel
    {
        public IDictionary<string, double> Values { get; private set; }
    }
}
