using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using BriraLin.Framework;
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.UI;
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
		/// The levels (and components) chosen in the level window are shown in a 3D view.
		/// </summary>
		protected override Result ExecuteInternal( ExternalCommandData revit,
												   ref string message,
												   ElementSet elements )
		{
			UIDocument uiDocument = revit.Application.ActiveUIDocument;
			if ( ValidateEnvironment( uiDocument ) == false )
				return Result.Cancelled;
			var selectLevelWindow = MefContainer.Container.GetExportedValue<SelectLevelWindow>();
			selectLevelWindow.ViewModel.InitData();
			if ( selectLevelWindow.ShowDialog() != true )
				return Result.Cancelled;
			var selectedElements = selectLevelWindow.ViewModel.Elements
				.Select( element => uiDocument.Document.GetElement( new ElementId( element.Id.IntegerValue ) ) )
				.Where( element => element != null ).ToList();
			ShowLevelTo3D( uiDocument, selectLevelWindow.ViewModel.Levels.Where( level => level.IsSelected ).ToList(), selectedElements );
			return Result.Succeeded;
		}

		/// <summary>
		/// The chosen storeys (from the lowest one's level up to the level above the highest one)
		/// are shown in a new custom 3D view, boxed round the chosen components (all model
		/// components when none was chosen, widened by the offsets); chosen components are shown
		/// alone. The offsets default to 0 and isCenter defaults to false, so callers may pass only
		/// the document, levels and elements.
		/// </summary>
		public static void ShowLevelTo3D( UIDocument document,
										  IList<LevelItem> levels,
										  List<Element> selectedElements, double xOffset = 0,
										  double yOffset = 0, bool isCenter = false )
		{
			Document doc = document.Document;
			List<Level> revitLevels = new FilteredElementCollector( doc ).OfClass( typeof( Level ) ).Cast<Level>().OrderBy( l => l.Elevation ).ToList();
			List<Level> chosen = revitLevels.Where( l => levels.Any( item => item.LevelName == l.Name ) ).ToList();
			List<Element> shown = selectedElements.Count > 0 ? selectedElements
				: new FilteredElementCollector( doc ).WhereElementIsNotElementType().Where( e => e.Category != null && e.Category.CategoryType == CategoryType.Model ).ToList();
			BoundingBoxXYZ box = CustomView3D.BoxOf( shown );
			if ( box == null )
				return;
			double bottom = box.Min.Z;
			double top = box.Max.Z;
			if ( chosen.Count > 0 )
			{
				bottom = chosen.First().Elevation;
				Level above = revitLevels.FirstOrDefault( l => l.Elevation > chosen.Last().Elevation + 1e-6 );
				top = above == null ? Math.Max( box.Max.Z, bottom + 1 ) : above.Elevation;
			}
			View3D view;
			using ( var transaction = new Transaction( doc, "楼层三维显示" ) )
			{
				transaction.Start();
				view = CustomView3D.Create( doc, doc.ActiveView );
				CustomView3D.Fit( view, shown );
				view.SetSectionBox( new BoundingBoxXYZ
				{
					Min = new XYZ( box.Min.X - xOffset, box.Min.Y - yOffset, bottom ),
					Max = new XYZ( box.Max.X + xOffset, box.Max.Y + yOffset, top )
				} );
				if ( selectedElements.Count > 0 )
					view.IsolateElementsTemporary( selectedElements.Select( e => e.Id ).ToList() );
				transaction.Commit();
			}
			document.ActiveView = view;
		}
	}
}
