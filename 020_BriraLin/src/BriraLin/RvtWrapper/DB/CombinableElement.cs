/*
 * Wraps a Revit combinable element as an Element subclass; the attribute maps the Revit type, its
 * interface and this wrapper together.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtCurveElement = Autodesk.Revit.DB.CombinableElement;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(RvtCurveElement), typeof(ICombinableElement), typeof(CombinableElement))]
    public class CombinableElement : Element, ICombinableElement
    {
        public CombinableElement(Autodesk.Revit.DB.CombinableElement combinableElement)
            : base(combinableElement)
        {
        }

        protected CombinableElement()
        {
        }

        /// <summary>
        /// This casts the element held by the base back to the Revit combinable type.
        /// </summary>
        public RvtCurveElement RevitCurveElement => (RvtCurveElement)RvtElement;
    }
}
