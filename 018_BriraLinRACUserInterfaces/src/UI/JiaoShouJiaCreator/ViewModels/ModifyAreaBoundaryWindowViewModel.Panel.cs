using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ExternalEvents;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ViewModels
{
    /// <summary>
    /// The boundary panel's session: the storey (layer) it edits, its commands (reverse the
    /// selected boundary lines, make the selected lines scaffolding components, close), the host
    /// events they run in, and the view helpers the panel uses.
    /// </summary>
    public partial class ModifyAreaBoundaryWindowViewModel
    {
        /// <summary>The storey whose boundary is edited.</summary>
        public Layer Layer
        {
            get { return _selectedLayer; }
            set { _selectedLayer = value; }
        }

        /// <summary>
        /// Starts the panel's session in the active document: its edits are one group, rolled back
        /// when the panel closes.
        /// </summary>
        public void Setup(UIApplication uiApp, bool isEditModel, bool isComplex)
        {
            SelectionChangedWatcher.ActiveUIDocument = uiApp.ActiveUIDocument;
            ExteriorWallWatcher = RevitModelManager == null || RevitModelManager.ActiveRevitModel == null ? null : RevitModelManager.ActiveRevitModel.ExternalWallsWithLayersManager;
            if (ReverseBoundaryLinesExterEvent == null)
            {
                ReverseBoundaryLinesExterEvent = ExternalEvent.Create(new ReverseBoundaryLinesEvent { ReverseBoundaryLines = () => TrasnsferBoundaryEndPoint(_application) });
                CreateJsjComponentExterEvent = ExternalEvent.Create(new CreateJsjComponentEvent
                {
                    CreateJsjComponent = app => JsjComponentCreator.CreateJsjComponentsByModelCurves(app, SelectionChangedWatcher.SelectedModelCurve.Select(c => c.GeometryCurve).ToList())
                });
                CommandReverseTheBoundaryLines = new DelegateCommand<System.Windows.Window>(OnReverseTheBoundaryLines);
                CommandClosed = new DelegateCommand<System.Windows.Window>(OnClosed);
                CommandManualSetBoundary = new DelegateCommand(() => CreateJsjComponentExterEvent.Raise());
                RaisePropertyChanged(string.Empty);
            }
            IntializeModifyWindow(uiApp, _selectedLayer, !isEditModel, isComplex);
        }

        /// <summary>The earlier session ends as the panel is reused for another storey.</summary>
        public void OnEventEnded(EventArgsTransfer eventArgs)
        {
            if (_transactionGroup != null && _transactionGroup.HasStarted() && !_transactionGroup.HasEnded())
            {
                OnClosed(null);
            }
            _transactionGroup = null;
        }

        /// <summary>Reverses a boundary line (its start becomes its end).</summary>
        private void ReserveLine(ModelCurve curve)
        {
            var document = curve.Document;
            using (var transaction = new Transaction(document, "ReverseBoundaryLine"))
            {
                transaction.Start();
                curve.GeometryCurve = curve.GeometryCurve.CreateReversed();
                transaction.Commit();
            }
        }

        /// <summary>The vector turned about the vertical by the angle.</summary>
        private XYZ GetRotatedDirection(XYZ direction, double angle)
        {
            return Transform.CreateRotation(XYZ.BasisZ, angle).OfVector(direction).Normalize();
        }

        /// <summary>Shows the lines just made: the active view is redrawn.</summary>
        private void ExecuteExtentCommand(UIDocument uiDocument)
        {
            uiDocument.RefreshActiveView();
        }

        /// <summary>The walls of the view drawn with the given surface transparency.</summary>
        private static void ChangeWallTransparency(Document document, View view, int transparency)
        {
            if (view == null) return;
            var settings = new OverrideGraphicSettings();
            settings.SetSurfaceTransparency(transparency);
            using (var transaction = new Transaction(document, "WallTransparency"))
            {
                transaction.Start();
                view.SetCategoryOverrides(new ElementId(BuiltInCategory.OST_Walls), settings);
                transaction.Commit();
            }
        }
    }

    internal static class DocumentViewExtensions
    {
        /// <summary>The document's default 3D view ({3D}), else its first 3D view that is no template.</summary>
        public static View3D GetDefault3DView(this Document document)
        {
            var views = new FilteredElementCollector(document).OfClass(typeof(View3D)).Cast<View3D>().Where(v => !v.IsTemplate).ToList();
            return views.FirstOrDefault(v => v.Name == "{3D}") ?? views.FirstOrDefault();
        }
    }

}

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator
{
    public enum EventArgsTransType
    {
        Internal,
        External
    }

    /// <summary>The host commands a panel event stands for.</summary>
    public enum RevitEventIDs
    {
        STARTCOMMAND_BUILDAREA = 1
    }

    /// <summary>A panel event: the command it stands for, where it came from, the values it overrides.</summary>
    public class EventArgsTransfer : EventArgs
    {
        public EventArgsTransfer(int eventId, EventArgsTransType transType, IDictionary<string, string> parameterOverrides)
        {
            EventId = eventId;
            TransType = transType;
            ParameterOverrides = parameterOverrides;
        }

        public int EventId { get; private set; }

        public EventArgsTransType TransType { get; private set; }

        public IDictionary<string, string> ParameterOverrides { get; private set; }
    }
}
