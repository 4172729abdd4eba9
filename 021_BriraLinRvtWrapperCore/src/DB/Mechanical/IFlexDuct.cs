/*
 * Flexible duct whose type, point list and start and end tangents are all settable; IFlexPipe has
 * the same shape.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Mechanical {

	public interface IFlexDuct : IMEPCurve, IHostObject, IElement {
		XYZ EndTangent {
			get;
			set; }
		IFlexDuctType FlexDuctType {
			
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
