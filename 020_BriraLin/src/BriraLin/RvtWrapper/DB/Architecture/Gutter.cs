/*
 * Wraps a Revit gutter so callers work with it through IGutter: segment additions and gutter-type
 * reads and writes are unwrapped to the Revit objects, while shared hosted-sweep behaviour comes
 * from the base class, and the TypeMatcher attribute ties the Revit type, interface and this class
 * together.
 */
using BriraLin.RvtWrapper.Core.DB.Architecture;
using bimDB = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using DB = Autodesk.Revit.DB.Architecture;
    [TypeMatcher( typeof( DB.Gutter ), typeof( IGutter ), typeof( Gutter ) )]
    class Gutter : HostedSweep, IGutter
    {
        #region Public Programming Interface

        public override void AddSegment( bimDB.IReference targetRef )
        {
            // The reference must be this library's Reference wrapper; any other IReference
            // implementation makes the cast throw InvalidCastException.
            this.RvtGutter.AddSegment( ( (Reference)targetRef ).RvtReference );
        }

        public IGutterType GutterType
        {
            get { return new GutterType( this.RvtGutter.GutterType ); }
            set { this.RvtGutter.GutterType = ( (GutterType)value ).RvtGutterType; }
        }

        #endregion

        #region Internal Members

        public Gutter( DB.Gutter gutter )
            : base( gutter )
        {
        }

        internal DB.Gutter RvtGutter
        {
            get { return (DB.Gutter)this.RvtElement; }
        }

        #endregion
    }
}
