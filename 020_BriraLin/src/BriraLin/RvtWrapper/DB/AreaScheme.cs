/*
 * Wraps a Revit area scheme as IAreaScheme, adding no public members of its own beyond typed
 * access to the Revit object and relying on the Element base for everything callers use.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;
    [TypeMatcher( typeof( DB.AreaScheme ),
        typeof( IAreaScheme ),
        typeof( AreaScheme ) )]
    class AreaScheme : Element, IAreaScheme
    {
        #region Public Programming Interface

        #endregion

        #region Internal Members

        public AreaScheme( DB.AreaScheme areaScheme )
            : base( areaScheme )
        {
        }

        internal DB.AreaScheme RvtAreaScheme
        {
            get { return (DB.AreaScheme)this.RvtElement; }
        }

        #endregion
    }
}
