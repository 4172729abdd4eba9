/*
 * Declares a group of graphic override settings: fill and line colors, pattern ids and line
 * weights, each kept apart for cut and for projection, plus detail level, halftone and surface
 * transparency. Every setter returns an IOverrideGraphicSettings, so a whole set can be built as
 * one chained call. IView both hands these out and takes them back.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IOverrideGraphicSettings : IDisposable
	{
		IOverrideGraphicSettings SetCutFillColor(IColor color);
		IOverrideGraphicSettings SetCutFillPatternId(IElementId id);
		IOverrideGraphicSettings SetCutFillPatternVisible(bool visible);
		IOverrideGraphicSettings SetCutLineColor(IColor color);
		IOverrideGraphicSettings SetCutLinePatternId(IElementId id);
		IOverrideGraphicSettings SetCutLineWeight(int weight);
		IOverrideGraphicSettings SetDetailLevel(ViewDetailLevel detail);
		IOverrideGraphicSettings SetHalftone(bool halftone);
		IOverrideGraphicSettings SetProjectionFillColor(IColor color);
		IOverrideGraphicSettings SetProjectionFillPatternId(IElementId id);
		IOverrideGraphicSettings SetProjectionFillPatternVisible(bool visible);
		IOverrideGraphicSettings SetProjectionLineColor(IColor color);
		IOverrideGraphicSettings SetProjectionLinePatternId(IElementId id);
		IOverrideGraphicSettings SetProjectionLineWeight(int weight);
		IOverrideGraphicSettings SetSurfaceTransparency(int transparency);
	}
}
