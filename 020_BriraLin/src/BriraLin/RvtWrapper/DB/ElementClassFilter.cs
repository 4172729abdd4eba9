/*
 * Wraps Revit's class filter, which keeps elements whose Revit class matches the given type, and
 * passes it to the quick-filter base class.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using ElementFilter = Autodesk.Revit.DB.ElementFilter;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Filter the element set by class.
    /// </summary>
    public class ElementClassFilter : ElementQuickFilter, IElementClassFilter
    {
        public ElementClassFilter(Type type)
            : base(new Autodesk.Revit.DB.ElementClassFilter(type)) { }
        
        /// <summary>
        /// When inverted is true, the filter keeps the elements that do not match the type.
        /// </summary>
        public ElementClassFilter(Type type, bool inverted)
            : base(new Autodesk.Revit.DB.ElementClassFilter(type, inverted)) { }
    }
}
