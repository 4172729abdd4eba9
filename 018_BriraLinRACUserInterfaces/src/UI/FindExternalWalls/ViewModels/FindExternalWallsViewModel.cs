/*
 * Drives the window that sorts one storey's walls into exterior and interior walls, colours them
 * in the active Revit view and keeps each wall's mark in per-layer wall records. MEF builds a new
 * instance per import. Initialize stores the UIApplication and storey. The imported service's
 * ServiceInstalled event then runs WindowLoaded, which reads the storey's rooms, walls and
 * records, subscribes to model and selection events and starts the manual judgement;
 * ServiceUninstalled runs WindowClosing, which undoes those subscriptions. A host selection of
 * storey walls is marked and coloured through a raised ExternalEvent, so that work runs in the
 * handler Revit calls later. Records live in the WallExtraDataLayer lists that
 * ExteriorSearchHelper.GetWallExtraLayers returns and are changed in place before
 * ExternalSearchHelper's save receives them.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.Core.GeometryCalculator;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using Element = Autodesk.Revit.DB.Element;
using ElementId = Autodesk.Revit.DB.ElementId;
using Document = Autodesk.Revit.DB.Document;
using XYZ = BriraLin.RvtWrapper.Core.DB.XYZ;
using Color = System.Windows.Media.Color;
using BuiltInParameter = BriraLin.RvtWrapper.Core.DB.BuiltInParameter;
using Visibility = System.Windows.Visibility;
using DocumentClosingEventArgs = BriraLin.RvtWrapper.Core.DB.DocumentClosingEventArgs;
using DocumentOpenedEventArgs = BriraLin.RvtWrapper.Core.DB.DocumentOpenedEventArgs;
//for color
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Documents;

using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Core.Core.Transaction;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using ComponentLayer = BriraLin.RAC.Core.DataEntity.ComponentLayer;


namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class FindExternalWallsViewModel : NotificationObject
    {
        #region 字段

        private TransactionGroup _mTransactionGroup;
        /// <summary>
        /// Raised by OnSelectedWallIdsChangedHandler whenever _mSelectedWallIds changes and still
        /// holds ids.
        /// </summary>
        private ExternalEvent _colorTheWallExternalEvent;
        /// <summary>
        /// Created in WindowLoaded, then disposed and set to null by ReleaseEvent on closing; its
        /// handler colours the walls in _mSelectedWallElementIds.
        /// </summary>
        private ExternalEvent _colorTheNewWallExternalEvent;
        private bool _mIsDocumentChanged;
        /// <summary>
        /// While true, OnSelectionChangedHandlerHandler ignores host selection changes; the
        /// constructor starts it false.
        /// </summary>
        private bool _isSelectionChangedFromThisViewModel;
        /// <summary>
        /// Guards AddEventHandlers against subscribing twice; WindowClosing removes the model
        /// manager handlers only while it is true, then clears it.
        /// </summary>
        private bool _eventsHandlersAdded;
        private bool _needExecuteAutoJudge;
        /// <summary>
        /// The storey walls among the latest host selection, rebuilt on each accepted selection
        /// change and read by the new-wall colouring worker when the event runs.
        /// </summary>
        private List<ElementId> _mSelectedWallElementIds;
        /// <summary>
        /// Its CollectionChanged handler raises the wall colouring event; Clear raises a Reset,
        /// which that handler ignores.
        /// </summary>
        private readonly ObservableCollection<ElementId> _mSelectedWallIds;
        private UIApplication _mUiApplication;
        private Layer _mCurrentLayer;
        private Document _mRevitDocument;
        private IView _mActiveView;
        /// <summary>
        /// A List copy of the bound collection made in ReadDatas: the same WallData objects in a
        /// separate list, so adding or removing rows in one does not change the other.
        /// </summary>
        private List<BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models.WallData> _mCurrentLayerWallDatas;
        private IList<IWall> _mCurrentLayerWalls;
        /// <summary>
        /// Backing field of the CurrentLayerWallDatas property, whatever its name says; the list
        /// field above is built from it.
        /// </summary>
        private ObservableCollection<BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models.WallData> _mRoomOutsideWallDatas;
        /// <summary>
        /// Rooms of the storey, read in ReadDatas; the neighbour search returns its input unchanged
        /// while this is null or empty.
        /// </summary>
        private IList<RoomData> _mCurrentLayerRoomDatas;
        private Action _mJudgeCompleted;
        private SelectionChangedWatcher _mSelectionChangedWatcher;
        private FindExteriorWallsService _mFindExteriorWallsService;
        private ManualJudgeWindowViewModel _mManualViewModel;
        private AutoJudgeWindowViewModel _mAutoViewModel;
        private ICreationApplication _mCreationApplication;
        private IRevitModelManager _mRevitModelManager;
        private ExternalWallsSearchHelper _mExternalWallsSearchHelper;
        private IFeetUtils _mFeetUtils;
        /// <summary>
        /// Used for the exterior colour in every colouring in this file; the constructor sets it to
        /// red and the interior one to green.
        /// </summary>
        private Color _mEColor;
        private Color _mIrColor;
        #endregion

        #region 方法
        /// <summary>
        /// Goes through every wall in the wall category. Walls whose ELEM_CATEGORY_PARAM_MT text is
        /// not the exact string below get both top offset parameters set to 1.5. Then every wall of
        /// the document gets WALL_HEIGHT_TYPE set to one id. No rooms are read here.
        /// </summary>
        public void AutoFindTheExteriorWallsByRoom()
        {
            var doc = this.EditingDocument;
            var elementIds = doc.DbDocument.GetElements().OfCategory(EnumBuiltInCategory.OST_Walls).ToElementIds();
            var walls = elementIds.Select(o => doc.DbDocument.GetElement(o) as IWall);
            foreach (var wall in walls)
            {
                // Plain == on strings, so only an exact, case-sensitive match skips the wall.
                if (wall.GetParameter(BuiltInParameter.ELEM_CATEGORY_PARAM_MT).AsValueString() == "常规 - 200mm")
                {
                    continue;
                }
                else {
                    wall.GetParameter(BuiltInParameter.WALL_TOP_EXT_OFFSET_PARAM).Set(1.5d);
                    wall.GetParameter(BuiltInParameter.WALL_TOP_OFFSET_PARAM).Set(1.5d);
                }

            }
            // GetElements<IWall> gives every wall, including the ones skipped above.
            var walllist = doc.GetElements<IWall>().ToList();

            foreach (var w in walllist)
            {
               
                // walls is the deferred query built above, so Last() runs it again on each pass;
                // the id written is that of the last wall in category order, the same for every
                // wall.
                w.GetParameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(walls.Last().Id.GetIdValue());
            }
        }


        /// <summary>
        /// Returns the walls it judges interior and records the judgement on each wall's layer
        /// record through the two expectation flags. With no rooms loaded it returns wallDats
        /// itself, unjudged. Example: five walls, two of which have their midpoint in two rooms at
        /// their own level, give a two-item result, and the other three records get
        /// ExpectExteriorWall true.
        /// </summary>
        public IList<WallData> SearchTheExteriorWallsByNeighbourInformation(IList<WallData> wallDats)
        {
            // Both checks read the same field, since the property returns it.
            if (_mCurrentLayerRoomDatas == null || CurrentLayerRoomDatas.Count == 0)
            {
                return wallDats;
            }

            var wallExtraDatas = GetWallExtrAdatasForCurrentLayer();
            var resultWalls = new List<WallData>();

            foreach (var wall in wallDats)
            {
                // A record matches when its ID equals the wall's DocumentModel and its
                // WallUniqueId equals the wall's UniqueId.
                var extraData = wallExtraDatas.FirstOrDefault(wallExtraData => wallExtraData.ID == wall.DocumentModel &&
                                                                               wallExtraData.WallUniqueId == wall.UniqueId);

                if (extraData == null)
                {
                    // A new record starts with every flag false and no component type. It is added
                    // to the layer's live list, so a later save can include it.
                    extraData = new WallExtraData
                        {
                            ExpectExteriorWall = false,
                            ExpectInteriorWall = false,
                            IsExterior = false,
                            ComponentType = null,
                            DocumentModel = wall.DocumentModel,
                            WallUniqueId = wall.UniqueId,
                            UsedLayerId = _mCurrentLayer.Id
                        };
                    wallExtraDatas.Add(extraData);
                }

                // Also resets and refills the record's two counters.
                if (this.IsEightNeighbourhood(wall, extraData))
                {
                    extraData.ExpectExteriorWall = false;
                    extraData.ExpectInteriorWall = true;
                    resultWalls.Add(wall);
                }
                else
                {
                    extraData.ExpectExteriorWall = true;
                    extraData.ExpectInteriorWall = false;
                }
            }

            return resultWalls;
        }

        /// <summary>
        /// Returns the live WallExtraDatas list of the current storey's layer, matched by
        /// UsedLayerId, so items callers add end up in that layer. A missing layer is created with
        /// empty lists and appended to the list GetWallExtraLayers returned. Unlike
        /// ReadWallExtraDataForDocumentModelAndCurrentLayer, it fills in no stored records.
        /// </summary>
        private IList<WallExtraData> GetWallExtrAdatasForCurrentLayer()
        {
            var wallExtraLayers = ExteriorSearchHelper.GetWallExtraLayers(this.EditingDocument);
            var wallLayer = wallExtraLayers.FirstOrDefault(e => e.UsedLayerId == this._mCurrentLayer.Id);

            if (wallLayer == null)
            {
                wallLayer = new WallExtraDataLayer()
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = this._mCurrentLayer.Name,
                    UsedLayerId = this._mCurrentLayer.Id,
                    ExpectExteriorWallDatas = new List<ExpectExteriorWallData>(),
                    ExteriorWallExtraDatas = new List<WallExtraData>(),
                    CurveContrastDatas = new List<CurveContrastData>(),
                    ComponentContrastDatas = new List<ComponentContrastData>(),
                    WallExtraDatas = new List<WallExtraData>()
                };
                wallExtraLayers.Add(wallLayer);
            }

            return wallLayer.WallExtraDatas;
        }

        /// <summary>
        /// True once two rooms contain the wall's midpoint with a level elevation within 0.015 of
        /// the wall bottom, in whatever units those two values share. Rooms are taken in list order
        /// and the method returns at the second match, so ExteriorPlotEvenBinary counts only rooms
        /// before that point. Example: with wall bottom 3.0, rooms at 3.0 and 3.01 that both
        /// contain the midpoint give counts 1 then 2, and the result is true. A null Wall gives
        /// false and leaves the counters untouched.
        /// </summary>
        private bool IsEightNeighbourhood(WallData wallData, WallExtraData wallExtraData)
        {
            if (wallData.Wall == null)
            {
                return false;
            }

            // Counters restart from zero on every call, so a record holds only the counts of the
            // latest judgement.
            wallExtraData.InteriorPlotEvenBinary = 0;
            wallExtraData.ExteriorPlotEvenBinary = 0;

            foreach (var room in this._mCurrentLayerRoomDatas)
            {
                var roomInFlag = CheckWallPointInRoom(room.Room, wallData.Wall);

                var roomBottom = room.Room.Level.Elevation;
                var wallBottom = wallData.WallBottom;

                if (roomInFlag)
                {
                    // A difference of 0.015 or more turns a containing room into exterior evidence
                    // instead.
                    if (Math.Abs(roomBottom - wallBottom) < 0.015)
                    {
                        ++wallExtraData.InteriorPlotEvenBinary;
                        if (wallExtraData.InteriorPlotEvenBinary >= 2)
                        {
                            return true;
                        }
						
                    }else 
                        ++wallExtraData.ExteriorPlotEvenBinary;
                }
                else
                {
                    // A room that does not contain the midpoint only adds exterior evidence; the
                    // exterior count never decides the result.
                    ++wallExtraData.ExteriorPlotEvenBinary;

					if (wallExtraData.InteriorPlotEvenBinary >= 2)
                    {
                        return true;
						
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the midpoint of the straight line between the location curve's two end points; for
        /// an arc this is the chord midpoint, not a point on the arc. Example: ends (0,0,0) and
        /// (4,2,0) give (2,1,0). The explicit cast throws InvalidCastException for a wall whose
        /// Location is not an ILocationCurve.
        /// </summary>
        private static bool CheckWallPointInRoom(IRoom room, IWall wall)
        {
            var wallCenter = ((ILocationCurve)wall.Location).Curve.GetEndPoint(0).Add(((ILocationCurve)wall.Location).Curve.GetEndPoint(1)).Divide(2);
            // The point is rebuilt as the wrapper XYZ that IsPointInCurves takes and tested
            // against the room's BoundaryLines.
            var pointInRoom = SpacialCalculateAdapter.GeometryCalculator.IsPointInCurves(
                    room.BoundaryLines,
                    new XYZ(wallCenter.X, wallCenter.Y, wallCenter.Z));

            return pointInRoom;
        }


        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置TransactionGroup
        /// </summary>
        public TransactionGroup TransactionGroup
        {
            get { return this._mTransactionGroup; }
            set { this._mTransactionGroup = value; }
        }

        public ExternalEvent ColorTheWallExternalEvent
        {
            get { return _colorTheWallExternalEvent; }
            private set { this._colorTheWallExternalEvent = value; }
        }

        public ExternalEvent ColorTheNewWallExternalEvent
        {
            get { return _colorTheNewWallExternalEvent; }
            private set { this._colorTheNewWallExternalEvent = value; }
        }

        public IList<IWall> CurrentLayerWalls
        {
            get { return this._mCurrentLayerWalls; }
            set { this._mCurrentLayerWalls = value; }
        }

        public ObservableCollection<BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models.WallData> CurrentLayerWallDatas
        {
            get { return this._mRoomOutsideWallDatas; }
            // Raising PropertyChanged lets bindings pick up a newly assigned collection.
            set { this._mRoomOutsideWallDatas = value; this.RaisePropertyChanged(() => this.CurrentLayerWallDatas); }
        }

        public IList<RoomData> CurrentLayerRoomDatas
        {
            get { return this._mCurrentLayerRoomDatas; }
            set { this._mCurrentLayerRoomDatas = value; }
        }

        public event Action JudgeCompleted
        {
            add { this._mJudgeCompleted += value; }
            remove { this._mJudgeCompleted -= value; }
        }

        [Import]
        public SelectionChangedWatcher SelectionChangedWatcher
        {
            get { return this._mSelectionChangedWatcher; }
            set { this._mSelectionChangedWatcher = value; }
        }

        public IModelComponentManager ComponentManager
        {
            // Taken anew from the current model document on every access, so it follows a document
            // switch.
            get { return this.EditingDocument.ComponentManager; }
        }

        [Import]
        protected FindExteriorWallsService FindExteriorWallsService
        {
            get { return _mFindExteriorWallsService; }
            set
            {
                // A null assignment is ignored and keeps the previous service. A new instance gets
                // both handlers, and WindowClosing removes them from the service held at that
                // time.
                if (value != null)
                {
                    this._mFindExteriorWallsService = value;
                    this._mFindExteriorWallsService.ServiceInstalled += this.WindowLoaded;
                    this._mFindExteriorWallsService.ServiceUninstalled += this.WindowClosing;
                }
            }
        }

        /// <summary>
        /// Reads through the service field, so the service must be imported first.
        /// </summary>
        protected Window Window { get { return this._mFindExteriorWallsService.Window; } }

        [Import]
        public ManualJudgeWindowViewModel ManualViewModel
        {
            get { return this._mManualViewModel; }
            set { this._mManualViewModel = value; }
        }

        [Import]
        public AutoJudgeWindowViewModel AutoViewModel
        {
            get { return this._mAutoViewModel; }
            set { this._mAutoViewModel = value; }
        }

        [Import]
        public ICreationApplication CreationApplication
        {
            get { return this._mCreationApplication; }
            set { this._mCreationApplication = value; }
        }

        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return this._mRevitModelManager; }
            set { this._mRevitModelManager = value; }
        }

        [Import]
        public ExternalWallsSearchHelper ExternalWallsSearchHelper
        {
            get { return this._mExternalWallsSearchHelper; }
            set { this._mExternalWallsSearchHelper = value; }
        }

        public IExternalWallsWithLayersManager FindExternalWallWatcher
        {
            get
            {
                if (this.RevitModelManager != null)
                {
                    // Explicit cast: a current model document of any other type throws
                    // InvalidCastException.
                    var modelDocument = (ModelRevitProjectDocument)this.RevitModelManager.CurrentModelDocument();

                    return modelDocument.FindExternalWallsWithLayersManager;
                }
               
                return null;
            }
        }

        [Import]
        public IFeetUtils FeetUtils
        {
            get { return this._mFeetUtils; }
            // Setting this, as MEF does on import, reruns ShowInterAndOutWalls while
            // ShowInteriorActivate is on.
            set {
                this._mFeetUtils = value;
                if (ShowInteriorActivate)
                {
                    ShowInterAndOutWalls();
                }
            }
        }

        private ModelDocument EditingDocument
        {
            // Asked for anew on each access; the explicit cast throws if the current document is
            // not a ModelDocument, while a null result stays null.
            get { return (ModelDocument)this.RevitModelManager.CurrentModelDocument(); }
        }

        public IColor ExteriorColour
        {
            get
            {
                // A new WallColor on each read, pure red; the colouring in this file uses EColor
                // and IrColor instead.
                return new WallColor()
                {
                    R = 255,
                    G = 0,
                    B = 0
                };
            }
        }

        public IColor InteriorColour
        {
            get
            {
                // A new WallColor on each read, with RGB 102, 255, 255.
                return new WallColor()
                {
                    R = 102,
                    G = 255,
                    B = 255
                };
            }
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="uiApplication"></param>
        /// <param name="currentLayer"></param>
        public void Initialize(UIApplication uiApplication,Layer currentLayer)
        {
            // Must run before the service's ServiceInstalled fires. WindowLoaded creates its
            // external event from this UIApplication, and ReadDatas and the record methods use
            // this storey's Id and Name.
            this._mUiApplication = uiApplication;
            this._mCurrentLayer = currentLayer;

            this._mRevitDocument = uiApplication.ActiveUIDocument.Document;
            // RevitModelManager must already be imported here; it turns the active Revit view into
            // the wrapper view type.
            this._mActiveView = RevitModelManager.GetViewFromDbView(_mUiApplication.ActiveUIDocument.Document, uiApplication.ActiveUIDocument.ActiveView);
        }

        private bool _isSearchNeighbour;

        public bool IsSearchNeighbour
        {
            get { return this._isSearchNeighbour; }
            set { this._isSearchNeighbour = value; }
        }

        private bool _isEnable;

        public bool IsEnable
        {
            get { return this._isEnable; }
            set { this._isEnable = value; }
        }

        public Color EColor
        {
            get { return this._mEColor; }
            set { this._mEColor = value; }
        }

        public Color IrColor
        {
            get { return this._mIrColor; }
            set { this._mIrColor = value; }
        }

        private void AddEventHandlers()
        {
            // Second and later calls return at once, so the handlers are attached once per window
            // load.
            if (this._eventsHandlersAdded)
            {
                return;
            }

            this.RevitModelManager.ModelCreationStarting += this.OnModelChangingHandler;
            this.RevitModelManager.ModelOpeningStarting += this.OnModelChangingHandler;

            // The opened and created events each get two handlers; OnDocumentModelOpenedHandler
            // hooks the document's component layer watcher.
            this.RevitModelManager.DocumentModelOpened += this.OnEditingModelOpenedHandler;
            this.RevitModelManager.DocumentModelCreated += this.OnEditingModelOpenedHandler;

            this.RevitModelManager.DocumentModelOpened += this.OnDocumentModelOpenedHandler;
            this.RevitModelManager.DocumentModelCreated += this.OnDocumentModelOpenedHandler;

            this.RevitModelManager.DocumentModelClosing += this.OnDocumentModelClosingHandler;

            // WindowClosing removes these two whether or not the flag is set.
            this._mSelectedWallIds.CollectionChanged += this.OnSelectedWallIdsChangedHandler;
            this._mSelectionChangedWatcher.SelectionChanged += this.OnSelectionChangedHandlerHandler;

            this._eventsHandlersAdded = true;
        }

        private void OnDocumentModelClosingHandler(object sender, DocumentClosingEventArgs e)
        {
            this.ClosingEditingDocumentHandler(e.Document);
        }

        private void OnDocumentModelOpenedHandler(object sender, DocumentOpenedEventArgs e)
        {
            this.OpenEditingDocumentHandler(e.Document);
        }

        private void OnSelectedWallIdsChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset comes from Clear in ReleaseSelectedWallIding, so clearing does not start a
            // colouring.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                return;
            }

            // Also skips a removal that left the collection empty.
            if (this._mSelectedWallIds.Count == 0)
            {
                return;
            }

            this.ColorTheWallExternalEvent.Raise();
        }

        /// <summary>
        /// The storey's walls among the host's selection (the watcher's, sender the host) are marked by hand.
        /// Skipped for resets, for changes this view model made itself, in decompose mode, and when no wall of
        /// the storey is selected.
        /// </summary>
        private void OnSelectionChangedHandlerHandler(object sender, EventArgs e)
        {

            // Only collection-change data can carry a Reset; any other EventArgs goes on.
            if (e is NotifyCollectionChangedEventArgs && ((NotifyCollectionChangedEventArgs)e).Action == NotifyCollectionChangedAction.Reset)
            {
                return;
            }

            if (_isSelectionChangedFromThisViewModel)
            {
                return;
            }

            if (_mManualViewModel.JudgeMode == JudgeMode.Decompose)
            {
                return;
            }

            // Keeps the selected ids whose IntegerValue matches a storey wall; a null wall list
            // leaves the result empty. Example: a selection of 101, 205 and 300 with storey walls
            // 101 and 300 gives 101 and 300.
            this._mSelectedWallElementIds = this._mSelectionChangedWatcher.SelectedElementIds.Where(id => this._mCurrentLayerWallDatas != null && this._mCurrentLayerWallDatas.Any(w => w.Id.IntegerValue == id.IntegerValue)).ToList();
            if (this._mSelectedWallElementIds.Count == 0)
            {
                return;
            }

            // The worker reads _mSelectedWallElementIds when Revit runs the event, so a selection
            // change accepted before then replaces the ids it colours.
            this.ColorTheNewWallExternalEvent.Raise();
        }

        private void UpdateComponentTypeProperties()
        {
            // Both child view models refresh after a component layer change is committed.
            this.ManualViewModel.UpdateComponentTypeProperties();
            this.AutoViewModel.UpdateComponentTypeProperties();
        }

        private void DoIt()
        {
            // Commits only when DocumentChanges reports pending changes for the edited document.
            if (DocumentChanges.HaveChanges(this.EditingDocument.DbDocument,true ))
            {
                DocumentChanges.Commit(this.EditingDocument.DbDocument);
            }
        }

        private void WindowLoaded(object sender, EventArgs e)
        {
            // A new event for each window load, since ReleaseEvent disposes the previous one on
            // closing; it exists before any handler that raises it is attached.
            ColorTheNewWallExternalEvent = _mUiApplication.CreateExternalEvent(new UnregisteredExternalEventRequest(_colorTheNewWallExternalEventWorker));

            this.ReadDatas();
            // The storey's walls are read: the buttons bound while there were none (确定, 着色) ask again.
            this.CommandEnsure.RaiseCanExecuteChanged();
            this.CommandClourActiveWalls.RaiseCanExecuteChanged();

            // Handlers go on only after ReadDatas, since the selection filter and the colouring
            // read the wall lists it builds.
            this.AddEventHandlers();
           
            // Each manual transaction request then runs the save path through ExecuteWriteMethod.
            this.ManualViewModel.TransactionEventHandlerEvent += this._manualTransactionEventHandler;
            this.ManualViewModel.FindWalls();
        }
        /// <summary>
        /// 服务关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowClosing(object sender, EventArgs e)
        {
            // Detaches only what AddEventHandlers attached, and clears the flag so the next load
            // attaches again.
            if (this._eventsHandlersAdded)
            {
                this.RevitModelManager.ModelCreationStarting -= this.OnModelChangingHandler;
                this.RevitModelManager.ModelOpeningStarting -= this.OnModelChangingHandler;

                this.RevitModelManager.DocumentModelOpened -= this.OnEditingModelOpenedHandler;
                this.RevitModelManager.DocumentModelCreated -= this.OnEditingModelOpenedHandler;

                this.RevitModelManager.DocumentModelOpened -= this.OnDocumentModelOpenedHandler;
                this.RevitModelManager.DocumentModelCreated -= this.OnDocumentModelOpenedHandler;

                this.RevitModelManager.DocumentModelClosing -= this.OnDocumentModelClosingHandler;

                this._eventsHandlersAdded = false;
            }
            
            // The selection handler comes off before ReleaseEvent nulls the event it raises, so no
            // later selection change reaches a disposed event.
            this.SelectionChangedWatcher.SelectionChanged -= this.OnSelectionChangedHandlerHandler;
            this._mSelectedWallIds.CollectionChanged -= this.OnSelectedWallIdsChangedHandler;
            // Its window is gone: this view model follows no later window of the shared service.
            this._mFindExteriorWallsService.ServiceInstalled -= this.WindowLoaded;
            this._mFindExteriorWallsService.ServiceUninstalled -= this.WindowClosing;

            this.ManualViewModel.ViewDeactivated();

            ReleaseEvent();

            this.AutoViewModel.ViewDeactivated();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [SuppressMessage("ReSharper", "CSharpWarnings::CS0618")]
        public FindExternalWallsViewModel()
        {
            this._mIsDocumentChanged = false;
            this._isSelectionChangedFromThisViewModel = false;
            this._mSelectedWallElementIds = new List<ElementId>();
            this._mSelectedWallIds = new ObservableCollection<ElementId>();

            // Both CanExecute checks read _mCurrentLayerWalls, which stays null until ReadDatas,
            // so CommandEnsure and CommandClourActiveWalls start disabled.
            this.CommandEnsure = new DelegateCommand(this.Ensure, this.ManuallyFindCanExecute);
            this.CommandClosed = new DelegateCommand(this.Closed);
            this.CommandClourActiveWalls = new DelegateCommand(this.ClourActiveWalls, this.ClourActiveWallsCanExecute);
            
            EColor = Colors.Red;
            IrColor = Colors.Green;
            IsSearchNeighbour = false;
            IsEnable = true;
            // The wall list is still null here, so this call leaves IsEnable true.
            this.propertychanged();
        }

        /// <summary>
        /// Sets IsEnable false only when the wall list has items and none of them is marked
        /// exterior, and true otherwise, including for an empty list; a null list leaves it
        /// unchanged. Example: three interior walls give false, while three walls with one exterior
        /// give true. No change notification is raised.
        /// </summary>
        private void propertychanged()
        {
            if (_mCurrentLayerWallDatas != null)
            {
                var _inWall = _mCurrentLayerWallDatas.Where(o => o.IsExterior == false);
                if (_inWall.Any() && _inWall.Count() == _mCurrentLayerWallDatas.Count)
                {
                    IsEnable = false;
                }
                else
                {
                    IsEnable = true;
                }
            }
        }


        public DelegateCommand CommandManualJudge { get; private set; }

        public DelegateCommand CommandEnsure { get; private set; }

        public DelegateCommand CommandClosed { get; set; }

        public DelegateCommand CommandClourActiveWalls { get; set; }

        public DelegateCommand CommandAutoJudgeModeChange { get; set; }

        public DelegateCommand CommandAutoJudge { get; set; }

        #region 行为方法

        /// <summary>
        /// True only after ReadDatas has loaded at least one storey wall.
        /// </summary>
        private bool ManuallyFindCanExecute()
        {
            return this._mCurrentLayerWalls != null && _mCurrentLayerWalls.Count > 0;
        }

        /// <summary>
        /// The window is hidden rather than closed. The selected tab then chooses which result is
        /// applied: Ensure for the tab named Ensure, and the automatic judgement for any other tab.
        /// </summary>
        private void Closed()
        {
            if (this.Window == null)
            {
                return;
            }

            this.Window.Visibility = Visibility.Collapsed;
            var selWin=FindExteriorWallsService.Window.tabControl.SelectedItem as TabItem;
            if (selWin.Name == "Ensure")
            {
                Ensure();
            }
            else {
                ExcuteAutoJudge();
            }
        }

        /// <summary>
        /// Colours the storey's walls with IrColor first (the other storeys' walls are none of the
        /// window's), then recolours the walls marked exterior with EColor, and saves.
        /// </summary>
        private void ClourActiveWalls() {
            // Each SetWallExterior call runs its own transaction, so a storey of N walls with E
            // exterior ones takes N + E transactions, and the exterior walls' second colour wins.
            var alllist = this.CurrentLayerWalls;
            foreach (var w in alllist) {
                SetWallExterior(w, IrColor);
            }
            var list = _mCurrentLayerWallDatas.Where(o => o.IsExterior).Select(o => o.Wall).ToList();
            foreach (var w in list)
            {
                SetWallExterior(w, EColor);
            }
            // Saves the storey's marks as they stand; colouring changes no mark.
            SaveWallExtraDatasForDocumentModelAndCurrentLayer();
        }

        private bool ClourActiveWallsCanExecute()
        {
            return ManuallyFindCanExecute();
        }

        private void ExcuteAutoJudge() {

            // The argument-less HaveChanges check comes first; DoIt then checks the edited
            // document again before committing, so the judgement starts from committed changes.
            var chkTransactionGroup = DocumentChanges.HaveChanges();
            if (chkTransactionGroup)
            {
                this.DoIt();
            }
            // The colouring below reads the auto judge window's autoallwall list, not the records,
            // so it runs after the judgement.
            this.JudgeByRooms();
            SetWallExternalAndInterior();
            this.AutoFunctionCompleted();
        }

        //判断后执行内外墙颜色变化
        private void SetWallExternalAndInterior()
        {
            // Walls listed in the auto judge window end up exterior-coloured and all other storey
            // walls interior-coloured; with no storey walls or an empty list, nothing is coloured
            // or saved.
            if (_mCurrentLayerWallDatas != null && _mCurrentLayerWallDatas.Count != 0) {
                var WallExternal = FindExteriorWallsService.Window.autoJudgeWindow.autoallwall.Items;
                if (WallExternal == null || WallExternal.Count <= 0) return;
                foreach (var w in _mCurrentLayerWallDatas.Select(o => o.Wall).ToList()) {
                    // For each wall, the inner loop colours it IrColor once for every list item
                    // before a match, then EColor at the match. Example: items A, B, C and wall C
                    // give two interior colourings, then an exterior one; a wall D outside the
                    // list gets three interior colourings.
                    foreach (var rw in WallExternal)
                    {
                        // Int32.Parse needs the item's Id.ToString() to be the integer id text;
                        // otherwise it throws FormatException.
                        if (w.Id.GetIdValue() == Int32.Parse(((BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models.WallData)rw).Wall.Id.ToString()))
                        {
                            SetWallExterior(w, EColor);
                            break;
                        }
                        else {
                            SetWallExterior(w, IrColor);
                        }
                    }
                }
         
                SaveWallExtraDatasForDocumentModelAndCurrentLayer();
            }
            else {
                return;
            }

        }

        #endregion

        #region 方法

        private void ReleaseEvent()
        {
            // Dispose releases the Revit external event; setting it to null leaves WindowLoaded to
            // create a new one on the next load.
            ColorTheNewWallExternalEvent.Dispose();
            ColorTheNewWallExternalEvent = null;
        }

        private void _colorTheNewWallExternalEventWorker(UIApplication uiapp)
        {
            // Runs when Revit calls the event handler and passes the ids as the field holds them
            // at that moment.
            this.SetTheWallExterior(uiapp, _mSelectedWallElementIds);
        }

        /// <summary>
        /// Marks the storey's walls of the ids by hand as the ticked box says (选中的墙设为外墙 exterior, 选中的墙设为内墙
        /// interior, neither: switched), colours them so (exterior EColor, interior IrColor) and keeps them as the
        /// judgement's marks are kept (a wall with no record gets one, as the neighbour search makes them).
        /// </summary>
        private void SetTheWallExterior(UIApplication uiApplication, IEnumerable<ElementId> menuSelectedIds)
        {
            // Matches by IntegerValue; ids of walls outside the storey are dropped.
            var list = _mCurrentLayerWallDatas.Where(o => menuSelectedIds.Any(id => id.IntegerValue == o.Id.IntegerValue)).ToList();
            foreach (var w in list)
            {
                if (w.WallExtraData == null)
                {
                    // The new record also goes into the layer's live list, so the save below can
                    // keep it.
                    w.WallExtraData = new WallExtraData { DocumentModel = w.DocumentModel, WallUniqueId = w.UniqueId, UsedLayerId = _mCurrentLayer.Id, Wall = w.Wall };
                    this.GetWallExtrAdatasForCurrentLayer().Add(w.WallExtraData);
                }
                // Worked cases: exterior ticked gives exterior whatever the other box says;
                // interior ticked alone gives interior; neither ticked flips the wall's current
                // mark.
                w.ManualSetWallExterior(this.ManualViewModel.ExteriorSelected || !this.ManualViewModel.InteriorSelected && !w.IsExterior);
                SetWallExterior(w.Wall, w.IsExterior ? EColor : IrColor);
            }
            SaveWallExtraDatasForDocumentModelAndCurrentLayer();
            // Refreshes the default view of the bound collection so the grid rows re-read their
            // values.
            System.Windows.Data.CollectionViewSource.GetDefaultView(this.CurrentLayerWallDatas).Refresh();
        }

        private void ReadDatas()
        {
            // Without the helper or a document, the lists stay null and both commands stay
            // disabled.
            if (this._mExternalWallsSearchHelper == null || this.EditingDocument == null)
            {
                return;
            }

            this.CurrentLayerRoomDatas = this._mExternalWallsSearchHelper.GetRoomContours(this.EditingDocument.DbDocument, this._mCurrentLayer.Id);//房间墙体数据加载
            this.CurrentLayerWalls = this._mExternalWallsSearchHelper.GetWalls(this.EditingDocument.DbDocument, this._mCurrentLayer.Id);//当前层墙体加载
            // The external wall manager's Save() result is handed to GetWallDatas together with
            // the storey walls.
            var list = ((ModelRevitProjectDocument)this._mRevitModelManager.CurrentModelDocument()).FindExternalWallsWithLayersManager.Save();

            this.CurrentLayerWallDatas = this._mExternalWallsSearchHelper.GetWallDatas(this._mRevitDocument, this.EditingDocument.DbDocument, list, CurrentLayerWalls);//封装墙体类
            // A separate List over the same WallData objects.
            this._mCurrentLayerWallDatas = this.CurrentLayerWallDatas.ToList();
            // May create and add the current storey's layer, filled from the stored records.
            var cwL = this.ReadWallExtraDataForDocumentModelAndCurrentLayer();//自定义存储查询

            foreach (var wallData in this._mCurrentLayerWallDatas)//遍历墙体数据类
            {
                var extraData = cwL.FirstOrDefault(e => e.ID == wallData.DocumentModel && e.WallUniqueId == wallData.UniqueId);

                if (extraData == null)
                {
                    // Cleared explicitly so that a row keeps no record from an earlier read.
                    wallData.WallExtraData = null;
                    continue;
                }

                // The same object as in the layer list, so later edits of this record are edits of
                // the layer's record.
                wallData.WallExtraData = extraData;
            }
        }

        #endregion

        #region 保存墙体数据到模型

        private void _manualTransactionEventHandler(UIApplication uiApp)
        {
            // Revit calls this with the UIApplication; the save itself is run through
            // ExecuteWriteMethod.
            ExecuteWriteMethod(this.ManualSaveDataHelper);
        }

        private void ManualSaveDataHelper()
        {
            this.SaveWallExtraDatasForDocumentModelAndCurrentLayer();

            // The storey save above has already run; any exception from the manual view model's
            // two saves is caught and dropped, so the caller learns of no failure there.
            try
            {
                this.ManualViewModel.SaveWallExtraDatasForDocumentModel();
                this.ManualViewModel.SaveWallExtraDataLayers();
            }
            catch
            {

            }
        }

        public void ReleaseSelectedWallIding()
        {
            // Clear raises a Reset on the observable collection, which
            // OnSelectedWallIdsChangedHandler ignores, so this colours nothing.
            this._mSelectedWallIds.Clear();
            this._mSelectedWallElementIds.Clear();
        }

        #endregion

        #region 单面墙修改

        /// <summary>
        /// Colours one wall. It looks the wall up in CurrentLayerWallDatas by id, so the wall must
        /// be present there; a wall with no record yet takes its row's own mark.
        /// </summary>
        private void SetWallExterior(IWall wall, Color color)
        {
            // One wall per set, so each call colours through its own transaction in
            // SetWallDrawColor.
            ElementSet elementSet = new ElementSet();
                ElementList element;
                // Colouring keeps what the wall is marked (it no longer turns an exterior wall interior,
                // which left the storey with no exterior walls to keep).
                if (this.CurrentLayerWallDatas.Where(o => o.Wall.Id.IntegerValue == Int32.Parse(wall.Id.ToString())).FirstOrDefault().IsExterior) 
                {
                    // The record's mark picks which named ElementList is built, while the colour
                    // comes from the caller separately. An exterior wall can therefore still be
                    // given IrColor, as ClourActiveWalls does on its first pass.
                    element = new ElementList(wall, "专业注释_墙-引线(2粗)(常规2.5)");
                }
                else {
                    element = new ElementList(wall, "F39/01C");
                }
                // The set receives element.ele, the element the ElementList holds.
                elementSet.Insert(element.ele);
                this.SetWallDrawColor(elementSet, color);
        }

        private void SetWallDrawColor(ElementSet elementSet, Color color)
        {
            // The document comes from the first element of the set; an empty set returns before
            // any transaction.
            Document document=null;
            foreach (Element e in elementSet)
            {
                if (e is Element)
                {
                    document = e.Document;
                    break;
                }
            }
            if (document == null)
            {
                return;
            }
            // Only R, G and B are passed; the alpha channel is not used. The returned code is used
            // below as a fill pattern element id.
            var id = BriraLin.RAC.Core.ExteriorWallDatas.ExteriorSearchHelper.GetWallColorCode(
                       new RevitProjectDocument(document),
                       color.R,
                       color.G,
                       color.B);

            if (elementSet != null)
            {
                // Only the cut fill pattern is set; every other override stays at its default.
                OverrideGraphicSettings ogs = new OverrideGraphicSettings();
                ogs.SetCutFillPatternId(new global::Autodesk.Revit.DB.ElementId(id));

                // Starting a Transaction needs a valid Revit API context, such as an external
                // event handler.
                Transaction t2 = new Transaction(document, "Override Element Color");
                t2.Start();
                foreach (Element elem in elementSet)
                {
                    // Overrides belong to the document's active view only; other views are
                    // unchanged.
                    document.ActiveView.SetElementOverrides(elem.Id, ogs);
                }
                t2.Commit();

                // Turns on reveal hidden mode in the active view after each colouring.
                document.ActiveView.EnableRevealHiddenMode();
            }
        }

        #endregion

        #region 归类墙体数据至model

        private void ClosingEditingDocumentHandler(object document)
        {
            // Removes the subscription OpenEditingDocumentHandler made on the same document's
            // watcher.
            var modelDocument = ModelDocument.Of(document);
            modelDocument.ComponentLayerWatcher.ChangesCommited -= ComponentLayerWatcher_ChangesCommited;
        }

        private void OpenEditingDocumentHandler(object document)
        {
            var modelDocument = ModelDocument.Of(document);
            modelDocument.ComponentLayerWatcher.ChangesCommited += ComponentLayerWatcher_ChangesCommited;
        }

        private void ComponentLayerWatcher_ChangesCommited(object sender, DataEntityCollectionEventArgs<ComponentLayer> e)
        {
            this.UpdateComponentTypeProperties();
        }

        #endregion


        #region 单面墙保存

        private WallExtraData SaveSingleWallExtraData(WallData wallData, bool isExterior)
        {
            // Builds a record for one wall without adding it to any list; the caller decides where
            // it goes.
            var layerId = this._mCurrentLayer.Id;
            // The first ten storeys (numbers 0 to 9) get a "0" suffix; the others get none.
            var maxCode = (CurrentLayerIndex >= 0 && CurrentLayerIndex < 10) ? "0" : "";
            // An existing component type is kept; only a wall without one gets a new type
            // registered.
            var resultComponentType = wallData.WallExtraData == null ? null : wallData.WallExtraData.ComponentType;

            if (resultComponentType == null)
            {
                var code = com.ixrania.zaojia.commonmodel.WorkCode.QIANGQIAN;

                resultComponentType = isExterior ? ComponentType.Exterior : ComponentType.Interior;

                // Example: a storey with CurrentLayerIndex 3 registers the code with the 0 suffix
                // appended, while index 12 or -1 registers the code alone.
                var maxCodeBuild = code + maxCode;
                // Registers the type for this storey as soon as the record is built, whether or
                // not the record is ever saved.
                this.ComponentManager.AddComponentTypeAddOrChange(resultComponentType.Value, maxCodeBuild, layerId);
            }

            var extraData = new WallExtraData
            {
                WallUniqueId = wallData.UniqueId,
                ExpectExteriorWall = wallData.WallExtraData == null ? isExterior : wallData.WallExtraData.ExpectExteriorWall,
                DocumentModel = wallData.DocumentModel,
                UsedLayerId = layerId,
                IsExterior = isExterior,
                ComponentType = resultComponentType,
            };

            return extraData;
        }

        #endregion

        #region 归类墙体数据至缓存

        private void SaveWallExtraDatasForDocumentModelAndCurrentLayer()
        {
            // Every layer of the document is walked, not only the current storey's.
            var cwLs = GetWallExtraDataDocumentModel();

            foreach (var cwL in cwLs)
            {
                foreach (var wallData in this._mCurrentLayerWallDatas)
                {
                    if (wallData.Wall == null)
                    {
                        continue;
                    }

                    // Only records already in a layer's ExteriorWallExtraDatas are updated; walls
                    // with no such record are skipped, so this pass adds none.
                    var extraData = cwL.ExteriorWallExtraDatas.FirstOrDefault(e => e.ID == wallData.DocumentModel && e.WallUniqueId == wallData.UniqueId);

                    if (extraData == null)
                    {
                        continue;
                    }

                    extraData.IsExterior = wallData.WallExtraData.IsExterior;
                    extraData.ComponentType = wallData.WallExtraData.ComponentType;
                }
            }

            // All layers go to the save, together with the document and the current storey's Id.
            this.ExternalSearchHelper.SaveWallExtraDatasForDocumentModelAndCurrentLayer(cwLs, this.EditingDocument.DbDocument, this._mCurrentLayer.Id);
        }

        /// <summary>
        /// Works like GetWallExtrAdatasForCurrentLayer: it finds the layer by UsedLayerId or
        /// creates one and adds it to the shared layer list; a new layer's records are the storey's
        /// exterior walls kept in the project, marked exterior.
        /// </summary>
        private IList<WallExtraData> ReadWallExtraDataForDocumentModelAndCurrentLayer()
        {
            var wallLayers = ExteriorSearchHelper.GetWallExtraLayers(this.EditingDocument);
            var currentLayer = wallLayers.FirstOrDefault(e => e.UsedLayerId == this._mCurrentLayer.Id);

            if (currentLayer == null)
            {
                currentLayer = new WallExtraDataLayer()
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = this._mCurrentLayer.Name,
                        UsedLayerId = this._mCurrentLayer.Id,
                        ExpectExteriorWallDatas = new List<ExpectExteriorWallData>(),
                        ExteriorWallExtraDatas = new List<WallExtraData>(),
                        CurveContrastDatas = new List<CurveContrastData>(),
                        ComponentContrastDatas = new List<ComponentContrastData>(),
                        WallExtraDatas = this.ExternalSearchHelper.ReadWallExtraDatasForDocumentModelAndCurrentLayer(this.EditingDocument.DbDocument, this._mCurrentLayer.Id)
                    };
                // Appended to the list GetWallExtraLayers returned, the same way
                // GetWallExtrAdatasForCurrentLayer does.
                wallLayers.Add(currentLayer);
            }

            // The live list: ReadDatas hands its records to WallData rows, so they stay the
            // layer's own objects.
            return currentLayer.WallExtraDatas;
        }

        private IList<WallExtraDataLayer> GetWallExtraDataDocumentModel()
        {
            // No filter: all layers of the edited document are returned.
            var wallLayers = ExteriorSearchHelper.GetWallExtraLayers(this.EditingDocument);

            return wallLayers;
        }

        #endregion
        #endregion

    }
}
