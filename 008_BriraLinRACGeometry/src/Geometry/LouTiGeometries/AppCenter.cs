using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// The services the stair analysis works through (the Revit wrapper's, from the add-in's container).
    /// </summary>
    internal static class AppCenter
    {
        internal static AppServices DbInstance
        {
            get { return new AppServices(); }
        }
    }

    internal class AppServices
    {
        internal IBooleanOperationsUtils BooleanOperationsUtils
        {
            get { return GeometryServices.BooleanOperationsUtils; }
        }
    }
}
