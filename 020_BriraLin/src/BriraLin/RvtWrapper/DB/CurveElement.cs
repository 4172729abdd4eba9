/*
 * Wraps a Revit CurveElement so that its geometry curve is read and written as ICurve. Reads wrap
 * the Revit curve, and writes unwrap the value by casting it to the concrete Curve wrapper. A
 * filter class holds a Revit CurveElementFilter built from a wrapper CurveElementType, and
 * internal accessors let it be read or replaced.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Extensions;
using static Mappings;
using RevitApi = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
	[WrapperMapping(typeof(RevitApi.CurveElement), typeof(ICurveElement), typeof(CurveElement))]
	public class CurveElement : Element, ICurveElement
	{
		public CurveElement(Autodesk.Revit.DB.CurveElement curveElement)
		    : base(curveElement)
		{
		}

		protected CurveElement()
		{
		}

		public RevitApi.CurveElement RevitCurveElement { get { return (RevitApi.CurveElement)this.InternalObject; } }

        public ICurve GeometryCurve {
            get { return ((RevitApi.CurveElement)this.InternalObject).GeometryCurve.Wrap<ICurve>(); }
            // The value must derive from Curve. Assignment writes straight to the Revit element,
            // so Revit's own rules on the new curve apply.
            set { ((RevitApi.CurveElement) this.InternalObject).GeometryCurve = ((Curve)value).RvtCurve; }
        }
    }
}

#region region Curve element filter

namespace CurveElementFilters
{
    internal class CurveElementFilter2 : BriraLin.RvtWrapper.DB.ElementSlowFilter, ICurveElementFilter
    {
        /// <summary>
        /// SetRevitFilter can replace this field, and the CurveElementType getter always reads the
        /// current one.
        /// </summary>
        RevitApi.CurveElementFilter filteringObject;

        internal CurveElementFilter2(BriraLin.RvtWrapper.Core.DB.CurveElementType curveElementType)
        {
            // The wrapper enum is cast numerically, so its values must match Revit's
            // CurveElementType.
            this.filteringObject = new RevitApi.CurveElementFilter((RevitApi.CurveElementType) curveElementType);
        }

        internal CurveElementFilter2(BriraLin.RvtWrapper.Core.DB.CurveElementType curveElementType, bool inverted)
        {
            // With inverted set to true, the Revit filter passes the elements that are not of the
            // given type.
            this.filteringObject = new RevitApi.CurveElementFilter((RevitApi.CurveElementType) curveElementType, inverted);
        }

        public CurveElementType CurveElementType
        {
            get { return (CurveElementType) this.filteringObject.CurveElementType; }
        }

        internal RevitApi.CurveElementFilter GetRevitFilter(){
            return filteringObject;
        }

        internal void SetRevitFilter(RevitApi.CurveElementFilter value) {
            this.filteringObject = value;
        }
    }
}

#endregion
