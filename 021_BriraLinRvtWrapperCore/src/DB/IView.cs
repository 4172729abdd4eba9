/*
 * Declares a view element with a name, level, view type, detail level, display style and sketch
 * plane, and lets elements be hidden, unhidden or temporarily isolated by id. Graphic overrides
 * are applied per category, per element or per filter, and each filter's visibility is read and
 * set by filter id.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IView : IElement, IDisposable
	{
		String ViewName { get; set; }
		ILevel GenLevel { get;} 
		bool IsTemplate { get; }
		ViewType ViewType { get;}
		ViewDetailLevel DetailLevel { get; set; }
		DisplayStyle DisplayStyle { get; set;} 
		bool ShowEdges { get; set; }
		ISketchPlane SketchPlane { get; set;} 
		void HideElements(ICollection<IElementId> ids);
		void UnhideElements(ICollection<IElementId> ids);
		/// <summary>
		/// Get and Set overrides share IOverrideGraphicSettings, so current settings can be read,
		/// changed through the chained setters and written back.
		/// </summary>
		IOverrideGraphicSettings GetCategoryOverrides(IElementId categoryId);
		IOverrideGraphicSettings GetElementOverrides(IElementId id);
		void SetCategoryOverrides(IElementId categoryId, IOverrideGraphicSettings graphicSettings);
		void SetElementOverrides(IElementId id, IOverrideGraphicSettings graphicSettings);
		void SetFilterOverrides(IElementId filterId, IOverrideGraphicSettings settings);
		void SetFilterVisibility(IElementId filterId, bool visible);
		ICollection<IElementId> GetFilters();
		bool GetFilterVisibility(IElementId filterId);
		void DisableTemporaryViewMode(TemporaryViewMode mode);
		void IsolateElementsTemporary(ICollection<IElementId> elementIds);
	}
}
