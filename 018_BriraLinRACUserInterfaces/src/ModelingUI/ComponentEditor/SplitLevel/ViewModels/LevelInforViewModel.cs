/*
 * Wraps a level object and an elevation value in a checkable tree node; the two values are stored
 * separately, so setting Level does not change Elevation.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ViewModels
{
    /// <summary>
    /// LevelViewModel.
    /// </summary>
    public class LevelInforViewModel : CheckableTreeNode
    {
        private double _elevation;
        private ILevel _level;

        /// <summary>
        /// Property Elevation
        /// </summary>
        public double Elevation
        {
            get { return _elevation; }
            set
            {
                // The comparison only skips an equal write; nothing else happens when the value
                // changes.
                if (_elevation != value)
                {
                    _elevation = value;
                }
            }
        }

        /// <summary>
        /// Property Level
        /// </summary>
        public ILevel Level
        {
            get { return _level; }
            set
            {
                // ILevel is compared by reference, so a different object for the same level still
                // replaces the stored one.
                if (_level != value)
                {
                    _level = value;
                }
            }
        }
    }
}
