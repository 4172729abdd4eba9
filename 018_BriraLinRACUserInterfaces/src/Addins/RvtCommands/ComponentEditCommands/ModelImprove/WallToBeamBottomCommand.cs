/*
 * Wall command that adjusts walls to the bottom of a component, with beams as the target. It gives
 * the base class a transaction name, the instance structural beam component types and the
 * structural framing category.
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
	public class WallToBeamBottomCommand : BaseCommands.WallToComponentBottom
	{
		protected override string TransactionName
		{
			get
			{
				// The name is built by joining two literals.
				return "墙底" + "梁";
			}
		}

		protected override System.Collections.Generic.IList<ComponentType> IntersectsComponentTypes
		{
			get
			{
				// Keeps every component type whose category is InstanceStructuralBeam.
				return ComponentTypes.Enums.Where( t => t.Category() == RacComponentCategory.InstanceStructuralBeam ).ToList();
			}
		}

		protected override System.Collections.Generic.IList<Autodesk.Revit.DB.BuiltInCategory> IntersectsCategories
		{
			get
			{
				return new List<BuiltInCategory>
				{
					BuiltInCategory.OST_StructuralFraming
				};
			}
		}
	}
}
