/*
 * Stores a double value, an integer count and a unit-type string on top of CalculateData. Each
 * property reads and writes its own private field with no checks and no change notification.
 */
namespace BriraLin.RAC.UserInterfaces.UI.DataFilters.ViewModels
{
    using BriraLin.RAC.UserInterfaces.Common.Converters;
    using BriraLin.RAC.UserInterfaces.UI.DataFilters.Models.DataFilter;

    using C1.WPF.C1Chart;

    using IRevitModelManager = BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager;

    internal class DataComputationViewModel : CalculateData
    {
        private double customValue;

        private int customUnit;

        private string customUnitType;

        public double CustomValue
        {
            get { return customValue; }
            set { customValue = value; }
        }

        /// <summary>
        /// Count is the only way to read or write the customUnit field.
        /// </summary>
        public int Count
        {
            get { return customUnit; }
            set { customUnit = value; }
        }

        public string CustomUnitType
        {
            get { return customUnitType; }
            set { customUnitType = value; }
        }
    }
}
