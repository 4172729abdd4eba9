/*
 * Holds a level and an offset for one plane of a view range. Offset can be set from outside, but
 * its getter is private, so only this class can read it.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models
{
    internal class ViewPlaneEx
    {
        private Level _level;
        private double _offset;
        private Level _oldLvl;

        public Level Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public double Offset
        {
            private get { return _offset; }
            set { _offset = value; }
        }
    }
}
