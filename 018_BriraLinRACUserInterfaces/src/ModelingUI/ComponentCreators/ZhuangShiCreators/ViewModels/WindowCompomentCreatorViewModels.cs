/*
 * Component creator view models, exported through MEF with NonShared policy so each import gets a
 * new instance. FangJianCreationViewModel holds the state a creation window binds to: commands
 * built in the constructor, icon paths, mode flags, and a one-entry definition list that
 * RefreshDefines rebuilds on the UI thread. The mouse enter and leave commands swap the pick-point
 * icon and IsCheckedChanged based on the window state and on IsCreateByClick, which
 * OnCheckedCommand toggles. CreateFangJianDefine stays null until RegisterNewComponentCommand
 * supplies a callback. The other four classes only override ComponentType, Title and DefineName of
 * curve- or face-based base view models, and Title and DefineName return the same literal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FangJianCreationViewModel : NotificationObject
    {
        private readonly IRevitModelManager _revitModelManager;

        private DelegateCommand<Window> onMouseLeaveCommand;
        private DelegateCommand<Window> onMouseEnterCommand;
        private DelegateCommand<Window> onClosingCommand;
        private DelegateCommand onCheckedCommand;
        private DelegateCommand createFangJianDefine;

        private string imgCreateByPickPointPath;
        private string imgCreateBySelectWallPath;
        /// <summary>
        /// Set true by OnMouseEnter and false by OnMouseLeave, but only while the window is not
        /// minimized.
        /// </summary>
        private bool isCheckedChanged;
        private bool isCreateDivisionLine;
        /// <summary>
        /// Flipped by DoIsChecked. While it is true, entering the window leaves the pressed icon
        /// and IsCheckedChanged untouched.
        /// </summary>
        private bool isCreateByClick;
        private bool isCreateBySelectWall;
        /// <summary>
        /// The current process's main window handle, captured once. Process.MainWindowHandle gives
        /// IntPtr.Zero when the process has no main window.
        /// </summary>
        private IntPtr revitHandle;

        private ModelDefineDisplay selectedFangJianDefine;
        private ObservableCollection<ModelDefineDisplay> fangJianDefines;
        private IList<ItemsControlItem> defineItems;

        /// <summary>
        /// MEF calls this with the imported IRevitModelManager. The commands are created here so
        /// they exist before the view binds. FangJianDefines and SelectedFangJianDefine stay null
        /// until RefreshDefines runs.
        /// </summary>
        [ImportingConstructor]
        public FangJianCreationViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
            // The host window handle is read once here.
            this.InitializeHostWindowHandle();
            this.OnMouseLeaveCommand = new DelegateCommand<Window>(OnMouseLeave);
            this.OnMouseEnterCommand = new DelegateCommand<Window>(OnMouseEnter);
            this.OnClosingCommand = new DelegateCommand<Window>(DoClosing);
            this.OnCheckedCommand = new DelegateCommand(DoIsChecked);

            // Starts as an empty list, so bindings see a non-null collection before the first
            // RefreshDefines.
            this.DefineItems = new List<ItemsControlItem>();
            // Pack URIs into this assembly's resources. OnMouseLeave writes back this same default
            // path.
            this.ImgCreateByPickPointPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/CreateByPickPoint.png";
            this.ImgCreateBySelectWallPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/CreateBySelectWall.png";
        }

        private void InitializeHostWindowHandle()
        {
            // RevitHandle has no setter, so the backing field is written directly and the change
            // is raised by hand. The host is the process whose main window this is.
            this.revitHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            this.RaisePropertyChanged(() => this.RevitHandle);
        }

        /// <summary>
        /// Must run on the UI thread because it replaces collections that controls are bound to. It
        /// replaces them instead of mutating them, so each assignment raises one property change,
        /// and the selection moves to the new entry. It assumes Application.Current is not null.
        /// </summary>
        public void RefreshDefines()
        {
            Dispatcher dispatcher = Application.Current.Dispatcher;
            if (!dispatcher.CheckAccess())
            {
                // Dispatcher.Invoke is synchronous, so a background caller returns only after the
                // refresh has finished. The re-entrant call passes CheckAccess this time and does
                // the work.
                dispatcher.Invoke(new Action(() => this.RefreshDefines()));
                return;
            }
            // The room definition is the project's room (房间) definition, offered afresh each time.
            var ModelDefine = new ModelDefine(null, Guid.Empty, ComponentType.FangJian) { Name = "房间" };
            FangJianDefines = new ObservableCollection<ModelDefineDisplay>
                { new ModelDefineDisplay(ModelDefine) };
            // The item controls show the same definition.
            DefineItems = new List<ItemsControlItem> { new ItemsControlItem { Name = "名称", Value = ModelDefine.Name, Text = ModelDefine.Name } };
            // Index 0 always exists because the collection was just built with one element. The
            // selection points at the new instance, not at one from an earlier refresh.
            this.SelectedFangJianDefine = FangJianDefines[0];
        }

        #region Properties

        public DelegateCommand<Window> OnMouseLeaveCommand
        {
            get
            {
                return this.onMouseLeaveCommand;
            }
            set
            {
                this.onMouseLeaveCommand = value;
            }
        }

        public DelegateCommand<Window> OnMouseEnterCommand
        {
            get
            {
                return this.onMouseEnterCommand;
            }
            set
            {
                this.onMouseEnterCommand = value;
            }
        }

        public DelegateCommand<Window> OnClosingCommand
        {
            get
            {
                return this.onClosingCommand;
            }
            set
            {
                this.onClosingCommand = value;
            }
        }

        public DelegateCommand OnCheckedCommand
        {
            get
            {
                return this.onCheckedCommand;
            }
            set
            {
                this.onCheckedCommand = value;
            }
        }

        public DelegateCommand CreateFangJianDefine
        {
            get
            {
                return this.createFangJianDefine;
            }
            set
            {
                this.createFangJianDefine = value;
            }
        }

        public string ImgCreateByPickPointPath
        {
            get
            {
                return this.imgCreateByPickPointPath;
            }
            set
            {
                this.imgCreateByPickPointPath = value;
                this.RaisePropertyChanged(() => this.ImgCreateByPickPointPath);
            }
        }

        public string ImgCreateBySelectWallPath
        {
            get
            {
                return this.imgCreateBySelectWallPath;
            }
            set
            {
                this.imgCreateBySelectWallPath = value;
                this.RaisePropertyChanged(() => this.ImgCreateBySelectWallPath);
            }
        }

        public bool IsCheckedChanged
        {
            get
            {
                return this.isCheckedChanged;
            }
            set
            {
                this.isCheckedChanged = value;
                this.RaisePropertyChanged(() => this.IsCheckedChanged);
            }
        }

        public bool IsCreateDivisionLine
        {
            get
            {
                return this.isCreateDivisionLine;
            }
            set
            {
                this.isCreateDivisionLine = value;
                this.RaisePropertyChanged(() => this.IsCreateDivisionLine);
            }
        }

        public bool IsCreateByClick
        {
            get
            {
                return this.isCreateByClick;
            }
            set
            {
                this.isCreateByClick = value;
                this.RaisePropertyChanged(() => this.IsCreateByClick);
            }
        }

        public bool IsCreateBySelectWall
        {
            get
            {
                return this.isCreateBySelectWall;
            }
            set
            {
                this.isCreateBySelectWall = value;
                this.RaisePropertyChanged(() => this.IsCreateBySelectWall);
            }
        }

        /// <summary>
        /// Read-only. Its change notification is raised by hand in InitializeHostWindowHandle.
        /// </summary>
        public IntPtr RevitHandle
        {
            get
            {
                return this.revitHandle;
            }
        }

        public ModelDefineDisplay SelectedFangJianDefine
        {
            get
            {
                return this.selectedFangJianDefine;
            }
            set
            {
                this.selectedFangJianDefine = value;
                this.RaisePropertyChanged(() => this.SelectedFangJianDefine);
            }
        }

        public ObservableCollection<ModelDefineDisplay> FangJianDefines
        {
            get
            {
                return this.fangJianDefines;
            }
            set
            {
                this.fangJianDefines = value;
                this.RaisePropertyChanged(() => this.FangJianDefines);
            }
        }

        public IList<ItemsControlItem> DefineItems
        {
            get
            {
                return defineItems;
            }
            set
            {
                defineItems = value;
                this.RaisePropertyChanged(() => this.DefineItems);
            }
        }

        #endregion

        private void ModelDefineChnageHanler(ModelDefine md)
        {
        }

        /// <summary>
        /// Both branches put the default pick-point icon path back. Only the non-minimized branch
        /// goes through the property setter and also clears IsCheckedChanged.
        /// </summary>
        private void OnMouseLeave(Window window)
        {
            if (window.WindowState == WindowState.Minimized)
            {
                this.imgCreateByPickPointPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/CreateByPickPoint.png";
            }
            else
            {
                this.ImgCreateByPickPointPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/CreateByPickPoint.png";
                this.IsCheckedChanged = false;
            }
        }

        /// <summary>
        /// For a minimized window the icon becomes the Restore image. Otherwise the pressed icon
        /// and IsCheckedChanged=true are applied only when click mode is off. For example, after
        /// one OnCheckedCommand has set IsCreateByClick to true, entering a normal window changes
        /// nothing.
        /// </summary>
        private void OnMouseEnter(Window window)
        {
            if (window.WindowState == WindowState.Minimized)
            {
                this.ImgCreateByPickPointPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/Restore.png";
            }
            else
            {
                if (!IsCreateByClick)
                {
                    this.IsCheckedChanged = true;
                    this.ImgCreateByPickPointPath = "/BriraLin.RAC.UserInterfaces;component/Resources/Icons/Creators/Component/Wall/CreateByPickPointPressed.png";
                }

            }
        }

        private void DoClosing(Window window)
        {
        }

        /// <summary>
        /// Each invocation flips the flag, so two checks bring it back to its starting value.
        /// </summary>
        private void DoIsChecked()
        {
            this.IsCreateByClick = !this.IsCreateByClick;
        }

        /// <summary>
        /// Each call replaces the previous command. The CreateFangJianDefine setter raises no
        /// change notification, so registration must happen before a view reads the property. The
        /// callback is captured and, when the command runs, is invoked with ComponentType.FangJian.
        /// A null action throws only at execution.
        /// </summary>
        public void RegisterNewComponentCommand(Action<ComponentType> action)
        {
            this.CreateFangJianDefine = new DelegateCommand(() => action(ComponentType.FangJian));
        }
    }

    /// <summary>
    /// Exported under the base contract, as the other two curve-based creators below are, so an
    /// importer of CurveCompomentCreatorViewModel receives all three and must tell them apart by
    /// ComponentType.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(CurveCompomentCreatorViewModel))]
    public class QiangMianCreationViewModel : CurveCompomentCreatorViewModel
    {
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.QiangMian;
            }
        }

        public override string Title
        {
            get
            {
                return "墙面";
            }
        }

        public override string DefineName
        {
            get
            {
                return "墙面";
            }
        }
    }

    /// <summary>
    /// Differs from the other curve-based creators only in the component type and the literal used
    /// for both Title and DefineName.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(CurveCompomentCreatorViewModel))]
    public class QiangQunCreationViewModel : CurveCompomentCreatorViewModel
    {
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.QiangQun;
            }
        }

        public override string Title
        {
            get
            {
                return "墙裙";
            }
        }

        public override string DefineName
        {
            get
            {
                return "墙裙";
            }
        }
    }

    /// <summary>
    /// Same pattern as the other curve-based creators, with its own component type and display
    /// literal.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(CurveCompomentCreatorViewModel))]
    public class QiTaMianCreationViewModel : CurveCompomentCreatorViewModel
    {
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.QiTaMian;
            }
        }

        public override string Title
        {
            get
            {
                return "其他面";
            }
        }

        public override string DefineName
        {
            get
            {
                return "其他面";
            }
        }
    }

    /// <summary>
    /// Exported under the face-based contract, unlike the three curve-based creators, so importers
    /// of CurveCompomentCreatorViewModel do not receive it.
    /// </summary>
    [Export(typeof(FaceCompomentCreatorViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengCreationViewModel : FaceCompomentCreatorViewModel
    {
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.TianPeng;
            }
        }

        public override string Title
        {
            get
            {
                return "天棚";
            }
        }

        public override string DefineName
        {
            get
            {
                return "天棚";
            }
        }
    }
}
