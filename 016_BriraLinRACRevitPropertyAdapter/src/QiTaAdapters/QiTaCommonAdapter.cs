/*
 * Helpers for the adapters in this namespace, built on BasePropAdapter: reading the TJTS parameter
 * as an int, and merging an element's top and bottom faces from ComputeInfo into one list.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
	public abstract class QiTaCommonAdapter : BasePropAdapter
	{
		protected static int GetTaiJieN(IElement element)
		{
			return element.ParseIntFromParameterAsString("TJTS");
		}

		protected static IList<IFace> GetUpFaces(IElement element)
		{
			IList<IFace> topFaces = ComputeInfo(element).TopFaces;
			IList<IFace> bottomFaces = ComputeInfo(element).BottomFaces;
			IEqualityComparer<IFace> comparer = new FaceDistinct();
			List<IFace> result = new List<IFace>();
			result.AddRange(topFaces);
			result.AddRange(bottomFaces);
			// Distinct checks the FaceDistinct hash (the area sum) before calling Equals. A face
			// is dropped only when both agree, and the first face of each such group is kept, so
			// top faces win over bottom faces.
			return result.Distinct(comparer).ToList<IFace>();
		}
	}
}
