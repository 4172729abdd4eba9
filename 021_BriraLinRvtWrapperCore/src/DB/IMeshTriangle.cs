/*
 * One mesh triangle, giving each corner's vertex index or point by corner position.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMeshTriangle : IAPIObject, IDisposable
	{
		uint get_Index(int index);
		XYZ get_Vertex(int index);
	}
}
