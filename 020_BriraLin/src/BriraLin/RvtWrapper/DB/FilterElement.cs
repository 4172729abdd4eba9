/*
 * Wraps a Revit filter element, exposing it as the Revit type and checking filter names against
 * the element's document.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RvtWrapper.DB
{
	public class FilterElement : Element, IFilterElement, IElement, IDisposable
	{
		public FilterElement(Autodesk.Revit.DB.FilterElement filterElement)
		    : base(filterElement)
		{
		}

		protected FilterElement()
		{
		}

		public bool IsNameUnique(string name)
		{
			// Uniqueness is judged within the document this element belongs to, converted back to
			// a Revit document.
			return Autodesk.Revit.DB.FilterElement.IsNameUnique(base.Document.ToRvtDb_Document(), name);
		}
		public Autodesk.Revit.DB.FilterElement RvtFilterElement
		{
			get
			{
				return RvtElement as Autodesk.Revit.DB.FilterElement;
			}
		}
	}
}
