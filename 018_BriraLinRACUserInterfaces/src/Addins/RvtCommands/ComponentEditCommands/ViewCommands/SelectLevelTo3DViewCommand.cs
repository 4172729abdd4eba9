using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
	#region

	using System.Collections.Generic;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.UI;
	using BriraLin.RAC.Common.Helpers.DB;
	using BriraLin.RAC.Common.Helpers.RevitUtils;
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels;

	using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;

	#endregion

	/// <summary>
	/// The attribute marks this as a manual-transaction command, so Revit opens no transaction of
	/// its own around ExecuteInternal.
	/// </summary>
	[Transaction(TransactionMode.Manual)]
	public class SelectLevelTo3DViewCommand : BaseCommand
	{
		/// <summary>
		/// Returns Succeeded without reading the command data or changing the document.
		/// </summary>
		protected override Result ExecuteInternal( ExternalCommandData revit,
												   ref string message,
												   ElementSet elements )
		{
			return Result.Succeeded;
		}

		/// <summary>
		/// The offsets default to 0 and isCenter defaults to false, so callers may pass only the
		/// document, levels and elements.
		/// </summary>
		public static void ShowLevelTo3D( UIDocument document,
										  IList<LevelItem> levels,
										  List<Element> selectedElements, double xOffset = 0,
										  double yOffset = 0, bool isCenter = false )
		{
		}
	}
}
