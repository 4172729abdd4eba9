namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundarySegment
	{
		ICurve Curve { get; }
		IElement GetElement(IDocument p0);
	}
}
