/*
 * A face on a cylinder, given by its axis, its origin and a radius vector chosen by index.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICylindricalFace : IFace, IGeometryObject, IAPIObject, IDisposable
	{
		XYZ Axis { get; }
		XYZ Origin { get; }
		XYZ get_Radius(int idx);
	}
}
