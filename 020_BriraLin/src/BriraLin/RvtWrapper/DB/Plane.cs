/*
 * Wraps a Revit plane built from a normal and an origin, from two in-plane vectors and an origin,
 * or around an existing Revit plane. Every property converts the Revit vector to the library's XYZ
 * type on each read.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    class Plane : bimDB.IPlane
    {
        #region Internal Members

        internal DB.Plane RvtPlane { get; private set; }

        #endregion

        #region Public Programming Interface

        public Plane( bimDB.XYZ norm, bimDB.XYZ origin )
        {
            // Argument order is normal first, then origin, matching the Revit constructor it
            // calls.
            this.RvtPlane = new DB.Plane( norm.ToRevitXYZ(), origin.ToRevitXYZ() );
        }

        public Plane( bimDB.XYZ xVec, bimDB.XYZ yVec, bimDB.XYZ origin )
        {
            this.RvtPlane = new DB.Plane( xVec.ToRevitXYZ(), yVec.ToRevitXYZ(),
                origin.ToRevitXYZ() );
        }

        public Plane( DB.Plane panel )
        {
            this.RvtPlane = panel;
        }

        public bimDB.XYZ Normal
        {
            get { return this.RvtPlane.Normal.ToXYZ(); }
        }

        public bimDB.XYZ Origin
        {
            get { return this.RvtPlane.Origin.ToXYZ(); }
        }

        public bimDB.XYZ XVec
        {
            get { return this.RvtPlane.XVec.ToXYZ(); }
        }

        public bimDB.XYZ YVec
        {
            get { return this.RvtPlane.YVec.ToXYZ(); }
        }

        #endregion
    }
}
