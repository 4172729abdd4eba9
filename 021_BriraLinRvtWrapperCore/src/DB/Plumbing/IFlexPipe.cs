/*
 * Flexible pipe whose type, points and start and end tangents can all be set, matching IFlexDuct
 * member for member.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {

	public interface IFlexPipe : IMEPCurve, IHostObject, IElement {
		XYZ EndTangent {
			get;
			set; }
		IFlexPipeType FlexPipeType {
			get;
			set; }
		IList<XYZ> Points {
			get;
			set; }
		XYZ StartTangent {
			get;
			set; }
	}
}
