/*
 * Wall command that moves line components to column centres. It gives the base class a transaction
 * name and the column types and categories to intersect.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
	[Transaction( TransactionMode.Manual )]
	[Regeneration( RegenerationOption.Manual )]
	public class WallToColumnCenterCommand : BaseCommands.LineComponentToColumnCenter
	{
		protected override string TransactionName
		{
			get
			{
				return "墙边线改中线";
			}
		}

		protected override System.Collections.Generic.IList<ComponentType> IntersectsComponentTypes
		{
			get
			{
				// Keeps every known component type whose category is Column.
				return ComponentTypes.Enums.Where( t => t.Category() == RacComponentCategory.Column ).ToList();
			}
		}

		/// <summary>
		/// Both architectural and structural column categories are matched.
		/// </summary>
		protected override System.Collections.Generic.IList<Autodesk.Revit.DB.BuiltInCategory> IntersectsCategories
		{
			get
			{
				return new List<BuiltInCategory>
				{
					BuiltInCategory.OST_Columns,
					BuiltInCategory.OST_StructuralColumns
				};
			}
		}
	}
}
