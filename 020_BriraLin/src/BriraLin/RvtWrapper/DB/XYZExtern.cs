/*
 * Converts points between Revit's XYZ and this library's XYZ by copying X, Y and Z into a new
 * instance in each direction.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    public static class XYZExtern
    {
        public static DB.XYZ ToRevitXYZ(this XYZ c)
        {
            return new DB.XYZ(c.X, c.Y, c.Z);
        }

        public static XYZ ToXYZ(this DB.XYZ c)
        {
            return new XYZ(c.X, c.Y, c.Z);
        }
    }
}
