/*
 * A revolved face: a face geometry object that adds no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRevolvedFace : IFace, IGeometryObject, IAPIObject, IDisposable
	{
	}
}
