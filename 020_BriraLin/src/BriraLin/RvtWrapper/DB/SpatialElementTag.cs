/*
 * Base wrapper for Revit tags on spatial elements, such as the room tag wrapper: it forwards the
 * leader flag and exposes the owning view and the location as library objects built by the type
 * matcher. Name is overridden with only a setter, which writes straight to the Revit element.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    [TypeMatcher( typeof( DB.SpatialElementTag ), typeof( bimDB.ISpatialElementTag ), typeof( SpatialElementTag ) )]
    class SpatialElementTag : Element, bimDB.ISpatialElementTag
    {
        #region Public Programming Interface

        public bool HasLeader
        {
            get { return this.RvtSpatialElementTag.HasLeader; }
            set { this.RvtSpatialElementTag.HasLeader = value; }
        }

        public bimDB.IView View
        {
            // The 'as' cast yields null when the matcher's object for the view is not an IView.
            get { return BimTypesAndRevitTypesMatcher.NewElement( this.RvtSpatialElementTag.View ) as bimDB.IView; }
        }

        public override bimDB.ILocation Location
        {
            get { return BimTypesAndRevitTypesMatcher.NewLocation( this.RvtElement.Location ); }
        }

        public override string Name
        {
            set { this.RvtElement.Name = value; }
        }

        #endregion

        #region Internal Members

        public SpatialElementTag( DB.SpatialElementTag spatialElementTag )
            : base( spatialElementTag )
        {
        }

        internal DB.SpatialElementTag RvtSpatialElementTag
        {
            get { return (DB.SpatialElementTag)this.RvtElement; }
        }

        #endregion
    }
}
