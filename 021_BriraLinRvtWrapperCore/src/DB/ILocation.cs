using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Element location; Move and Rotate report whether they succeeded.
	/// </summary>
	public interface ILocation : IAPIObject, IDisposable
	{
		bool Move(XYZ p0);
		bool Rotate(ILine p0, double p1);
	}
}
