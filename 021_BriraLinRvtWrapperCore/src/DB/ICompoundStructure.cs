using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICompoundStructure : IDisposable
	{
		EndCapCondition EndCap { get; set; }
		bool IsVerticallyCompound { get; }
		int LayerCount { get; }
		bool DeleteLayer(int p0);
		MaterialFunctionAssignment GetLayerFunction(int p0);
		IList<ICompoundStructureLayer> GetLayers();
		double GetLayerWidth(int p0);
		int GetFirstCoreLayerIndex();
		int GetLastCoreLayerIndex();
		bool IsVerticallyHomogeneous();
		bool IsCoreLayer(int p0);
		double GetOffsetForLocationLine(WallLocationLine p0);
		void SetLayers(IList<ICompoundStructureLayer> p0);
		void SetLayerWidth(int p0, double p1);
		IList<int> GetRegionsAssociatedToLayer(int p0);
		IBoundingBoxUV GetRegionEnvelope(int p0);
	}
}
