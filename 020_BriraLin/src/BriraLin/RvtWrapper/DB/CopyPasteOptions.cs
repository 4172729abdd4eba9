/*
 * Holds a Revit copy-paste options object, either newly created or supplied by the caller, and
 * lets callers attach a duplicate-type-name handler by wrapping their interface implementation in
 * an adapter Revit can call.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    class CopyPasteOptions : bimDB.ICopyPasteOptions
    {
        #region Public Programming Interface

        public void SetDuplicateTypeNamesHandler( bimDB.IDuplicateTypeNamesHandler handler )
        {
            // A null handler is ignored, so the options keep whatever handler they already had.
            if( null != handler )
            {
                this.RvtCopyPasteOptions.SetDuplicateTypeNamesHandler( new DuplicateTypeNamesHandler( handler ) );
            }
        }

        #endregion

        #region Internal Members

        internal CopyPasteOptions()
        {
            this.RvtCopyPasteOptions = new DB.CopyPasteOptions();
        }

        internal CopyPasteOptions( DB.CopyPasteOptions copyPasteOptions )
        {
            this.RvtCopyPasteOptions = copyPasteOptions;
        }

        internal DB.CopyPasteOptions RvtCopyPasteOptions { get; private set; }

        #endregion
    }
}
