/*
 * A layered structure addressed by layer index. Callers can read or set a layer's width, read its
 * function, delete a layer, or replace every layer at once with SetLayers. The first and last core
 * indices bound the core layers. GetRegionsAssociatedToLayer gives the region ids that
 * GetRegionEnvelope takes.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICompoundStructure : IDisposable
	{
		EndCapCondition EndCap { get; set; }
		bool IsVerticallyCompound { get; }
		int LayerCount { get; }
		bool DeleteLayer(int layerIdx);
		MaterialFunctionAssignment GetLayerFunction(int layerIdx);
		IList<ICompoundStructureLayer> GetLayers();
		double GetLayerWidth(int layerIdx);
		int GetFirstCoreLayerIndex();
		int GetLastCoreLayerIndex();
		bool IsVerticallyHomogeneous();
		bool IsCoreLayer(int layerIdx);
		double GetOffsetForLocationLine(WallLocationLine locationLine);
		void SetLayers(IList<ICompoundStructureLayer> layers);
		void SetLayerWidth(int layerIdx, double width);
		IList<int> GetRegionsAssociatedToLayer(int layerIdx);
		IBoundingBoxUV GetRegionEnvelope(int regionId);
	}
}
