/*
 * Opens a level-selection dialog and shows the chosen components in one dedicated 3D view. The
 * command validates the environment, loads the dialog's data and maps the dialog's element ids
 * back to document elements. ShowLevelTo3D then builds a section box around those elements, reuses
 * or creates the named 3D view inside a transaction, activates it and temporarily isolates the
 * elements. If the dialog is not confirmed, the command returns Cancelled with nothing changed.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
	#region

	using System.Collections.Generic;
	using System.Linq;
	using BriraLin.Framework;
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.UI;
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels;

	using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;

	#endregion

	[Transaction(TransactionMode.Manual)]
	public class SelectLevelTo3DViewCommand : BaseCommand
	{
		/// <summary>
		/// The levels (and components) chosen in the level window are shown in a 3D view.
		/// </summary>
		protected override Result ExecuteInternal( ExternalCommandData revit,
												   ref string message,
												   ElementSet elements )
		{
			UIDocument uiDocument = revit.Application.ActiveUIDocument;
			if ( ValidateEnvironment( uiDocument ) == false )
				return Result.Cancelled;
			// The window comes from the MEF container and must have InitData called before it is
			// shown.
			var selectLevelWindow = MefContainer.Container.GetExportedValue<SelectLevelWindow>();
			selectLevelWindow.ViewModel.InitData();
			if ( selectLevelWindow.ShowDialog() != true )
				return Result.Cancelled;
			// Each id is rebuilt from its integer value; ids that no longer resolve in this
			// document are dropped.
			var selectedElements = selectLevelWindow.ViewModel.Elements
				.Select( element => uiDocument.Document.GetElement( new ElementId( element.Id.IntegerValue ) ) )
				.Where( element => element != null ).ToList();
			ShowLevelTo3D( uiDocument, selectLevelWindow.ViewModel.Levels.Where( level => level.IsSelected ).ToList(), selectedElements );
			return Result.Succeeded;
		}

		public static void ShowLevelTo3D( UIDocument document,
										  IList<LevelItem> levels,
										  List<Element> selectedElements, double xOffset = 0,
										  double yOffset = 0, bool isCenter = false )
		{
			var doc = document.Document;
			// The section box around the shown elements, widened by the offsets (internal units).
			var boxes = selectedElements.Select( element => element.get_BoundingBox( null ) ).Where( box => box != null ).ToList();
			// If no element has a bounding box, the method returns without creating or touching
			// any view.
			if ( boxes.Count == 0 )
				return;
			// Offsets widen only X and Y, and Z keeps the raw extents; for example, boxes with
			// Min.X 0 and 10 and xOffset 2 give Min.X = -2.
			var sectionBox = new BoundingBoxXYZ
			{
				Min = new XYZ( boxes.Min( b => b.Min.X ) - xOffset, boxes.Min( b => b.Min.Y ) - yOffset, boxes.Min( b => b.Min.Z ) ),
				Max = new XYZ( boxes.Max( b => b.Max.X ) + xOffset, boxes.Max( b => b.Max.Y ) + yOffset, boxes.Max( b => b.Max.Z ) )
			};
			View3D view;
			using ( var transaction = new Transaction( doc, "选择楼层到三维" ) )
			{
				transaction.Start();
				// One 3D view of its own, made the first time.
				view = new FilteredElementCollector( doc ).OfClass( typeof( View3D ) ).Cast<View3D>().FirstOrDefault( v => v.Name == "楼层三维" );
				if ( view == null )
				{
					// The first view family type of the three-dimensional family is used; if none
					// exists, InvalidElementId is passed.
					var viewType = new FilteredElementCollector( doc ).OfClass( typeof( ViewFamilyType ) ).Cast<ViewFamilyType>()
						.FirstOrDefault( t => t.ViewFamily == ViewFamily.ThreeDimensional );
					view = View3D.CreateIsometric( doc, viewType != null ? viewType.Id : ElementId.InvalidElementId );
					view.Name = "楼层三维";
				}
				view.SetSectionBox( sectionBox );
				transaction.Commit();
			}
			// The active view is switched only after the commit, outside the transaction.
			document.ActiveView = view;
			// Only the chosen levels' components show.
			view.IsolateElementsTemporary( selectedElements.Select( element => element.Id ).ToList() );
		}
	}
}
