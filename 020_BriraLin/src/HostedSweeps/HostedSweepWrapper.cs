/*
 * Abstract base for hosted-sweep wrappers: each member forwards to the Revit HostedSweep cast from
 * RvtElement, unwraps IReference arguments with Reference.GetRvtItem and wraps returned curves
 * with Curve.ConvertFromApiToWrapper; subclasses must supply AddSegment.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace HostedSweeps
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.HostedSweep), typeof(BriraLin.RvtWrapper.Core.DB.IHostedSweep), typeof(HostedSweeps.HostedSweepWrapper))]
	internal abstract class HostedSweepWrapper : BriraLin.RvtWrapper.DB.HostObject, IHostedSweep
	{
		internal Autodesk.Revit.DB.HostedSweep RvtHostedSweep
		{
			get { return (Autodesk.Revit.DB.HostedSweep)this.RvtElement; }
		}

		public double Angle
		{
			get { return this.RvtHostedSweep.Angle; }
			set { this.RvtHostedSweep.Angle = value; }
		}

		public bool HorizontalFlipped
		{
			// This is read-only here, because the flag changes only through HorizontalFlip, just
			// as VerticalFlipped changes through VerticalFlip.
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

		/// <summary>
		/// It is left abstract, so each concrete subclass decides how a segment is added.
		/// </summary>
		public abstract void AddSegment(IReference reference);

		public ICurve get_ReferenceCurve(IReference reference)
		{
			return BriraLin.RvtWrapper.DB.Curve.ConvertFromApiToWrapper(this.RvtHostedSweep.get_ReferenceCurve(BriraLin.RvtWrapper.DB.Reference.GetRvtItem(reference)));
		}

		/// <summary>
		/// The reference names a segment and endIndex picks one of its ends; both go to Revit
		/// without checks.
		/// </summary>
		public double GetEndPointParameter(IReference reference, int endIndex)
		{
			return this.RvtHostedSweep.GetEndPointParameter(BriraLin.RvtWrapper.DB.Reference.GetRvtItem(reference), endIndex);
		}

		public void HorizontalFlip()
		{
			this.RvtHostedSweep.HorizontalFlip();
		}

		public void RemoveSegment(IReference reference)
		{
			this.RvtHostedSweep.RemoveSegment(BriraLin.RvtWrapper.DB.Reference.GetRvtItem(reference));
		}

		public bool SetEndPointParameter(IReference reference, int endIndex, double parameter)
		{
			// Revit's success flag comes back unchanged, so the caller must handle a false result.
			return this.RvtHostedSweep.SetEndPointParameter(BriraLin.RvtWrapper.DB.Reference.GetRvtItem(reference), endIndex, parameter);
		}

		public void VerticalFlip()
		{
			this.RvtHostedSweep.VerticalFlip();
		}
	}
}
