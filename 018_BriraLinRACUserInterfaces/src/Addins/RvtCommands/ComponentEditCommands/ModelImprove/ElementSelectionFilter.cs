/*
 * Picking filter that accepts an element only when its category id, cast to BuiltInCategory, is in
 * the list given at construction. Every reference pick is refused, so only whole elements can be
 * chosen.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
	public class ElementSelectionFilter : ISelectionFilter
	{
		private readonly IList<BuiltInCategory> _categories;

		public ElementSelectionFilter( IList<BuiltInCategory> categories )
		{
			_categories = categories;
		}

		public bool AllowElement( Element elem )
		{
			return _categories.Contains( ( BuiltInCategory ) elem.Category.Id.IntegerValue );
		}

		public bool AllowReference( Reference reference, XYZ position )
		{
			return false;
		}
	}
}
