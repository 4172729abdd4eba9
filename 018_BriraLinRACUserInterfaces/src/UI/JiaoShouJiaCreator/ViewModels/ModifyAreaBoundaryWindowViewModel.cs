/*
 * A view model for a window that edits area boundary lines in the active Revit document. Each
 * import gets its own instance. IntializeModifyWindow starts a TransactionGroup and sets wall
 * transparency. OnClosed runs ExecuteTrimAll inside one transaction, then rolls back and disposes
 * the group, so work committed inside the group while the window was open is discarded. The
 * imported SelectionChangedWatcher supplies the active UIDocument and the selected model curves
 * that the methods read. The helpers find chained lines by counting line endpoints, mirror walls
 * of a linked document, and build boundary lines from the floor that overlaps the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.CommonUI;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Threading.Tasks;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.UserInterfaces.Common.Utils.ViewSketchPlane;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using System.Reflection;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ModifyAreaBoundaryWindowViewModel : NotificationObject
    {
        private JiaoShouJiaCreatorService _service;
        private CreateJsjComponents _callExternalEventCreator;
        private SelectionChangedWatcher _callReverseBoundaryLines;
        private IRevitModelManager _revitModelManager;
        private readonly IntPtr windowHandle;
        private UIApplication _application;
        /// <summary>
        /// Set by IntializeModifyWindow; HorizontalMirror, VerticalMirror and
        /// SetBoundaryLinesByWall read its names and exposure, so they need initialization to have
        /// run first.
        /// </summary>
        private Layer _selectedLayer;
        private bool _isCreation;
        private bool _thickness;
        private System.Windows.Window _window;
        /// <summary>
        /// When set, ResetRefPlaneViewSketchPlane looks up sketch planes and reference planes by
        /// this view's Name plus a fixed suffix.
        /// </summary>
        private ViewPlan _viewPlanForCreateRefPlane;
        private SketchPlane _sketchPlaneForCreateRefPlane;
        /// <summary>
        /// Null from construction until IntializeModifyWindow creates and starts it; OnClosed rolls
        /// it back and disposes it through TransactionGroupForReverse.
        /// </summary>
        private TransactionGroup _transactionGroup;
        private ExternalEvent _reverseBoundaryLinesExterEvent;
        private ExternalEvent _createJsjComponentExterEvent;
        private string _modifiedMessage;
        private DelegateCommand _commandTrimOrExtendToCorner;
        private DelegateCommand _commandManualSetBoundary;
        private DelegateCommand<System.Windows.Window> _commandClosed;
        private DelegateCommand<System.Windows.Window> _commandReverseTheBoundaryLines;
        private DelegateCommand _commandSetBoundaryByWall;

        /// <summary>
        /// Its SelectedLinkInstanceFile picks the linked document whose walls the mirror methods
        /// use.
        /// </summary>
        [Import]
        public JiaoShouJiaCreatorService Service { get; set; }

        [Import]
        public CreateJsjComponents JsjComponentCreator
        {
            get
            {
                return this._callExternalEventCreator;
            }
            set
            {
                this._callExternalEventCreator = value;
            }
        }

        /// <summary>
        /// Read throughout for ActiveUIDocument, its Document and ActiveView, and
        /// SelectedModelCurve.
        /// </summary>
        [Import]
        public SelectionChangedWatcher SelectionChangedWatcher
        {
            get
            {
                return this._callReverseBoundaryLines;
            }
            set
            {
                this._callReverseBoundaryLines = value;
            }
        }

        [Import]
        public IRevitModelManager RevitModelManager
        {
            get
            {
                return this._revitModelManager;
            }
            set
            {
                this._revitModelManager = value;
            }
        }

        public IExternalWallsWithLayersManager ExteriorWallWatcher { get; private set; }


        /// <summary>
        /// The group stays null and the message empty until IntializeModifyWindow and OnFollowMouse
        /// run.
        /// </summary>
        public ModifyAreaBoundaryWindowViewModel()
        {
            this._transactionGroup = null;
            this._modifiedMessage = string.Empty;
        }

        #region Revit astensions
        /// <summary>
        /// Returns null until IntializeModifyWindow has started a group.
        /// </summary>
        public Autodesk.Revit.DB.TransactionGroup TransactionGroupForReverse
        {
            get
            {
                return this._transactionGroup;
            }
        }


        /// <summary>
        /// 将具有联系的线段逆序
        /// </summary>
        /// <param name="uiApplication"></param>
        /// <returns></returns>
        private void TrasnsferBoundaryEndPoint(UIApplication uiApplication)
        {
            //选择的所有的线段
            var selectedBoundary = SelectionChangedWatcher.SelectedModelCurve;

            //选择所有连接点坐标所在数组
            var result = new Dictionary<XYZ, int[]>();

            //每条线段的包含点
            foreach (var boundary in selectedBoundary)
            {
                // Each selected curve is cast to Line; a curve that is not a Line makes the cast
                // yield null and the property access throw.
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = (boundary.GeometryCurve as Line).GetEndPoint(1);
                if (!result.ContainsKey(startPoint))
                {
                    // Every endpoint starts at {1, 1}, so after the second pass a count of 2 means
                    // exactly one curve starts (index 0) or ends (index 1) at that key.
                    result[startPoint] = new int[] { 1, 1 };
                }
                if (!result.ContainsKey(endPoint))
                {
                    result[endPoint] = new int[] { 1, 1 };
                }
            }
            //计算某点连接点数量
            foreach (var boundary in selectedBoundary)
            {
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = (boundary.GeometryCurve as Line).GetEndPoint(1);
                // For lines A from p to q and B from q to r, the pass gives p {2,1}, q {2,2} and r
                // {1,2}, assuming shared points fall on the same key.
                if (result.ContainsKey(startPoint))
                {
                    result[startPoint][0] = result[startPoint][0] + 1;
                }
                if (result.ContainsKey(endPoint))
                {
                    result[endPoint][1] = result[endPoint][1] + 1;
                }
            }
            //筛选出具有两个连接点的线段
            var resultCurves = new List<ModelCurve>();
            foreach (var item in result)
            {
                if (item.Value[0] == 2)
                {
                    // The key is matched back to a curve by distance (under 0.01) instead of by
                    // key equality; only the first curve in selection order whose start is that
                    // close is taken.
                    var curveToModify = selectedBoundary.FirstOrDefault(a =>
                    {
                        var point = (a.GeometryCurve as Line).Origin;
                        return point.DistanceTo(item.Key) < 1e-2;
                    });
                    if (curveToModify != null)
                    {
                        // A curve can be collected once for its start and once for its end, so the
                        // list can hold the same curve twice.
                        resultCurves.Add(curveToModify);
                    }
                }

                if (item.Value[1] == 2)
                {
                    var curveToModify = selectedBoundary.FirstOrDefault(a =>
                    {
                        var point = (a.GeometryCurve as Line).GetEndPoint(1);
                        return point.DistanceTo(item.Key) < 1e-2;
                    });
                    if (curveToModify != null)
                    {
                        resultCurves.Add(curveToModify);
                    }
                }
            }
            //反转边界线
            foreach (var item in resultCurves)
            {
                // Reversal runs before, and outside, the transaction below.
                ReserveLine(item);
            }
            var uiDocument = uiApplication.ActiveUIDocument;
            var doc = uiDocument.Document;
            using (Transaction trans = new Transaction(doc))
            {
                trans.Start("Delete Curves");
                // Regenerate, tagging and deletion happen in one transaction and are committed
                // together.
                doc.Regenerate();
                foreach (var item in resultCurves)
                {
                    // Each collected curve is tagged ByUser in its "注释记号" parameter before the
                    // curves are deleted in the same transaction; a curve without the parameter is
                    // deleted untagged.
                    item.LookupParameter("注释记号")?.SetValueString("ByUser");
                }

                // All collected curves are removed by id in a single call.
                doc.Delete(resultCurves.Select(a => a.Id).ToArray());
                trans.Commit();
            }
        }


        private Autodesk.Revit.DB.Curve CreateLine(Wall wall)
        {
            // A null wall yields null and creates nothing.
            if (wall == null)
            {
                return null;
            }
            // The wall must have a LocationCurve; another location type makes the cast null and
            // the next line throw.
            var locationCurve = wall.Location as LocationCurve;
            var line = locationCurve.Curve;
            var startPoint = line.GetEndPoint(0);
            // The wall's start-to-end vector is passed to GetRotatedDirection with a quarter turn
            // (PI / 2).
            XYZ direction = this.GetRotatedDirection(line.GetEndPoint(1) - line.GetEndPoint(0), Math.PI / 2);
            // A new horizontal sketch plane through the origin is created on each call; element
            // creation needs an open transaction.
            var sketchPlane = SketchPlane.Create(this.SelectionChangedWatcher.ActiveUIDocument.Document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero));
            // The new model curve runs from the wall's start point to that point plus the rotated
            // vector.
            var result = this.SelectionChangedWatcher.ActiveUIDocument.Document.Create.NewModelCurve(Line.CreateBound(startPoint, startPoint + direction), sketchPlane);
            // ExecuteExtentCommand runs after the curve exists and before its geometry is
            // returned.
            this.ExecuteExtentCommand(this.SelectionChangedWatcher.ActiveUIDocument);
            return result.GeometryCurve;
        }

        /// <summary>
        /// 处理边界线事件
        /// </summary>
        protected ExternalEvent ReverseBoundaryLinesExterEvent
        {
            get;
            private set;
        }

        /// <summary>
        /// 计算并创建匹配图层构件的边界线
        /// </summary>
        protected ExternalEvent CreateJsjComponentExterEvent
        {
            get;
            private set;
        }

        /// <summary>
        /// 属性改变消息
        /// </summary>
        public string ModifiedMessage
        {
            get
            {
                return this._modifiedMessage;
            }
            set
            {
                // PropertyChanged is raised only when the text actually changes, so setting the
                // same message twice notifies once.
                if (value != this._modifiedMessage)
                {
                    this._modifiedMessage = value;
                    base.RaisePropertyChanged("ModifiedMessage");
                }
            }
        }


        /// <summary>
        /// 调整边界线对应左侧图片
        /// </summary>
        public ImageSource MenuImageCreation
        {
            get
            {
                // Each read builds a new BitmapImage from the constant path; the URI may be
                // relative or absolute.
                var pathPic = ConstStrings.PATH_ICON_12A;
                var imgUri = new Uri(pathPic, UriKind.RelativeOrAbsolute);
                return new BitmapImage(imgUri);
            }
        }

        /// <summary>
        /// 反向调整图片
        /// </summary>
        public ImageSource MenuImageChange
        {
            get
            {
                var pathPic = ConstStrings.PATH_ICON_12B;
                var imgUri = new Uri(pathPic, UriKind.RelativeOrAbsolute);
                return new BitmapImage(imgUri);
            }
        }

        /// <summary>
        /// 镜像边界线
        /// </summary>
        public ImageSource MenuImageMirror
        {
            get
            {
                var pathPic = ConstStrings.PATH_ICON_12C;
                var imgUri = new Uri(pathPic, UriKind.RelativeOrAbsolute);
                return new BitmapImage(imgUri);
            }
        }


        /// <summary>
        /// 转角调整命令
        /// </summary>
        public DelegateCommand CommandTrimOrExtendToCorner
        {
            get
            {
                return this._commandTrimOrExtendToCorner;
            }
            private set
            {
                this._commandTrimOrExtendToCorner = value;
            }
        }

        /// <summary>
        /// 绘制边界线模式
        /// </summary>
        public DelegateCommand CommandManualSetBoundary
        {
            get
            {
                return this._commandManualSetBoundary;
            }
            private set
            {
                this._commandManualSetBoundary = value;
            }
        }

        /// <summary>
        /// 关闭指令
        /// </summary>
        public DelegateCommand<System.Windows.Window> CommandClosed
        {
            get
            {
                return this._commandClosed;
            }
            private set
            {
                this._commandClosed = value;
            }
        }

        /// <summary>
        /// 左右对调指令
        /// </summary>
        public DelegateCommand<System.Windows.Window> CommandReverseTheBoundaryLines
        {
            get
            {
                return this._commandReverseTheBoundaryLines;
            }
            private set
            {
                this._commandReverseTheBoundaryLines = value;
            }
        }

        /// <summary>
        /// 墙体面积图层
        /// </summary>
        public DelegateCommand CommandSetBoundaryByWall
        {
            get
            {
                return this._commandSetBoundaryByWall;
            }
            private set
            {
                this._commandSetBoundaryByWall = value;
            }
        }
        #endregion

        /// <summary>
        /// Creates a floor from the selected curves and deletes it right away. It needs an open
        /// transaction, which OnClosed supplies. Curves that do not form a closed loop make no
        /// floor, and nothing is created when the external-wall layer has no wall.
        /// </summary>
        void ExecuteTrimAll()
        {
            // Curves are appended in selection order; NewFloor below uses this array as the floor
            // profile.
            var curves = SelectionChangedWatcher.SelectedModelCurve;
            var curveArray = new CurveArray();
            foreach (var curve in curves)
            {
                curveArray.Append(curve.GeometryCurve);
            }
            var wallFilter = new ElementClassFilter(typeof(Wall));
            // Only the first dependent wall is fetched, and only to decide whether to go on.
            var firstWall = this.SelectionChangedWatcher.ActiveUIDocument.Document.GetDependElementOfLayer(LayersWithLocationWatcher.CurrentCurrentLayerStruture.ExternalWall, wallFilter).FirstOrDefault();
            if (firstWall != null)
            {
                // Lines that do not close a loop make no floor (Revit refuses them): nothing to trim.
                try
                {
                    // The floor is non-structural (false) and is deleted in the same transaction
                    // that created it.
                    var result = this.SelectionChangedWatcher.ActiveUIDocument.Document.Create.NewFloor(curveArray, false);
                    this.SelectionChangedWatcher.ActiveUIDocument.Document.Delete(new ElementId[] { result.Id });
                }
                catch (Autodesk.Revit.Exceptions.ArgumentException)
                {
                }
            }

        }

        /// <summary>
        /// Finds chained lines with the same endpoint counting as TrasnsferBoundaryEndPoint, but
        /// hands them to ViewSketchPlane for trimming instead of reversing them.
        /// </summary>
        private void TrimBoundaryLines()
        {
            var selectedBoundary = SelectionChangedWatcher.SelectedModelCurve;
            var result = new Dictionary<XYZ, int[]>();
            foreach (var boundary in selectedBoundary)
            {
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = (boundary.GeometryCurve as Line).GetEndPoint(1);
                if (!result.ContainsKey(startPoint))
                {
                    result[startPoint] = new int[] { 1, 1 };
                }
                if (!result.ContainsKey(endPoint))
                {
                    result[endPoint] = new int[] { 1, 1 };
                }
            }
            foreach (var boundary in selectedBoundary)
            {
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = (boundary.GeometryCurve as Line).GetEndPoint(1);
                if (result.ContainsKey(startPoint))
                {
                    result[startPoint][0] = result[startPoint][0] + 1;
                }
                if (result.ContainsKey(endPoint))
                {
                    result[endPoint][1] = result[endPoint][1] + 1;
                }

            }
            var resultCurves = new List<ModelCurve>();
            foreach (var item in result)
            {
                // Index 0 equal to 2 means one curve starts at the key; the first selected curve
                // whose start lies within 0.01 of it is collected.
                if (item.Value[0] == 2)
                {
                    var curveToModify = selectedBoundary.FirstOrDefault(a =>
                    {
                        var point = (a.GeometryCurve as Line).Origin;
                        return point.DistanceTo(item.Key) < 1e-2;
                    });
                    if (curveToModify != null)
                    {
                        resultCurves.Add(curveToModify);
                    }
                }

                // Index 1 equal to 2 means one curve ends at the key; the match uses the curve's
                // end point with the same 0.01 tolerance.
                if (item.Value[1] == 2)
                {
                    var curveToModify = selectedBoundary.FirstOrDefault(a =>
                    {
                        var point = (a.GeometryCurve as Line).GetEndPoint(1);
                        return point.DistanceTo(item.Key) < 1e-2;
                    });
                    if (curveToModify != null)
                    {
                        resultCurves.Add(curveToModify);
                    }
                }
            }
            // The helper is bound to the active document and view before it trims.
            var viewSketchPlane = new ViewSketchPlane();
            viewSketchPlane.Initialize(this.SelectionChangedWatcher.ActiveUIDocument.Document, this.SelectionChangedWatcher.ActiveUIDocument.ActiveView);
            viewSketchPlane.ExecuteTrimAll(resultCurves);
            // Lengths are assigned after trimming, on the same list of curves.
            viewSketchPlane.CalculateAndAssignLengthToCurves(resultCurves);
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        /// <param name="win">转角调整命令对应按钮</param>
        private void OnClosed(System.Windows.Window win)
        {
            // The flag is raised for the whole close sequence and lowered only at the end. An
            // exception from RollBack leaves it set to true.
            RevitModelManager.IsBackgroundProcess = true;
            // ExecuteTrimAll creates and deletes a floor, so it runs inside this transaction.
            try
            {
                using (Transaction trans = new Transaction(this.SelectionChangedWatcher.ActiveUIDocument.Document, "DeleteAreaBoundary"))
                {
                    trans.Start();
                    this.ExecuteTrimAll();
                    trans.Commit();
                }
            }
            finally
            {
                // In the finally block, the group is rolled back even when trimming throws; the
                // rollback also undoes the transaction just committed, since that transaction ran
                // inside the group. The group must have been started by IntializeModifyWindow, or
                // this line throws.
                this.TransactionGroupForReverse.RollBack();
                this.TransactionGroupForReverse.Dispose();
                // Reached only when RollBack and Dispose succeed.
                RevitModelManager.IsBackgroundProcess = false;
            }
        }

        /// <summary>
        /// 执行左右对调按钮事件
        /// </summary>
        /// <param name="win"></param>
        private void OnReverseTheBoundaryLines(System.Windows.Window win)
        {
            //执行左右调整事件
            this.ReverseBoundaryLinesExterEvent.Raise();
        }

        /// <summary>
        /// 提示用户移动鼠标
        /// </summary>
        /// <param name="value"></param>
        /// <param name="changeWinState"></param>
        private void OnFollowMouse(object value, EventArgs changeWinState)
        {
            // The fixed value 10 is formatted into MSG_ADJUST_PERCENTAGE; with a null watcher the
            // message is cleared instead.
            var unitAdjust = 10;
            if (null != this.SelectionChangedWatcher)
            {
                this.ModifiedMessage = string.Format(ConstStrings.MSG_ADJUST_PERCENTAGE, unitAdjust);
            }
            else
            {
                this.ModifiedMessage = string.Empty;
            }
        }

        /// <summary>
        /// 初始化，创建事务，创建参照平面，让基本墙族显示为基本图
        /// </summary>
        /// <param name="application"></param>
        /// <param name="layer">当前图层</param>
        /// <param name="isCreation"></param>
        /// <param name="thickness"></param>
        public void IntializeModifyWindow(UIApplication application, Layer layer, bool isCreation, bool thickness)
        {
            // Stored for later use; the group below is opened on the watcher's document, not on
            // this application's document.
            this._application = application;
            this._transactionGroup = new TransactionGroup(this.SelectionChangedWatcher.ActiveUIDocument.Document);
            // The group is started before View1EideTransparency, so any transaction it commits
            // belongs to the group that OnClosed rolls back.
            this._transactionGroup.Start();
            this._selectedLayer = layer;
            this._isCreation = isCreation;
            this._thickness = thickness;

            // Transparency is applied last, after the layer and flags are stored.
            this.View1EideTransparency();
        }

        /// <summary>
        /// 墙族透视设置
        /// </summary>
        void View1EideTransparency()
        {
            // Despite its name, uidoc holds the Document; the active view and the default 3D view
            // each get transparency 0.
            var uidoc = this.SelectionChangedWatcher.ActiveUIDocument.Document;
            var viewPlan = this.SelectionChangedWatcher.ActiveUIDocument.ActiveView;
            var view3d = this.SelectionChangedWatcher.ActiveUIDocument.Document.GetDefault3DView();
            ChangeWallTransparency(uidoc, viewPlan, 0);
            ChangeWallTransparency(uidoc, view3d, 0);
        }

        /// <summary>
        /// 水平镜像
        /// </summary>
        private void HorizontalMirror()
        {
            // Walls come from the linked document of the selected link file; their ids are
            // mirrored in the active document.
            var buildingModelData = this.RevitModelManager.GetDocument(this.Service.SelectedLinkInstanceFile);
            var wallComponent = ConstStrings.COMPONENT_WALL;
            // A layer whose NameZh equals this literal uses COMPONENT_WALL_1E as the
            // component-code prefix instead of COMPONENT_WALL.
            if (this._selectedLayer.NameZh == "1#楼")
            {
                wallComponent = ConstStrings.COMPONENT_WALL_1E;
            }
            // Cast throws InvalidCastException if an element with the prefix is not a Wall.
            var wallsToMirror = buildingModelData.GetLinkedInstanceElementByComponentCodeBeginWith(wallComponent).Cast<Wall>();
            foreach (var wall in wallsToMirror)
            {
                // The mirror plane passes through the origin with the view's RightDirection as its
                // normal, so walls flip across the view's vertical axis; MirrorElement needs an
                // open transaction.
                ElementTransformUtils.MirrorElement(this.SelectionChangedWatcher.ActiveUIDocument.Document, wall.Id, Plane.CreateByNormalAndOrigin(this.SelectionChangedWatcher.ActiveUIDocument.ActiveView.RightDirection, XYZ.Zero));
            }
        }

        /// <summary>
        /// 垂直镜像
        /// </summary>
        private void VerticalMirror()
        {
            var buildingModelData = this.RevitModelManager.GetDocument(this.Service.SelectedLinkInstanceFile);
            var wallComponent = ConstStrings.COMPONENT_WALL;
            if (this._selectedLayer.NameZh == "1#楼")
            {
                wallComponent = ConstStrings.COMPONENT_WALL_1E;
            }
            var wallsToMirror = buildingModelData.GetLinkedInstanceElementByComponentCodeBeginWith(wallComponent).Cast<Wall>();
            foreach (var wall in wallsToMirror)
            {
                // With UpDirection as the normal, the plane flips walls across the view's
                // horizontal axis.
                ElementTransformUtils.MirrorElement(this.SelectionChangedWatcher.ActiveUIDocument.Document, wall.Id, Plane.CreateByNormalAndOrigin(this.SelectionChangedWatcher.ActiveUIDocument.ActiveView.UpDirection, XYZ.Zero));
            }
        }

        /// <summary>
        /// 设置边界线
        /// </summary>
        private void SetBoundaryLinesByWall()
        {
            // Aggregate has no seed, so an empty selection throws InvalidOperationException. Each
            // fold step builds a new box enclosing both boxes, and the view direction is added to
            // both corners once afterwards.
            var boundingBox = SelectionChangedWatcher.SelectedModelCurve.Select(a => a.get_BoundingBox(null)).Aggregate((BoundingBoxXYZ min, BoundingBoxXYZ max) =>
                {
                    return new BoundingBoxXYZ()
                    {
                        Max = new XYZ(Math.Max(min.Max.X, max.Max.X), Math.Max(min.Max.Y, max.Max.Y), Math.Max(min.Max.Z, max.Max.Z)),
                        Min = new XYZ(Math.Min(min.Min.X, max.Min.X), Math.Min(min.Min.Y, max.Min.Y), Math.Min(min.Min.Z, max.Min.Z))
                    };
                });
            // Both corners move by one ViewDirection, which shifts the box without resizing it.
            boundingBox.Max = boundingBox.Max + this.SelectionChangedWatcher.ActiveUIDocument.ActiveView.ViewDirection;
            boundingBox.Min = boundingBox.Min + this.SelectionChangedWatcher.ActiveUIDocument.ActiveView.ViewDirection;
            // The shifted box becomes a solid used to measure how far each slab overlaps the
            // selection.
            Solid solid = new SolidFromBoundsBuilder(boundingBox).Build();
            var floorQuery = new FloorInstanceQuery();
            // A null result from the floor query ends the operation with
            // OperationCanceledException; the query is then run a second time for the list.
            if (floorQuery.GetRelatedElements(this.SelectionChangedWatcher.ActiveUIDocument.Document, this._selectedLayer.NameEn) == null)
            {
                throw new OperationCanceledException();
            }

            var slabList = floorQuery.GetRelatedElements(this.SelectionChangedWatcher.ActiveUIDocument.Document, this._selectedLayer.NameEn).ToList();
            // The selection is lazy: each slab's first geometry object, taken as a Solid, is
            // intersected with the box only when the ordering below is enumerated.
            var intersectedSlabs = slabList.Select(a =>
            {
                var solid2 = a.get_Geometry(new Options { ComputeReferences = false, DetailLevel = ViewDetailLevel.Fine });
                var result = BooleanOperationsUtils.ExecuteBooleanOperation(solid2.First() as Solid, solid, BooleanOperationsType.Intersect);
                return new Tuple<Floor, Solid>(a, result);
            });
            var slabsByOverlap = intersectedSlabs.Select(a =>
            {
                // The volume of the intersection ranks slabs, so the slab overlapping the box most
                // comes first.
                var volume = a.Item2.Volume;
                return new Tuple<Floor, double>(a.Item1, volume);
            }).OrderByDescending(a => a.Item2).Select(a => a.Item1);

            var performanceCounter = new LocalPerformanceCounter();
            performanceCounter.CountTimeSpan("get first");
            // All Boolean intersections run here; with no slabs, First throws
            // InvalidOperationException.
            var firstSlab = slabsByOverlap.First();


            // The sketch plane is built on the chosen slab's level with the selected layer's
            // exposure.
            var viewSketchPlane = ViewSketchPlane.CreateFromLayOut(this.SelectionChangedWatcher.ActiveUIDocument.Document,
                firstSlab.LevelId,
                this._selectedLayer.Exposure);
            var ucs = viewSketchPlane.GenerateUCS(firstSlab);
            var intersection = new CurveLoopIntersection();
            // Level faces are those facing the UCS Z axis at the UCS origin height; view faces are
            // those facing its X axis.
            var levelFaces = viewSketchPlane.GeomtryUtils.GetFacesByDirectionAndOriginZ(firstSlab, ucs.BasisZ, ucs.Origin.Z);
            var viewFaces = viewSketchPlane.GeomtryUtils.GetFacesByDirection(firstSlab, ucs.BasisX);
            var arrayArray = levelFaces.GetEdgesAsCurveLoops();
            // Loops count as closed within twice the application's ShortCurveTolerance.
            var closeTolerance = SelectionChangedWatcher.ActiveUIDocument.Document.Application.ShortCurveTolerance * 2;
            var intersectionResult = intersection.
                ComputeIntersection(arrayArray, closeTolerance);
            var levelEdgeLoops = intersection.
                EdgesFromCurveLoopCollection(intersectionResult, ucs.BasisZ);

            var localPerformanceCounter = new LocalPerformanceCounter();
            var curveLoopList = levelEdgeLoops.Select(a => a.CurveLoops);


            // Only items that are CurveLoop instances pass OfType.
            var curveLoops = curveLoopList.OfType<CurveLoop>();
            var dictionaryCurveLoop = new Dictionary<CurveLoop, Line>();
            foreach (var curveLoop in curveLoops)
            {
                Dictionary<double, Line> resultLineCollection = new Dictionary<double, Line>();
                // The edges are tested one by one on the calling thread. Writes to the shared
                // dictionary still go through the lock.
                foreach (var c in curveLoop.Cast<Curve>())
                {
                    // An edge matches a view face when its contour lies inside the face in either
                    // direction; a flipped clone is tried only after the first test fails.
                    var topFace = viewFaces.FirstOrDefault(b =>
                    {
                        var comparisionResult = false;
                        var resultInterval = c.Clone();
                        Contour contour = new Contour(resultInterval);
                        var isIn = b.IsInside(contour);
                        if (!isIn)
                        {
                            contour = new Contour(c.Clone());
                            contour.Flip();
                            isIn = b.IsInside(contour);
                        }
                        comparisionResult = isIn;
                        return comparisionResult;
                    });
                    if (topFace != null)
                    {
                        // The reversed edge is stored; its length is the key.
                        Line line = c.CreateReversed() as Line;
                        lock (resultLineCollection)
                        {
                            if (!resultLineCollection.ContainsKey(line.ApproximateLength))
                            {
                                resultLineCollection.Add(line.ApproximateLength, line);
                            }
                        }
                    }
                }
                // Lines are keyed by their length, so the shortest edge that matched a view face
                // becomes the loop's reference line. Of two matching edges of equal length the
                // first is kept, and a loop with no matching edge makes First throw.
                dictionaryCurveLoop.Add(curveLoop, resultLineCollection.OrderBy(a => a.Key).First().Value);
            }

            foreach (var curveLoop in curveLoops)
            {
                var startIndex = 0;
                // The reference line is a reversed edge, so its end equals the first curve's start
                // when that edge is the loop's first curve; the loop is then started from its last
                // index, e.g. 3 for a loop of four curves.
                if (dictionaryCurveLoop[curveLoop].GetEndPoint(1).IsAlmostEqualTo(curveLoop.Cast<Curve>().First().GetEndPoint(0)))
                {
                    startIndex = curveLoop.Cast<Curve>().Count() - 1;
                }
                var boundaryLines = viewSketchPlane.GenerateBoundaryFromCurveLoop(curveLoop, startIndex);
                // Loops that yield no boundary lines are skipped.
                if (null == boundaryLines)
                {
                    continue;
                }
                foreach (var item in boundaryLines)
                {
                    // Each line gets "Boundary" through a public instance property found by
                    // reflection; if the type has no such property, GetProperty returns null and
                    // the call throws.
                    item.GetType().GetProperty("Appearance_x0020_Type", BindingFlags.Public | BindingFlags.Instance).SetValue(item, "Boundary", null);
                }
                // Applied once per loop, after its lines have been tagged.
                viewSketchPlane.ApplyToComboboxe(this.SelectionChangedWatcher.ActiveUIDocument.Document);
            }

            localPerformanceCounter.CountTimeSpan("Create Lines From Slab");
        }

        /// <summary>
        /// 重置参照平面与草图平面
        /// </summary>
        void ResetRefPlaneViewSketchPlane()
        {
            // Runs only when a view plan for the reference plane has been set.
            if (this._viewPlanForCreateRefPlane != null)
            {
                var collector = new FilteredElementCollector(this.SelectionChangedWatcher.ActiveUIDocument.Document);
                // Sketch planes match by the view name plus SketchPlaneNameSuffix; reference
                // planes by the view name plus RefName.
                var restlt = collector.OfClass(typeof(SketchPlane)).Where(
                    a => a.Name == this._viewPlanForCreateRefPlane.Name + SketchPlaneExtension.SketchPlaneNameSuffix).ToList();
                var refPlaneCollector = new FilteredElementCollector(this.SelectionChangedWatcher.ActiveUIDocument.Document);
                var restlt2 = refPlaneCollector.OfClass(typeof(ReferencePlane)).Where(
                    a => a.Name == this._viewPlanForCreateRefPlane.Name + ReferencePlaneExtension.RefName).ToList();
                // Both sets are collected before the transaction, then deleted and committed
                // together.
                using (var transaction = new Transaction(this.SelectionChangedWatcher.ActiveUIDocument.Document))
                {
                    transaction.Start("ResetRefPlaneViewSketchPlane");
                    this.SelectionChangedWatcher.ActiveUIDocument.Document.Delete(restlt.Select(a => a.Id).ToList());
                    this.SelectionChangedWatcher.ActiveUIDocument.Document.Delete(restlt2.Select(a => a.Id).ToList());
                    transaction.Commit();
                }
            }
        }
    }
}
