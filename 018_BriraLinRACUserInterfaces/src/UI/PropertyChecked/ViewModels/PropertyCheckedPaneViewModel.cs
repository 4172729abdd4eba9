/*
 * Builds the rows of a property-check pane for the selected Revit elements and exposes them to a
 * WPF view, along with pane state and commands, through change-notifying properties.
 * InitializePaneDataSource turns the selection into components and clears the shared _members
 * collection. It then refills _members with one VariedPropertyViewModel per enabled, visible
 * property of a base component, and the grid reads the rows through MemberData. UpdateComponents
 * instead points MemberData at a fresh list of MultiAttribute rows filtered by component type, and
 * only a later ClearPaneDataSource rebinds MemberData to _members. Grid selection flows through
 * FgSelectedChanged into SelectedItem, which decides whether AddMethodsCommand can run.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Data;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using C1.WPF.FlexGrid;
using System.ComponentModel;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ExternalEvents;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class PropertyCheckedPaneViewModel : NotificationObject
    {
        #region Undefined Variable
        BriraLin.RAC.Core.DB.Component.Instances.GroupInstance groupInstance;
        BriraLin.RAC.Core.DB.Component.Instances.ModelInstance currentInstance;
        BriraLin.RAC.Core.DB.Component.Instances.ModelInstance updatedInstance;
        UIControlledApplication Uiapp;
        private readonly Autodesk.Revit.UI.ExternalEvent update;
        private readonly ModelUpdateEvent modelUpdate;
        private readonly ExternalEvent notify;
        string oldValue = "";
        #endregion

        #region Services and Managers
        public IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> SelectedComponents { get; set; }


        [Import]
        public BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public BriraLin.RAC.Core.Core.ComponentManager.IComponentGroupManager GroupManager { get; set; }

        [Import]
        public BriraLin.RvtWrapper.Core.Creation.ICreationApplication CreationApplication { get; set; }

        public BriraLin.RAC.Core.Core.ExternalWallManager.IExternalWallsWithLayersManager ExteriorWallsWithLayers
        { get; }

        [Import]
        public BriraLin.RvtWrapper.Core.Utilities.IFeetUtils FeetUtils
        {
            get; set;
        }
        #endregion

        #region UI Properties
        private IList<DisplayerInstance> _mixedinstances;

        private bool _CanShowGroupComponentView;


        private int _ColumnWidth;

        private ICollectionView _memberData;

        public IList<DisplayerInstance> MixedInstances
        {
            get { return this._mixedinstances; }
            set
            {
                this._mixedinstances = value;
                this.RaisePropertyChanged("MixedInstances");
            }
        }

        public bool CanShowGroupComponentView
        {
            get { return _CanShowGroupComponentView; }
            set
            {
                _CanShowGroupComponentView = value;
                RaisePropertyChanged("CanShowGroupComponentView");
            }
        }

        public int ColumnWidth
        {
            get { return _ColumnWidth; }
            set
            {
                _ColumnWidth = value;
                RaisePropertyChanged("ColumnWidth");
            }
        }

        public ICollectionView MemberData
        {
            get
            {
                return _memberData;
            }
            set
            {
                this._memberData = value;
                this.RaisePropertyChanged("MemberData");
            }
        }

        private bool ismix;
        public bool IsMix
        {
            get { return ismix; }
            set
            {
                ismix = value;
                this.RaisePropertyChanged("IsMix");
                this.RaisePropertyChanged("IsEnable");
            }
        }

        /// <summary>
        /// This is the inverse of IsMix; setting IsMix also raises a change for IsEnable.
        /// </summary>
        public bool IsEnable { get { return !this.ismix; } }


        private DisplayerInstance _Instance;
        public DisplayerInstance Ins
        {
            get { return _Instance; }
            set
            {
                _Instance = value;
                // The raised name is NoMixInstance, so a binding on Ins itself does not hear this
                // change.
                this.RaisePropertyChanged("NoMixInstance");
            }
        }

        /// <summary>
        /// Backing store for the rows of the default pane; it is cleared and refilled in place, so
        /// a view taken from it keeps tracking later additions.
        /// </summary>
        private readonly ObservableCollection<VariedPropertyViewModel> _members = new ObservableCollection<VariedPropertyViewModel>();

        VariedPropertyViewModel _selectedItem;
        public VariedPropertyViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // The add command is re-evaluated on every assignment, null included, but a
                // SelectedItem change is raised only for a non-null value.
                _selectedItem = value;
                ((DelegateCommand)this.AddMethodsCommand).RaiseCanExecuteChanged();
                if (value == null) return;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private bool _IsCollasped;
        public bool IsCollasped
        {
            get { return _IsCollasped; }
            set
            {
                _IsCollasped = value;
                RaisePropertyChanged("IsCollasped");
            }
        }

        private string _hinstMsg;
        public string HinstMsg
        {
            get { return _hinstMsg; }
            set
            {
                _hinstMsg = value;
                RaisePropertyChanged("HinstMsg");
            }
        }
        #endregion

        #region DelegateCommand
        public DelegateCommand CollaspeGroupRow { get; private set; }
        public DelegateCommand ExpandGroupRow { get; private set; }
        public DelegateCommand SelectedChanged { get; private set; }
        public DelegateCommand<C1FlexGrid> FgSelectedChanged { get; private set; }
        public DelegateCommand PreviewEnterKeyDown { get; private set; }
        public DelegateCommand GroupComponentViewShow { get; private set; }
        public ICommand AddMethodsCommand { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Init only builds commands and sets one flag; none of the imported services are touched
        /// here, since MEF fills [Import] properties after construction.
        /// </summary>
        public PropertyCheckedPaneViewModel()
        {
            this.Init();
        }
        #endregion

        #region Icommand Methods
        private void Init()
        {
            this.CollaspeGroupRow = new DelegateCommand(OnCollaspeGroup);
            this.ExpandGroupRow = new DelegateCommand(OnExpandGroup);
            this.FgSelectedChanged = new DelegateCommand<C1FlexGrid>(OnFgSelectedChanged);
            this.PreviewEnterKeyDown = new DelegateCommand(OnPreviewEnterDown);
            this.SelectedChanged = new DelegateCommand(OnSelectChanged);
            // Set through the field, so no change is raised during construction; the group view
            // starts as showable until UpdateComponents recomputes it.
            _CanShowGroupComponentView = true;
            this.GroupComponentViewShow = new DelegateCommand(OnGroupComponentViewShow);
            // The add command is enabled only when a row is selected and that row reports
            // IsDefinedInCommonPara; SelectedItem's setter is what makes the grid re-query this.
            this.AddMethodsCommand = new DelegateCommand(AddMethods, () => SelectedItem != null && SelectedItem.IsDefinedInCommonPara);
        }

        public void ClearPaneDataSource()
        {
            // Clearing first keeps rows of the previous selection from surviving into the next
            // one.
            this._members.Clear();
            // The default view of the same collection is reused, and assigning it also rebinds
            // MemberData after UpdateComponents pointed it at a different list.
            this.MemberData = CollectionViewSource.GetDefaultView(this._members);
        }

        public void InitializePaneDataSource(
          IList<Autodesk.Revit.DB.Element> selections)
        {
            // The rows: the first component's properties, with every selected component's value.
            this.SelectedComponents = this.ComponentsOf(selections);
            // Clear must run after SelectedComponents is set and before rows are added, since
            // ClearPaneDataSource also resets MemberData to the view over _members.
            this.ClearPaneDataSource();
            // Rows are built into a separate list first and then copied into the observable
            // collection one by one, each Add notifying the bound view.
            var members = new List<VariedPropertyViewModel>();
            this.CreateMemberData(this.SelectedComponents, members);
            foreach (var member in members)
            {
                this._members.Add(member);
            }
        }
      
        public void Initialize(Autodesk.Revit.UI.UIControlledApplication uiapp)
        {
            // Uiapp is stored before HookEvents runs, so anything the hooks read from this field
            // is already set.
            this.Uiapp = uiapp;
            this.HookEvents(uiapp);
        }
        #endregion

        #region Util Method
        //修改了MemberData将会显示修改过的
        private void UpdateComponents(IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> instances, BriraLin.RAC.Core.DB.Component.Types.ComponentType type)
        {
            // ToList runs the deferred iterator once, so the grid gets a fixed snapshot and not a
            // sequence that would recompute PropertiesOf on each enumeration.
            MemberData = CollectionViewSource.GetDefaultView(this.CreateMemberData(instances, type).ToList());
            // The group view is offered only when MixedInstances exists and holds at least one
            // group instance; a null MixedInstances turns it off.
            this.CanShowGroupComponentView = this.MixedInstances != null && this.MixedInstances.Any(t => t.IsGroupInstance);
        }

        private void AddMethods()
        {

        }

        private void OnCollaspeGroup()
        {
            this.IsCollasped = true;
        }

        private void OnExpandGroup()
        {
            this.IsCollasped = false;
        }

        private void OnFgSelectedChanged(C1FlexGrid fg)
        {
            // A null grid is ignored and leaves SelectedItem unchanged.
            if (fg == null) return;
            // Anything other than a property row is deselected in the grid, and SelectedItem keeps
            // its previous value.
            if (!(fg.SelectedItem is VariedPropertyViewModel))
            { fg.SelectedItem = null; return; }
            SelectedItem = fg.SelectedItem as VariedPropertyViewModel;
        }

        private void OnPreviewEnterDown()
        {
        }

        private void OnSelectChanged()
        {
        }

        private void OnGroupComponentViewShow()
        {
        }

        private IEnumerable<MultiAttribute> CreateMemberData(
           IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> instances)
        {
            // Null or empty input yields no rows, without touching PropertiesOf.
            if (instances == null || instances.Count == 0) return Enumerable.Empty<MultiAttribute>();
            //找出所有共同属性，
            var commonProperties =
                this.PropertiesOf(instances.First()).ToList();
            // A candidate is dropped if any instance, the first one included, lacks an identical
            // enabled and visible property. For example, if the first instance has A, B and C, the
            // second has A and B, and the third has A and C, only A survives.
            commonProperties.RemoveAll(p =>
                        instances.Any(t => !this.FindInCommonProperties(this.PropertiesOf(t).Where(e => e.IsEnable && e.Visiable), p)));

            // The removal above runs immediately, while this projection stays deferred until the
            // caller enumerates it.
            return commonProperties.Where(t => t.IsEnable).Select(t => new MultiAttribute(t));
        }

        private IEnumerable<MultiAttribute> CreateMemberData(
            IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> instances, BriraLin.RAC.Core.DB.Component.Types.ComponentType type)
        {
            // As an iterator, this body runs only when the result is enumerated; for empty input
            // it yields nothing.
            if (instances == null || instances.Count == 0) yield break;
            //提取共同属性并且转换为MemberData
            IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> baseObject =
                instances.Where(t => this.PropertiesOf(t).Any()).ToList();
            //如果实例只包含了族实例， 只包含族实例的code和名称
            if (baseObject.Count == 0)
                yield break;

            // Only the first instance that has properties supplies the rows; the other instances'
            // properties are not compared here.
            List<PropertyItem> commonProperties = this.PropertiesOf(baseObject.First()).ToList();
            // Only enabled properties whose TypeId equals the requested component type are kept.
            commonProperties.RemoveAll(t => !(t.IsEnable && t.TypeId == type));
            foreach (var property in commonProperties)
            {
                yield return new MultiAttribute(property);
            }
        }

        private bool FindInCommonProperties(IEnumerable<PropertyItem> commonProperties, PropertyItem p)
        {
            // Identity is decided by IsIdentical, so p matches if any one property in the set is
            // identical to it.
            return commonProperties.Any(t => IsIdentical(t, p));
        }

        /// <summary>
        /// Distinct keeps the first of each duplicate set, so ordering editable properties first
        /// makes the editable copy win when duplicates differ only in Editable.
        /// </summary>
        private IEnumerable<MultiAttribute> CreateGroupMemberData(
            IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> instances)
        {
            // Only group instances contribute. Their visible, enabled properties are flattened into
            // one sequence, editable ones first, then de-duplicated with MultiComparer.
            return
                instances
                .Where(t => t is GroupInstance)
                .Select(t => this.PropertiesOf(t))
                .SelectMany(t => t)
                .Where(t => t.Visiable && t.IsEnable)
                .OrderByDescending(t => t.Editable)
                .Distinct(new MultiComparer())
                .Select(t => new MultiAttribute(t));
        }

        /// <summary>
        /// Rows come from one base component, and each row is built against the full instance list,
        /// with Multi gathering the property for all instances.
        /// </summary>
        private void CreateMemberData(
            IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> instances,
            List<VariedPropertyViewModel> members)
        {
            //根据选中的实例创建一个用来新建vpvm的base构件
            var baseObject =
                 instances.FirstOrDefault(t => t.ComponentType != BriraLin.RAC.Core.DB.Component.Types.ComponentType.Null);

            // If every instance has ComponentType Null, members is left empty and the pane shows
            // no rows.
            if (baseObject == null)
                return;

            foreach (var item in this.PropertiesOf(baseObject))
            {
                // Properties disabled or hidden from the property page never become rows.
                if (item.IsEnable && item.Visiable)
                {
                    // Each row receives the whole selection together with the Multi result for
                    // that property, not just the base component's own value.
                    members.Add(
                    new VariedPropertyViewModel(
                        instances, this.Multi(item, instances)
                        ));
                }
            }
        }
        #endregion
    }
}
