/*
 * Configures the inherited WallToComponentBottom command by overriding three properties: its
 * transaction name, a null list of component types, and a category list holding only floors for
 * the intersecting elements.
 */
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
	[Regeneration(RegenerationOption.Manual)]
	[Transaction(TransactionMode.Manual)]
	public class WallToFloorBottomCommand : WallToComponentBottom
	{
		protected override string TransactionName => "修正墙底到楼板底";
		protected override IList<ComponentType> IntersectsComponentTypes => null;

		protected override IList<BuiltInCategory> IntersectsCategories => new List<BuiltInCategory> { BuiltInCategory.OST_Floors };
	}
}
