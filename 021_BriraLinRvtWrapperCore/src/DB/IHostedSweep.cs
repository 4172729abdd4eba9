/*
 * A hosted sweep whose segments are added or removed by reference, with settable angle and
 * offsets, flips in both directions, and end-point parameters read or set per reference and end
 * index.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHostedSweep : IHostObject, IElement, IDisposable
	{
		double Angle { get; set; }
		bool HorizontalFlipped { get; }
		double HorizontalOffset { get; set; }
		double Length { get; }
		bool VerticalFlipped { get; }
		double VerticalOffset { get; set; }
		void AddSegment(IReference p0);
		ICurve get_ReferenceCurve(IReference targetRef);
		double GetEndPointParameter(IReference targetRef, int endIdx);
		void HorizontalFlip();
		void RemoveSegment(IReference targetRef);
		bool SetEndPointParameter(IReference targetRef, int endIdx, double param);
		void VerticalFlip();
	}
}
