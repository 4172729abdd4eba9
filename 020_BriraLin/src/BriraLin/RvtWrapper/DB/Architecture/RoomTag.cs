/*
 * Exposes a Revit room tag through IRoomTag, building new wrapper objects for the tagged room and
 * the tag type on each read and returning null when Revit reports none.
 */
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using bimDB = BriraLin.RvtWrapper.Core.DB.Architecture;
    using DB = Autodesk.Revit.DB.Architecture;
    [TypeMatcher( typeof( DB.RoomTag ), typeof( bimDB.IRoomTag ), typeof( RoomTag ) )]
    class RoomTag : SpatialElementTag, bimDB.IRoomTag
    {
        #region Public Programming Interface

        public bimDB.IRoom Room
        {
            get
            {
                // A tag can lack a room, so the Revit value is checked first and null is returned
                // instead of a wrapper around null.
                return ( null != this.RvtRoomTag.Room ) ?
                    new Room( this.RvtRoomTag.Room ) : null;
            }
        }

        public bimDB.IRoomTagType RoomTagType
        {
            get { return ( null != this.RvtRoomTag.RoomTagType ) ? new RoomTagType( this.RvtRoomTag.RoomTagType ) : null; }
            // The value is unwrapped through RvtElement and cast to the Revit tag type, so a null
            // value throws on the member access.
            set { this.RvtRoomTag.RoomTagType = (DB.RoomTagType)( (RoomTagType)value ).RvtElement; }
        }

        #endregion

        #region Internal Members

        public RoomTag( DB.RoomTag roomTag )
            : base( roomTag )
        {
        }

        internal DB.RoomTag RvtRoomTag
        {
            get { return (DB.RoomTag)this.RvtElement; }
        }

        #endregion
    }
}
