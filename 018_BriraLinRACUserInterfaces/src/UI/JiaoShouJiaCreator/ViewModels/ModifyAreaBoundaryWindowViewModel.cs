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
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Threading.Tasks;
using BriraLin.RAC.Core.Core.ExternalWallManager;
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
        private Layer _selectedLayer;
        private bool _isCreation;
        private bool _thickness;
        private System.Windows.Window _window;
        private ViewPlan _viewPlanForCreateRefPlane;
        private SketchPlane _sketchPlaneForCreateRefPlane;
        private TransactionGroup _transactionGroup;
        private ExternalEvent _reverseBoundaryLinesExterEvent;
        private ExternalEvent _createJsjComponentExterEvent;
        private string _modifiedMessage;
        private DelegateCommand _commandTrimOrExtendToCorner;
        private DelegateCommand _commandManualSetBoundary;
        private DelegateCommand<System.Windows.Window> _commandClosed;
        private DelegateCommand<System.Windows.Window> _commandReverseTheBoundaryLines;
        private DelegateCommand _commandSetBoundaryByWall;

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
        /// The group stays null until IntializeModifyWindow runs. TransactionGroupForReverse is
        /// null before that point.
        /// </summary>
        public ModifyAreaBoundaryWindowViewModel()
        {
            this._transactionGroup = null;
            this._modifiedMessage = string.Empty;
        }

        #region Revit astensions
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
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = startPoint + (boundary.GeometryCurve as Line).Direction;
                if (result.ContainsKey(startPoint))
                {
                    result[startPoint] = new int[] { 1, 1 };
                }
                if (result.ContainsKey(endPoint))
                {
                    result[endPoint] = new int[] { 1, 1 };
                }
            }
            //计算某点连接点数量
            foreach (var boundary in selectedBoundary)
            {
                var startPoint = (boundary.GeometryCurve as Line).Origin;
                var endPoint = startPoint + (boundary.GeometryCurve as Line).Direction;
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
                    // Matching uses a 1e-2 distance rather than exact XYZ equality. In Revit's
                    // internal feet that is about 3 mm, so start points within that of the key
                    // pick the first such curve.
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

                // A curve is collected once for each qualifying key. A curve that qualifies at
                // both ends is added twice.
                if (item.Value[1] == 2)
                {
                    var curveToModify = selectedBoundary.FirstOrDefault(a =>
                    {
                        var point = (a.GeometryCurve as Line).Origin + (a.GeometryCurve as Line).Direction;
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
                ReserveLine(item);
            }
            var uiDocument = uiApplication.ActiveUIDocument;
            var doc = uiDocument.Document;
            using (Transaction trans = new Transaction(doc))
            {
                trans.Start("Delete Curves");
                // The document is regenerated after ReserveLine so the parameter writes and the
                // deletion see the updated curves.
                doc.Regenerate();
                foreach (var item in resultCurves)
                {
                    // Each collected curve is tagged ByUser in its "注释记号" parameter before the
                    // curves are deleted in the same transaction; a curve without the parameter is
                    // deleted untagged.
                    item.LookupParameter("注释记号")?.SetValueString("ByUser");
                }

                // The deletion happens in this transaction, which lives inside the dialog's group.
                // The rollback on close therefore undoes it as well.
                doc.Delete(resultCurves.Select(a => a.Id).ToArray());
                trans.Commit();
            }
        }


        private Autodesk.Revit.DB.Curve CreateLine(Wall wall)
        {
            // A null wall yields null, and nothing is created.
            if (wall == null)
            {
                return null;
            }
            var locationCurve = wall.Location as LocationCurve;
            var line = locationCurve.Curve;
            var startPoint = line.GetEndPoint(0);
            // Rotating the wall's start-to-end vector by a quarter turn gives a direction
            // perpendicular to the wall in plan. The new line passes through the wall's start
            // point.
            XYZ direction = this.GetRotatedDirection(line.GetEndPoint(1) - line.GetEndPoint(0), Math.PI / 2);
            // The sketch plane is horizontal through the origin (normal +Z). A new sketch plane is
            // created on every call.
            var sketchPlane = SketchPlane.Create(this.SelectionChangedWatcher.ActiveUIDocument.Document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero));
            var result = this.SelectionChangedWatcher.ActiveUIDocument.Document.Create.NewModelCurve(Line.CreateUnbound(startPoint, direction), sketchPlane);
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
                // The change notice is raised only when the text actually differs, so the bound UI
                // does not refresh on repeated identical messages.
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
                var pathPic = ConstStrings.PATH_ICON_12A;
                // Each read creates a new BitmapImage. The binding gets a fresh image object every
                // time it queries the property.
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
        /// 关闭命令
        /// </summary>
        /// <param name="win">转角调整命令对应按钮</param>
        private void OnClosed(System.Windows.Window win)
        {
            // Rolling back the group undoes every transaction committed since
            // IntializeModifyWindow: the panel's line edits are a preview.
            if (this.TransactionGroupForReverse == null) return;
            this.TransactionGroupForReverse.RollBack();
            this.TransactionGroupForReverse.Dispose();
            this._transactionGroup = null;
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
            // The fixed step of 10 is formatted into the adjustment message. The message is
            // cleared when no selection watcher is present.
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
            this._application = application;
            // Starts the group that every edit made while the dialog is open falls under. OnClosed
            // rolls it back. Calling this twice replaces the field, and the earlier group is then
            // never rolled back.
            this._transactionGroup = new TransactionGroup(this.SelectionChangedWatcher.ActiveUIDocument.Document);
            this._transactionGroup.Start();
            this._selectedLayer = layer;
            this._isCreation = isCreation;
            this._thickness = thickness;

            this.View1EideTransparency();
        }

        /// <summary>
        /// 墙族透视设置
        /// </summary>
        void View1EideTransparency()
        {
            var uidoc = this.SelectionChangedWatcher.ActiveUIDocument.Document;
            var viewPlan = this.SelectionChangedWatcher.ActiveUIDocument.ActiveView;
            var view3d = this.SelectionChangedWatcher.ActiveUIDocument.Document.GetDefault3DView();
            // Transparency 0 is applied to both the active view and the default 3D view, so the
            // walls look the same in both while the dialog is open.
            ChangeOpacity3dView1EideWall(uidoc, viewPlan, 0);
            ChangeOpacity3dView1EideWall(uidoc, view3d, 0);
        }

    }
}
