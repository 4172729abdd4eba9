/*
 * A plain holder for one level entry: its id, name, two heights and a selection flag. It derives
 * from NotificationObject, but every setter here only stores the value and raises no
 * PropertyChanged.
 */
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    public class LevelItem : NotificationObject
    {
        /// <summary>
        /// The project layer (storey) of the entry.
        /// </summary>
        public System.Guid LevelID { get; set; }

        private double _levelHeight;
        public double LevelHeight
        {
            get { return _levelHeight; }
            set { _levelHeight = value; }
        }

        private double _levelOriginHeight;
        /// <summary>
        /// Kept separately from LevelHeight; nothing in this class keeps the two values in step.
        /// </summary>
        public double LevelOriginHeight
        {
            get { return _levelOriginHeight; }
            set { _levelOriginHeight = value; }
        }

        private string _levelName;
        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }

        private bool _isSelected;
        /// <summary>
        /// Set and read directly, with no change notification to bound controls.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
    }
}
