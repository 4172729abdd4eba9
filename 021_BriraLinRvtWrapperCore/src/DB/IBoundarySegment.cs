namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundarySegment
	{
		ICurve Curve { get; }
		IElement GetElement(IDocument doc);
		/// <summary>
		/// The curve of the segment (the same curve as Curve).
		/// </summary>
		ICurve GetCurve();
	}
}
