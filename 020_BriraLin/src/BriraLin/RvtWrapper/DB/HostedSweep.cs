/*
 * Base for wrappers of Revit hosted sweeps such as gutters: it forwards flips, offsets, angle,
 * length and segment end-point calls to the Revit element reached by casting the stored element,
 * and turns the library's Reference wrappers back into Revit references. Adding a segment is left
 * abstract so each subclass calls its own Revit type's method.
 */
using BriraLin.RvtWrapper.Core.DB;
using bimDB = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;
    [TypeMatcher( typeof( DB.HostedSweep ), typeof( bimDB.IHostedSweep ), typeof( HostedSweep ) )]
    abstract class HostedSweep : HostObject, bimDB.IHostedSweep
    {
        #region Public Programming Interface

        /// <summary>
        /// Each subclass supplies this, as Gutter does by forwarding to the Revit gutter.
        /// </summary>
        public abstract void AddSegment( bimDB.IReference targetRef );

        public bimDB.ICurve get_ReferenceCurve( bimDB.IReference targetRef )
        {
            // Uses an 'as' cast on the reference, so a non-Reference argument fails with
            // NullReferenceException, and the result is null when the matcher does not produce an
            // ICurve.
            return BimTypesAndRevitTypesMatcher.NewGeometryObject(
                this.RvtHostedSweep.get_ReferenceCurve( ( targetRef as Reference ).RvtReference ) ) as bimDB.ICurve;
        }

        public double GetEndPointParameter( bimDB.IReference targetRef, int endIdx )
        {
            // endIdx goes to Revit unchanged; no range check is made here.
            return this.RvtHostedSweep.GetEndPointParameter( ( (Reference)targetRef ).RvtReference, endIdx );
        }

        public void HorizontalFlip()
        {
            this.RvtHostedSweep.HorizontalFlip();
        }

        public void RemoveSegment( bimDB.IReference targetRef )
        {
            this.RvtHostedSweep.RemoveSegment( ( (Reference)targetRef ).RvtReference );
        }

        public bool SetEndPointParameter( bimDB.IReference targetRef, int endIdx, double param )
        {
            // The bool Revit returns is passed straight back to the caller.
            return this.RvtHostedSweep.SetEndPointParameter( ( (Reference)targetRef ).RvtReference,
                endIdx, param );
        }

        public void VerticalFlip()
        {
            this.RvtHostedSweep.VerticalFlip();
        }

        public double Angle
        {
            get { return this.RvtHostedSweep.Angle; }
            set { this.RvtHostedSweep.Angle = value; }
        }

        public bool HorizontalFlipped
        {
            get { return this.RvtHostedSweep.HorizontalFlipped; }
        }

        public double HorizontalOffset
        {
            get { return this.RvtHostedSweep.HorizontalOffset; }
            set { this.RvtHostedSweep.HorizontalOffset = value; }
        }

        public double Length
        {
            get { return this.RvtHostedSweep.Length; }
        }

        public bool VerticalFlipped
        {
            get { return this.RvtHostedSweep.VerticalFlipped; }
        }

        public double VerticalOffset
        {
            get { return this.RvtHostedSweep.VerticalOffset; }
            set { this.RvtHostedSweep.VerticalOffset = value; }
        }

        #endregion

        #region Internal Members

        public HostedSweep( DB.HostedSweep hostedSweep )
            : base( hostedSweep )
        {
            
        }

        internal DB.HostedSweep RvtHostedSweep
        {
            // Throws InvalidCastException if the stored element is not a Revit hosted sweep.
            get { return (DB.HostedSweep)this.RvtElement; }
        }

        #endregion
    }
}
