/*
 * Declares a ruled face whose curves and points are read by an int index.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRuledFace : IFace, IGeometryObject,  IDisposable
	{
        ICurve get_Curve(int idx);
        XYZ get_Point(int index);
    }
}
