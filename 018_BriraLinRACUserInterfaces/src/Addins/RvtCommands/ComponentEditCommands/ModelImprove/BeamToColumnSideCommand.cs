/*
 * Beam command that moves line components to column sides. It gives the base class a transaction
 * name and says which elements count as intersecting columns.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
	/// <summary>
	/// Manual transaction and regeneration modes mean the command opens its own transactions and
	/// regenerates the model itself.
	/// </summary>
	[Transaction( TransactionMode.Manual )]
	[Regeneration( RegenerationOption.Manual )]
	public class BeamToColumnSideCommand : BaseCommands.LineComponentToColumnSide
	{
		protected override string TransactionName
		{
			get
			{
				return "梁边线改边线";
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
		/// Both architectural and structural columns are matched, as in the wall commands.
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
