using System.Windows.Forms;
using Forms = System.Windows.Forms;
using Autodesk.Revit.UI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.ComponentModel.Composition;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.RevitModel; 
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;
using Rectangle = System.Windows.Shapes.Rectangle;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>
    /// NonShared gives every import its own instance, so each window gets fresh commands and an
    /// empty definition list.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FangJianAutoCreationViewModel : NotificationObject 
    {
        private readonly IRevitModelManager _revitModelManager;
        private DelegateCommand<Window> _onMouseLeaveCommand;
        private DelegateCommand<Window> _onMouseEnterCommand;
        private DelegateCommand<Window> _onClosingCommand;
           private DelegateCommand _onCheckedCommand;
           private DelegateCommand _createFangJianDefine;
        private string _imgFangJIanFenGePath;
        private bool _isCheckedChanged;
        private bool _isCreateDivisionLine;
        private bool _isCreateByClick;
        private bool _isCreateBySelectWall;
        private IntPtr _revitHandle;
        private ModelDefineDisplay _selectedFangJianDefine;
        private ObservableCollection<ModelDefineDisplay> _fangJianDefines;
        private IList<ItemsControlItem> _defineItems;
        [ImportingConstructor]
        public FangJianAutoCreationViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
           
            System.Diagnostics.Debug.WriteLine("<<FangJianAutoCreationViewModel()>>");
            // Commands are created before data is loaded, so the bindable command properties are
            // never null once construction finishes.
            LoadBaseUtils();
            LoadLogic();
            LoadData(); 
           
        }

        private void LoadLogic()
        {              
        }
     
    
        private void LoadData()
        { 
            _fangJianDefines = new ObservableCollection<ModelDefineDisplay>(); 

            // The five finish kinds offered by the window, in display order; only the first starts
            // checked.
            _defineItems = new List<ItemsControlItem>
            {
                new ItemsControlItem() { IsChecked = true,ButtonForeground = Brushes.White, Text = "踢脚线", Logo = "/BriraLin.RAC.Resources;component/Images/TiJiaoXian.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "吊顶", Logo = "/BriraLin.RAC.Resources;component/Images/DiaoDing.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "墙", Logo = "/BriraLin.RAC.Resources;component/Images/Qiang.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "地面", Logo = "/BriraLin.RAC.Resources;component/Images/Floors.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "分割线", Logo = "/BriraLin.RAC.Resources;component/Images/FenGeXian.png" },
            };

            // The host window: the process whose main window this is.
            _revitHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;


        }
    
        #region  公用，布数 ，布线  初始化 基本命令
        private void LoadBaseUtils()
        {
            _onMouseLeaveCommand = new DelegateCommand<Window>(OnMouseLeave, null);
            _onMouseEnterCommand = new DelegateCommand<Window>(OnMouseEnter, null);
            _onClosingCommand = new DelegateCommand<Window>(OnClosing, null);
            _onCheckedCommand = new DelegateCommand(OnChecked);
            _createFangJianDefine = new DelegateCommand(AddFangJianDefine);
        }

        private void OnClosing(Window obj)
        {
            // The window keeps nothing beyond its own lists, so closing has nothing to discard.
        }

        private void OnMouseEnter(Window obj)
        {
            // A null window argument is ignored, since the binding may pass no parameter.
            if (obj == null) return;
            obj.Opacity = 1;
        }

        private void OnMouseLeave(Window obj)
        {
            if (obj == null) return;
            // The window fades to 60% opacity while the mouse is outside it and returns to full
            // opacity on re-entry.
            obj.Opacity = 0.6;
        }

        private void OnChecked()
        {
            // This toggles rather than reading the control's state, so it stays correct only while
            // each check and uncheck raises the command exactly once.
            IsCheckedChanged = !IsCheckedChanged;
        }

        private void AddFangJianDefine()
        {
            // A new room definition is offered in the window's list and selected.
            RegisterNewComponentCommand(type => { });
        }

        public void RegisterNewComponentCommand(Action<ComponentType> action)
        {
            // The new definition is the project's room (房间) definition of the next name; it
            // comes into the model with the first room created under it.
            string name = "房间" + (FangJianDefines.Count == 0 ? "" : FangJianDefines.Count.ToString());
            this.SelectedFangJianDefine = new ModelDefineDisplay(ComponentType.FangJian, name, "房间");
            this.FangJianDefines.Add(SelectedFangJianDefine);
            action(ComponentType.FangJian);
        } 
        #endregion
        #region  公用 属性 

        public DelegateCommand<Window> OnMouseLeaveCommand
        {
            get { return _onMouseLeaveCommand; }
            set { _onMouseLeaveCommand = value; }
        }

        public DelegateCommand<Window> OnMouseEnterCommand
        {
            get { return _onMouseEnterCommand; }
            set { _onMouseEnterCommand = value; }
        }

        public DelegateCommand<Window> OnClosingCommand
        {
            get { return _onClosingCommand; }
            set { _onClosingCommand = value; }
        }        

        public DelegateCommand OnCheckedCommand
        {
            get { return _onCheckedCommand; }
            set { _onCheckedCommand = value; }
        }
        #endregion
        #region  墙 
        public DelegateCommand CreateFangJianDefine
        {
            get { return _createFangJianDefine; }
            set { _createFangJianDefine = value; }
        }
        public string ImgFangJIanFenGePath
        {
            get { return _imgFangJIanFenGePath; }
            set
            {
                _imgFangJIanFenGePath = value;
                RaisePropertyChanged(() => ImgFangJIanFenGePath);
            }
        }

        public bool IsCheckedChanged
        {
            get { return _isCheckedChanged; }
            set
            {
                _isCheckedChanged = value;
                RaisePropertyChanged(() => IsCheckedChanged);
            }
        }

        /// <summary>
        /// These three flags raise no change notification, so the view does not update when they
        /// are set from code.
        /// </summary>
        public bool IsCreateDivisionLine
        {
            get { return _isCreateDivisionLine; }
            set { _isCreateDivisionLine = value; }
        }

        public bool IsCreateByClick
        {
            get { return _isCreateByClick; }
            set { _isCreateByClick = value; }
        }

        public bool IsCreateBySelectWall
        {
            get { return _isCreateBySelectWall; }
            set { _isCreateBySelectWall = value; }
        }

        /// <summary>
        /// This is read-only and holds the host handle captured while loading.
        /// </summary>
        public IntPtr RevitHandle
        {
            get { return _revitHandle; }
        }

        public ModelDefineDisplay SelectedFangJianDefine
        {
            get { return _selectedFangJianDefine; }
            set
            {
                _selectedFangJianDefine = value;
                RaisePropertyChanged(() => SelectedFangJianDefine); 
            }
        }

        public ObservableCollection<ModelDefineDisplay> FangJianDefines
        {
            get { return _fangJianDefines; }
            set
            {
                _fangJianDefines = value;
                RaisePropertyChanged(() => FangJianDefines);
            }
        }
        #endregion 
        public IList<ItemsControlItem> DefineItems
        {
            get { return _defineItems; }
            set { _defineItems = value; }
        } 
    }
}
