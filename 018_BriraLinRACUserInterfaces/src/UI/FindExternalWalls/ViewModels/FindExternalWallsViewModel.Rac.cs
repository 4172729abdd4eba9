using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Color = System.Windows.Media.Color;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    /// <summary>
    /// 查找外墙: the walls of a storey, judged exterior or interior by the storey's rooms (or set by
    /// hand, picked in the model), shown in colour in the active view; OK keeps the storey's
    /// exterior walls in the project's external-wall manager.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class FindExternalWallsViewModel : NotificationObject
    {
        private UIApplication _mUiApplication;
        private Layer _mCurrentLayer;
        private Document _mRevitDocument;
        private ObservableCollection<WallData> _mWallDatas = new ObservableCollection<WallData>();
        private Action _mJudgeCompleted;
        private string _status;
        private bool _isEnable = true;

        public FindExternalWallsViewModel()
        {
            EColor = Colors.Red;
            IrColor = Colors.Green;
            CommandAutoJudge = new DelegateCommand(AutoJudge, ManuallyFindCanExecute);
            CommandManualJudge = new DelegateCommand<Window>(ManualJudge, w => ManuallyFindCanExecute());
            CommandClourActiveWalls = new DelegateCommand(ClourActiveWalls, ManuallyFindCanExecute);
            CommandEnsure = new DelegateCommand<Window>(Ensure);
            CommandClosed = new DelegateCommand<Window>(w => { if (w != null) w.DialogResult = false; });
        }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public ManualJudgeWindowViewModel ManualViewModel { get; set; }

        [Import]
        public AutoJudgeWindowViewModel AutoViewModel { get; set; }

        public event Action JudgeCompleted
        {
            add { _mJudgeCompleted += value; }
            remove { _mJudgeCompleted -= value; }
        }

        /// <summary>The storey's walls.</summary>
        public ObservableCollection<WallData> CurrentLayerWallDatas
        {
            get { return _mWallDatas; }
            set { _mWallDatas = value; RaisePropertyChanged(() => CurrentLayerWallDatas); }
        }

        public Layer CurrentLayer
        {
            get { return _mCurrentLayer; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged(() => Status); }
        }

        /// <summary>False while every wall of the storey is interior (there is nothing to decorate).</summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; RaisePropertyChanged(() => IsEnable); }
        }

        public Color EColor { get; set; }

        public Color IrColor { get; set; }

        public DelegateCommand CommandAutoJudge { get; private set; }

        public DelegateCommand<Window> CommandManualJudge { get; private set; }

        public DelegateCommand CommandClourActiveWalls { get; private set; }

        public DelegateCommand<Window> CommandEnsure { get; private set; }

        public DelegateCommand<Window> CommandClosed { get; private set; }

        private IRevitModel Model
        {
            get { return RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel; }
        }

        /// <summary>The storey's walls, with what the project keeps for them.</summary>
        public void Initialize(UIApplication uiApplication, Layer currentLayer)
        {
            _mUiApplication = uiApplication;
            _mCurrentLayer = currentLayer;
            _mRevitDocument = uiApplication.ActiveUIDocument.Document;
            CurrentLayerWallDatas = new ObservableCollection<WallData>(ExteriorWallJudge.WallsOf(_mRevitDocument, currentLayer, Model));
            ManualViewModel.InitializeColour(EColor, IrColor, null);
            UpdateState();
            CommandAutoJudge.RaiseCanExecuteChanged();
            CommandManualJudge.RaiseCanExecuteChanged();
            CommandClourActiveWalls.RaiseCanExecuteChanged();
        }

        private bool ManuallyFindCanExecute()
        {
            return _mWallDatas != null && _mWallDatas.Count > 0;
        }

        /// <summary>The walls not set by hand are judged by the storey's rooms and coloured.</summary>
        public void AutoJudge()
        {
            if (!ExteriorWallJudge.JudgeByRooms(_mRevitDocument, _mCurrentLayer, _mWallDatas))
            {
                Status = "当前楼层没有房间，无法自动判断外墙，请先创建房间或手动判断。";
                return;
            }
            ClourActiveWalls();
            UpdateState();
            var completed = _mJudgeCompleted;
            if (completed != null) completed();
        }

        /// <summary>
        /// The walls picked in the model become exterior (外墙 chosen in the manual window) or
        /// interior (内墙 chosen), else change over; the window steps aside while picking.
        /// </summary>
        private void ManualJudge(Window window)
        {
            if (window != null) window.Hide();
            try
            {
                IList<Reference> picked = _mUiApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new WallFilter(), "请选择要设定的墙");
                foreach (Reference reference in picked)
                {
                    WallData wall = _mWallDatas.FirstOrDefault(w => w.Wall.Id == reference.ElementId);
                    if (wall == null) continue;
                    wall.IsExterior = ManualViewModel.ExteriorSelected ? true : ManualViewModel.InteriorSelected ? false : !wall.IsExterior;
                    wall.ManualSet = true;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            finally
            {
                if (window != null) window.ShowDialog();
            }
            ClourActiveWalls();
            UpdateState();
        }

        private void ClourActiveWalls()
        {
            ExteriorWallJudge.Colour(_mRevitDocument, _mRevitDocument.ActiveView, _mWallDatas, EColor, IrColor);
        }

        /// <summary>The storey's exterior walls are kept in the project; the window closes.</summary>
        private void Ensure(Window window)
        {
            ExteriorWallJudge.Save(Model, _mCurrentLayer, _mWallDatas);
            if (window != null) window.DialogResult = true;
        }

        private void UpdateState()
        {
            int exterior = _mWallDatas.Count(w => w.IsExterior);
            IsEnable = _mWallDatas.Count == 0 || exterior > 0;
            Status = string.Format("{0}：墙 {1} 面，外墙 {2} 面", _mCurrentLayer == null ? "" : _mCurrentLayer.LayerName, _mWallDatas.Count, exterior);
        }

        private class WallFilter : ISelectionFilter
        {
            public bool AllowElement(Element elem) { return elem is Wall; }
            public bool AllowReference(Reference reference, XYZ position) { return true; }
        }
    }
}
