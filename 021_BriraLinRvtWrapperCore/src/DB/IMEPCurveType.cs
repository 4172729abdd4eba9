/*
 * An MEP curve type that names the fitting family symbols used for crosses, elbows, tees, taps,
 * unions and transitions, along with its roughness and routing preferences.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMEPCurveType : IHostObjAttributes, IElementType, IElement, IDisposable
	{
		IFamilySymbol Cross { get; set; }
		IFamilySymbol Elbow { get; set; }
		IFamilySymbol MultiShapeTransition { get; set; }
		double Roughness { get; set; }
		IRoutingPreferenceManager RoutingPreferenceManager { get; }
		IFamilySymbol Tap { get; set; }
		IFamilySymbol Tee { get; set; }
		IFamilySymbol Transition { get; set; }
		IFamilySymbol Union { get; set; }
	}
}
