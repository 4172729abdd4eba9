/*
 * A view model for a window that creates room definitions in Revit. It is exported through MEF as
 * non-shared, so each import gets a new instance. The constructor builds the commands, runs the
 * empty LoadLogic, then LoadData fills the toolbar items and passes the Revit window handle and
 * document to a static Service. CreateFangJianDefine opens a definition-creation window and hands
 * it RegisterNewComponentCommand. That registers a callback which turns each new ModelDefine into
 * a ComponentDefine, stores it in several define lists, starts type creation, then selects it and
 * appends it to FangJianDefines.
 */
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
using BriraLin.RAC.Core.Utils.TreeOperation;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;
using Rectangle = System.Windows.Shapes.Rectangle;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FangJianAutoCreationViewModel : NotificationObject 
    {
        /// <summary>
        /// Injected by the importing constructor; every Revit context, define list and creation
        /// window in this class is reached through it.
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;
        private DelegateCommand<Window> _onMouseLeaveCommand;
        private DelegateCommand<Window> _onMouseEnterCommand;
        private DelegateCommand<Window> _onClosingCommand;
           private DelegateCommand _onCheckedCommand;
           private DelegateCommand _createFangJianDefine;
        private string _imgFangJIanFenGePath;
        /// <summary>
        /// Flipped by OnChecked on each invocation rather than set from a checkbox state.
        /// </summary>
        private bool _isCheckedChanged;
        /// <summary>
        /// This flag and the next two have setters that raise no change notification, so the view
        /// can write them but is not refreshed when code changes them.
        /// </summary>
        private bool _isCreateDivisionLine;
        private bool _isCreateByClick;
        private bool _isCreateBySelectWall;
        private IntPtr _revitHandle;
        private ModelDefineDisplay _selectedFangJianDefine;
        private ObservableCollection<ModelDefineDisplay> _fangJianDefines;
        /// <summary>
        /// Toolbar entries shown by the view; built once in LoadData.
        /// </summary>
        private IList<ItemsControlItem> _defineItems;
        [ImportingConstructor]
        public FangJianAutoCreationViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
           
            System.Diagnostics.Debug.WriteLine("<<FangJianAutoCreationViewModel()>>");
            // Commands are built before LoadData so the command properties are already non-null
            // when the view binds to them.
            LoadBaseUtils();
            LoadLogic();
            LoadData(); 
           
        }

        private void LoadLogic()
        {              
        }
     
    
        private void LoadData()
        { 
            // Starts empty; entries arrive only through the callback registered in
            // RegisterNewComponentCommand.
            _fangJianDefines = new ObservableCollection<ModelDefineDisplay>(); 

            // Five fixed entries, and only the first starts checked.
            _defineItems = new List<ItemsControlItem>
            {
                new ItemsControlItem() { IsChecked = true,ButtonForeground = Brushes.White, Text = "踢脚线", Logo = "/BriraLin.RAC.Resources;component/Images/TiJiaoXian.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "吊顶", Logo = "/BriraLin.RAC.Resources;component/Images/DiaoDing.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "墙", Logo = "/BriraLin.RAC.Resources;component/Images/Qiang.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "地面", Logo = "/BriraLin.RAC.Resources;component/Images/Floors.png" },
                new ItemsControlItem() {ButtonForeground = Brushes.White, Text = "分割线", Logo = "/BriraLin.RAC.Resources;component/Images/FenGeXian.png" },
            };

            // The handle is kept for the RevitHandle property and also written to static Service
            // fields. Because those fields are static, they hold the handle and document from
            // whichever instance was constructed last.
            _revitHandle = _revitModelManager.Contextor.RevitAppHandle;
            BriraLin.RAC.Modeling.ModelEngine.Base.Data.Service.RevitHandle = _revitHandle;
            BriraLin.RAC.Modeling.ModelEngine.Base.Data.Service.Doc =
                _revitModelManager.Contextor.Document;


        }
    
        #region  公用，布数 ，布线  初始化 基本命令
        private void LoadBaseUtils()
        {
            // With a null canExecute delegate, these commands can always execute.
            _onMouseLeaveCommand = new DelegateCommand<Window>(OnMouseLeave, null);
            _onMouseEnterCommand = new DelegateCommand<Window>(OnMouseEnter, null);
            _onClosingCommand = new DelegateCommand<Window>(OnClosing, null);
            _onCheckedCommand = new DelegateCommand(OnChecked);
            _createFangJianDefine = new DelegateCommand(AddFangJianDefine);
        }

        private void OnClosing(Window window)
        {
            // Swapping in a fresh ModuleManager drops the old one, including the DefineController
            // data source that the new-define callback checks for emptiness.
            _revitModelManager.ModuleManager = new ModuleManager();
        }

        private void OnMouseEnter(Window window)
        {
            // A binding can pass a null window, which is ignored instead of throwing.
            if (window == null) return;
            window.Opacity = 1;
        }

        private void OnMouseLeave(Window window)
        {
            if (window == null) return;
            // The window drops to 60% opacity when the pointer leaves, and OnMouseEnter restores
            // it to fully opaque.
            window.Opacity = 0.6;
        }

        private void OnChecked()
        {
            // Each call inverts the flag: false becomes true, the next call makes it false again,
            // and the setter notifies the view each time.
            IsCheckedChanged = !IsCheckedChanged;
        }

        private void AddFangJianDefine()
        {
            // The manager may return null, in which case no window is shown.
            var defineCreationWindow = _revitModelManager.GetModelSingleDefineCreation(RegisterNewComponentCommand);
            if (defineCreationWindow != null)
                defineCreationWindow.Show();
        }

        /// <summary>
        /// Builds a callback and registers it with the manager, which invokes it for each newly
        /// created ModelDefine.
        /// </summary>
        public void RegisterNewComponentCommand(Action<ComponentType> action)
        {
            var onNewDefineCreated = new Action<ModelDefine>(model =>
            {
                // The new define gets a fresh Guid and the model's name, and copies the Category
                // of the first existing component define whose name equals this string exactly.
                string modelDefName = "窗";
                //进行模型定义对象 映射到构件定义对象
                var componentDef = new ComponentDefine()
                {
                    Id = System.Guid.NewGuid(), 
                    Name = model.Name,
                    Category = _revitModelManager.ComponentDefines.FirstOrDefault(d => d.Name.Equals(modelDefName)).Category
                };
                // When the controller's list is still empty, a new tree builder is initialised
                // with this first define before it is added.
                if (_revitModelManager.ModuleManager.DefineController.DataSource.Count == 0)
                {
                    var tree = new TreeBuilder<ComponentDefine>();
                    _revitModelManager.InitComponentDefineTreeBuilder(componentDef, tree);
                }
                // The same ComponentDefine instance is added to four separate data sources, so a
                // later change to it is seen through all of them.
                _revitModelManager.ModuleManager.DefineController.DataSource.Add(componentDef);
                _revitModelManager.CommonManager.parkingDefine.DataSource.Add(componentDef);
                //装饰中的房间构件
                _revitModelManager.CommonManager.ZhuangShiFangJianDefine.DataSource.Add(componentDef);
                _revitModelManager.CommonManager.MachineDefine.DataSource.Add(componentDef);
                // FamilyName is set only for categories flagged as fixed connectors, after the
                // define is in the lists but before type creation starts.
                if (componentDef.Category.IsSysFixedConnector) componentDef.FamilyName = "OM_连接件";
                // Type creation receives a function that opens the type-creation window with true
                // and an empty callback, so nothing happens here when a type is made.
                _revitModelManager.CreateComponentTypeCommand(componentDef, obj => _revitModelManager.GetComponentTypeCreation(obj, true, action: ct =>
                {
                }));
                // Selecting the new entry raises its own notification, and adding it to the
                // observable collection notifies the list view as well.
                this.SelectedFangJianDefine = new ModelDefineDisplay(componentDef);
                this.FangJianDefines.Add(SelectedFangJianDefine);
            });
            // Registration is skipped when there is no manager, so the callback is never called.
            if (_revitModelManager != null)
            {
                _revitModelManager.RegisterNewDefineCreatedCommand(onNewDefineCreated);
            }
        } 
        #endregion
        #region  公用 属性 

        /// <summary>
        /// These command setters raise no notification; a replacement command is seen only by
        /// bindings that read the property afterwards.
        /// </summary>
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
                // The expression form names the property without a string literal, so the
                // notification follows a rename.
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
        /// Read-only; the value comes from the manager's context in LoadData.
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

        /// <summary>
        /// Replacing the whole collection notifies the view; the callback adds to whichever
        /// collection is current.
        /// </summary>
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
        /// <summary>
        /// Setting a new list raises no notification, so a bound view keeps showing the old items.
        /// </summary>
        public IList<ItemsControlItem> DefineItems
        {
            get { return _defineItems; }
            set { _defineItems = value; }
        } 
    }
}
