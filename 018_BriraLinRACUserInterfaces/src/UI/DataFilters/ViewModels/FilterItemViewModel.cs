/*
 * Generic CalculateData item that holds a settable list of T entries.
 */
using System.Collections.Generic;

using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.DataFilters.Models.DataFilter;

namespace BriraLin.RAC.UserInterfaces.UI.DataFilters.ViewModels
{
    internal class FilterItemViewModel<T> : CalculateData
    {
        public IList<T> Items { get; set; }
    }
}
