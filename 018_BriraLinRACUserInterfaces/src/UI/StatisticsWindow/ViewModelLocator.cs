using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    /// <summary>
    /// The statistics' view-model locator: the component instance the statistics has current, the
    /// one the component lookup (StatisticLookupUtils) selects and shows in Revit.
    /// </summary>
    public class ViewModelLocator
    {
        private static readonly ViewModelLocator locator = new ViewModelLocator();

        public static ViewModelLocator Locator
        {
            get { return locator; }
        }

        /// <summary>
        /// The current component instance (null: none).
        /// </summary>
        public ModelInstance CurComponentInstance { get; set; }
    }
}
