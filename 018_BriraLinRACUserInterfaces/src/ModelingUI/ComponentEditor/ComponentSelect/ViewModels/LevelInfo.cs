/*
 * Holds one bindable storey entry for level selection. The constructor copies the layer's name and
 * derives its bottom and top heights, and each setter raises a change notification so bound
 * controls update.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels
{
    public class LevelInfo : NotificationObject
    {
        /// <summary>
        /// The storey (project layer) of the entry.
        /// </summary>
        public BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer Layer { get; set; }

        /// <summary>
        /// The entry of a storey: its name, the height of its bottom and of its top, unticked.
        /// </summary>
        public LevelInfo(BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer layer)
        {
            Layer = layer;
            LevelName = layer.Name;
            LevelBottomHeight = layer.Level;
            // The top is the bottom plus the height: Level 3.0 and Height 3.6 give a LevelHeight
            // of 6.6. Later changes to Layer do not recompute these copies.
            LevelHeight = layer.Level + layer.Height;
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            // It starts false, and nothing in this class sets it; only outside code can.
            set { _isSelected = value; RaisePropertyChanged(() => IsSelected); }
        }

        private string _levelName;
        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; RaisePropertyChanged(() => LevelName); }
        }

        private double _levelHeight;
        public double LevelHeight
        {
            get { return _levelHeight; }
            set { _levelHeight = value; RaisePropertyChanged(() => LevelHeight); }
        }

        private double _levelBottomHeight;
        public double LevelBottomHeight
        {
            get { return _levelBottomHeight; }
            set { _levelBottomHeight = value; RaisePropertyChanged(() => LevelBottomHeight); }
        }
    }
}
