/*
 * Backs a dialog that shows a tree of component types and a list of layer or view filters for the
 * current Revit document. The constructor resolves the model for the current document, appends
 * generated layer filter items to the project's own filter list, and loads the component type
 * nodes registered in the ComponentTypeCatalog singleton. The add, delete and parameter-input
 * handlers change nodes and catalog entries, then rebuild ComponentTypes from the catalog so
 * bindings see a new list. Selecting a node through SelectedComponentChangedCommand moves
 * Workspace.CurrentComponentType and moves MethodViewModel's event subscription to it. The confirm
 * command sets DialogResult to true.
 */
#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Commands;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Resources;
using BriraLin.RAC.UserInterfaces.UI.DataItemCalculates.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using System.Windows;
using BriraLin.RAC.Core.DB.MainDataItem.ComponentInput.Interfaces;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    /// <summary>
    /// Exported to MEF with the Shared creation policy, so every import from the same container
    /// gets this one instance and its constructor runs once per container.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TableCalculateViewModel : NotificationObject
    {
        #region Private

        private IRevitModelManager _rm;
        /// <summary>
        /// Model of the document that was current at construction; it is not re-resolved later.
        /// </summary>
        private IRevitModel _rvtModel;
        private bool? _dialogResult;
        /// <summary>
        /// Holds a new list after each rebuild, so reference comparison in the setter always sees a
        /// change and notifies.
        /// </summary>
        private IList<ComponentTypeNode> _componentTypes;
        /// <summary>
        /// Starts as the same list reference as _componentTypes, so the filtered view initially
        /// shows the whole set.
        /// </summary>
        private IList<ComponentTypeNode> _filteredComponentTypes;
        /// <summary>
        /// Same list instance as the project's LayerFilterList, so items added here change the
        /// project data itself.
        /// </summary>
        private IList<LayerFilterItem> _layerFilterList;
        private LayerFilterItem _selectedLayer;
        private SelectableTreeNode _selectedNode;
        private ICommand _selectedComponentChangedCommand;
        private ICommand _addComponentCommand;
        private ICommand _componentParameterInputCommand;
        private ICommand _deleteComponentCommand;
        private ICommand _confirmCommand;
        /// <summary>
        /// Hidden from construction until a node is chosen through SelectedComponentChangedCommand.
        /// </summary>
        private Visibility _methodControlVisibity;
        private IMethodsProcesser _methodViewModel;

        private IRevitModelManager _rmInternal
        {
            get
            {
                return _rm;
            }
            set
            {
                _rm = value;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Changes only when the value differs; Method_confirm is the only shown code that assigns
        /// it.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                if ( _dialogResult != value )
                {
                    _dialogResult = value;
                    RaisePropertyChanged( "DialogResult" );
                }
            }
        }

        /// <summary>
        /// 构件类型树
        /// </summary>
        public IList<ComponentTypeNode> ComponentTypes
        {
            get
            {
                return _componentTypes;
            }
            // Private because the view model alone replaces the list. It does so whenever the
            // catalog may have changed.
            private set
            {
                if (_componentTypes != value)
                {
                    _componentTypes = value;
                    RaisePropertyChanged( "ComponentTypes" );
                }
            }
        }

        public IList<ComponentTypeNode> FilteredComponentTypes
        {
            get
            {
                return _filteredComponentTypes;
            }
            // Public so the view can replace the filtered set; the constructor seeds it with the
            // unfiltered list.
            set
            {
                if (_filteredComponentTypes != value)
                {
                    _filteredComponentTypes = value;
                    RaisePropertyChanged( "FilteredComponentTypes" );
                }
            }
        }

        /// <summary>
        /// 图层视图过滤器列表
        /// </summary>
        public IList<LayerFilterItem> LayerFilterList
        {
            get
            {
                return _layerFilterList;
            }
            // Not used for in-place changes: the list is mutated rather than replaced, so
            // ProjectData_LayerModified raises the notification by hand.
            private set
            {
                if ( _layerFilterList != value )
                {
                    _layerFilterList = value;
                    RaisePropertyChanged( "LayerFilterList" );
                }
            }
        }

        /// <summary>
        /// 当前选择的图层或视图
        /// </summary>
        public LayerFilterItem SelectedLayer
        {
            get
            {
                return _selectedLayer;
            }
            set
            {
                if ( _selectedLayer != value )
                {
                    _selectedLayer = value;
                    RaisePropertyChanged( "SelectedLayer" );
                }
            }
        }

        /// <summary>
        /// 当前选择的构件类型树节点
        /// </summary>
        public SelectableTreeNode SelectedNode
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                // Raises only SelectedNode. CanEdit, CanAdd and CanDelete derive from this value
                // but raise no change notification of their own.
                if ( _selectedNode != value )
                {
                    _selectedNode = value;
                    RaisePropertyChanged( "SelectedNode" );
                }
            }
        }

        /// <summary>
        /// True only for a non-null leaf node; both CanAdd and CanDelete start from this check.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                if ( SelectedNode != null && SelectedNode.IsLeaf )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Beyond being editable, the leaf must be a ComponentTypeNode whose ComponentType has a
        /// non-null Children collection. A leaf that is another kind of SelectableTreeNode yields
        /// false, and Instance_AddComponent then takes its catalog-model branch.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                if ( CanEdit )
                {
                    if ( !( SelectedNode is ComponentTypeNode ) || ( SelectedNode as ComponentTypeNode).ComponentType.Children == null )
                        return false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Allows deletion only of an editable ComponentTypeNode whose type has a non-empty
        /// ParentId, so types with Guid.Empty as parent are kept. DeleteComponentCommand's
        /// can-execute uses anyNode rather than this property.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if ( CanEdit )
                {
                     if( SelectedNode is ComponentTypeNode && ( SelectedNode as ComponentTypeNode ).ComponentType.ParentId != Guid.Empty )
                         return true;
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// 构件类型节点图标
        /// </summary>
        public ImageSource AddIconSource
        {
            // The icon is taken from the shared ComponentTypeImageSource singleton on each read.
            get
            {
                return ComponentTypeImageSource.Instance.AddImageSource;
            }
        }

        public ImageSource ParamInputIconSource
        {
            get
            {
                return ComponentTypeImageSource.Instance.ParamInputImageSource;
            }
        }

        public ImageSource DeleteIconSource
        {
            get
            {
                return ComponentTypeImageSource.Instance.DeleteImageSource;
            }
        }

        public ICommand SelectedComponentChangedCommand
        {
            get
            {
                return _selectedComponentChangedCommand;
            }
            private set
            {
                if ( _selectedComponentChangedCommand != value )
                {
                    _selectedComponentChangedCommand = value;
                    RaisePropertyChanged("SelectedComponentChangedCommand");
                }
            }
        }

        public ICommand AddComponentCommand
        {
            get
            {
                return _addComponentCommand;
            }
            private set
            {
                if (_addComponentCommand != value)
                {
                    _addComponentCommand = value;
                    RaisePropertyChanged( "AddComponentCommand" );
                }
            }
        }

        public ICommand ComponentParameterInputCommand
        {
            get
            {
                return _componentParameterInputCommand;
            }
            private set
            {
                if (_componentParameterInputCommand != value)
                {
                    _componentParameterInputCommand = value;
                    RaisePropertyChanged( "ComponentParameterInputCommand" );
                }
            }
        }

        public ICommand DeleteComponentCommand
        {
            get
            {
                return _deleteComponentCommand;
            }
            private set
            {
                if ( _deleteComponentCommand != value )
                {
                    _deleteComponentCommand = value;
                    RaisePropertyChanged( "DeleteComponentCommand" );
                }
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                if ( _confirmCommand != value )
                {
                    _confirmCommand = value;
                    RaisePropertyChanged( "ConfirmCommand" );
                }
            }
        }

        /// <summary>
        /// Order matters: the model must be resolved before its ProjectData lists are read. The
        /// Debugger.Log calls only trace progress and emit output only when a debugger is attached.
        /// </summary>
        [ImportingConstructor]
        public TableCalculateViewModel( IRevitModelManager rm )
        {
            _rm = rm;
            _rvtModel = rm.GetRevitModel( rm.CurrentDocument );
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@1 start" );
            _layerFilterList = _rvtModel.ProjectData.LayerFilterList;
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@2 start" );
            var layers = FilterItemGenerator.GenerateLayerFilterItems( _rm.CurrentDocument );
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@3 start" );
            // Generated items are appended after whatever the project list already holds; nothing
            // is cleared first.
            foreach ( var layer in layers )
            {
                _layerFilterList.Add( layer );
            }
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@4 start" );
            // The project data now keeps a reference to this instance through the handler, and the
            // shown code never unsubscribes.
            _rvtModel.ProjectData.LayerModified += ProjectData_LayerModified;
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@5 start" );
            // Requires the list to be non-empty here; with no project or generated layers the
            // index lookup fails.
            _selectedLayer = _layerFilterList[0];

            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@6 start" );

            // Keeps only catalog components that are ComponentTypeNode instances.
            _componentTypes = ComponentTypeCatalog.Instance.Components.OfType<ComponentTypeNode>().ToList();
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@7 start" );
            // Narrows the set to types the catalog reports as existing. Later rebuilds from the
            // catalog do not apply this filter.
            _componentTypes = _componentTypes.Where(
                ( ComponentTypeNode t ) => ComponentTypeCatalog.Instance.IsExistComponent( t.ComponentType ) ).ToList();
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@8 start" );

            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@9 start" );
            _filteredComponentTypes = ComponentTypes;

            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@10 start" );
            // Add and delete are enabled whenever the tree has at least one node, whatever the
            // selection; the handlers check SelectedNode themselves.
            Func<bool> anyNode = () =>
                                 ComponentTypes != null && ComponentTypes.Count != 0;
            Func<bool> executePredicate = () => SelectedNode != null;
            AddComponentCommand = new RelayCommand( Instance_AddComponent, anyNode );
            DeleteComponentCommand = new RelayCommand( DeleteComponent, anyNode );
            ComponentParameterInputCommand = new RelayCommand( Instance_ComponentParameterInput, executePredicate );
            // No predicate is passed, so confirm is offered at all times.
            ConfirmCommand = new RelayCommand( Method_confirm );
            CreateSelectedComponentChangedChangedCommand();
            // Assigned through the property so the view is notified of the initial hidden state.
            MethodControlVisibity = Visibility.Hidden;
            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@11 start" );

            System.Diagnostics.Debugger.Log( 0, this.GetType().ToString(), "@12 start" );
        }

        /// <summary>
        /// The list reference does not change when layers are modified, so the notification is
        /// raised by hand for the view to re-read it.
        /// </summary>
        private void ProjectData_LayerModified( object sender,
                                                LayerModifiedEventArgs e )
        {
            RaisePropertyChanged( "LayerFilterList" );
        }

        private void Method_confirm()
        {
            DialogResult = true;
        }

        /// <summary>
        /// Fills the selected node with child types for every Level1 field entry that belongs to
        /// the catalog's node named 前端类型. If no top-level node has that name, it uses the selected
        /// node's own type instead.
        /// </summary>
        private void AddComponent()
        {
            ComponentCatalogNode cate = this.SelectedNode as ComponentCatalogNode;
            // The first top-level node named 前端类型 replaces the selected catalog node as the source
            // whose Id the field data must belong to.
            foreach ( ComponentTypeNode node in this.ComponentTypes )
            {
                if( node.ComponentType != null && node.ComponentType.Name == "前端类型" )
                {
                    cate = node;
                    break;
                }
            }
            var elemDatas = from fd in QDataContext.ComponentTypeDb.GetAllFieldDataViewModelsByLevel( "Level1" )
                             where fd.ComponentType.BelongTo == cate.ComponentType.Id
                             select fd;
            // Children are created in ExpressSn order, which fixes their order in the tree.
            elemDatas = elemDatas.OrderBy(f => f.ExpressSn);
            foreach ( var node in elemDatas )
            {
                ComponentCatalogNode currentNode = this.SelectedNode as ComponentCatalogNode;
                ComponentTypeNode componentTypeNode = node.ComponentType.ToNode( this.SelectedNode.Node.Model as ISelectableTreeNodeContainerModel );

                // CanAdd depends only on SelectedNode, which the loop does not change, so every
                // child goes to the same parent.
                if ( CanAdd )
                    this.SelectedNode.AddChild( componentTypeNode );
                else
                    currentNode.AddChild( componentTypeNode );
            }
            // Rebuilt from the catalog so the tree binding receives a new list.
            ComponentTypes = ComponentTypeCatalog.Instance.Components.OfType<ComponentTypeNode>().ToList();
        }

        /// <summary>
        /// Adds a child under the selected ComponentTypeNode. An addable node gets a serially named
        /// new type. Otherwise a child named 输入 is added, under a 其它属性 group when the parent is one
        /// of six fixed groups. Both paths can seed Level1 types with their field children through
        /// AddComponent.
        /// </summary>
        private void Instance_AddComponent()
        {
            ComponentTypeNode node = SelectedNode as ComponentTypeNode;
            if ( node != null &&node.ComponentType != null)
            {
                // Only leaves become the workspace's current type.
                if(node.IsLeaf)
                {
                    Workspace.CurrentComponentType = node.ComponentType;
                }
            }
            // The node check alone implies a selection, since node comes from SelectedNode.
            if ( this.SelectedNode != null && node != null )
            {
                // Registers the type with the catalog first, so catalog rebuilds include it.
                if( !ComponentTypeCatalog.Instance.IsExistComponent( node.ComponentType ))
                    ComponentTypeCatalog.Instance.AddExistComponent( node.ComponentType );

                if ( CanAdd )
                {
                    var findComponentTypeByName = ( from o in QDataContext.ComponentTypeDb.ComponentTypes
                                                   where o.BelongTo == node.ComponentType.Id
                                                    select o ).FirstOrDefault();
                    // Evaluated before the new child is added, so it records whether this type
                    // already had any types belonging to it in the database.
                    bool IsNewComponentType = findComponentTypeByName == null;
                    // GetNewType derives the child's serial name from the siblings already stored
                    // in the database.
                    ComponentTypeNode newNode = node.AddChild( GetNewType( node.ComponentType ) );
                    if( node.ComponentType.Level == "Level1" && IsNewComponentType )
                    {
                        // Only the first child of a Level1 type triggers AddComponent, which adds
                        // the field-data children and then expands the tree to the new node.
                        AddComponent();
                        newNode.ExpandedToCurrent();
                    }

                }
                else if ( SelectedNode.Model is ComponentCatalogModel )
                {
                    ComponentTypeNode newNode;
                    // When the parent is one of these six fixed groups, the input is placed in the
                    // parent's 其它属性 group, which is created on first use.
                    if( new[] { "族与类型", "基本属性", "项目属性", "几何属性", "材料属性", "节点类型" }.Contains( ( node.Parent as ComponentTypeNode ).ComponentType.Name ) )
                    {
                        var customizationNode = ( node.Parent as ComponentTypeNode ).Children.Where( t => t.Name == "其它属性" ).FirstOrDefault();
                        if ( customizationNode == null )
                        {
                            newNode = ( node.Parent as ComponentTypeNode ).AddChild( new ComponentType{ Name = "其它属性" } );
                            newNode.AddChildByName( "输入", new ComponentType( ) );
                        }
                        else
                        {
                            customizationNode.AddChildByName( "输入", new ComponentType( ) );
                        }
                    }
                    else
                    {
                        newNode = node.AddChildByName(
                            "输入",
                            new ComponentType( ) );
                        // For Level1 types, AddComponent runs only while the database holds at
                        // most one type belonging to this type, and only if AddChildByName
                        // returned a node.
                        if ( node.ComponentType.Level == "Level1" )
                        {
                            if ( (from o in QDataContext.ComponentTypeDb.ComponentTypes
                                 where o.BelongTo == node.ComponentType.Id
                                 select o).Count() <= 1 )
                            {
                                if ( newNode != null )
                                {
                                    AddComponent();
                                    newNode.ExpandedToCurrent();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names a new type after the highest-serial type that belongs to belongToType, using the
        /// form prefix-serial. Siblings named Beam-1 and Beam-3 sort by serial 1 then 3, so the
        /// last is Beam-3 and the result is Beam-4. A sibling named Beam without a dash counts as
        /// serial 0 and yields Beam-1. With no siblings, the name keeps its default.
        /// </summary>
        private ComponentType GetNewType( ComponentType belongToType )
        {
            var component = new ComponentType();
            var existingSameNamedTypes =
                from o in QDataContext.ComponentTypeDb.ComponentTypes
                where o.BelongTo == belongToType.Id
                let serialStr = o.Name.Contains("-") ? o.Name.Split( '-' )[1] : "0"
                let serialNum = Convert.ToInt32(serialStr)
                orderby serialNum, o.Name
                select
                    new {
                        Type = o, O = o.Name, SerialNum = serialNum
                    };

            // The query is deferred, so FirstOrDefault, each ToList and Count re-run it over the
            // database collection.
            if( existingSameNamedTypes.FirstOrDefault() != null )
            component.Name = ( existingSameNamedTypes.ToList() )[existingSameNamedTypes.Count() - 1].Type.Name.Split( '-' )[0] + '-' +
                             ( ( existingSameNamedTypes.ToList() )[existingSameNamedTypes.Count() - 1].SerialNum + 1 );
            return component;
        }

        /// <summary>
        /// Removes the selected ComponentTypeNode from the tree and the catalog, then selects its
        /// parent. Deleting a 前端类型 node also drops the top-level nodes created from its Level1
        /// field data. Deleting a member of 构件族与类型 rebuilds the owning 族与类型 type from the database
        /// so the catalog reflects the deletion.
        /// </summary>
        private void DeleteComponent()
        {
            if ( this.SelectedNode != null )
            {
                ComponentTypeNode node = SelectedNode as ComponentTypeNode;
                if ( null != node )
                {
                    if( node.ComponentType != null && node.ComponentType.Name == "前端类型" )
                    {
                        var elemDatas = from fd in QDataContext.ComponentTypeDb.GetAllFieldDataViewModelsByLevel( "Level1" )
                                        where fd.ComponentType.BelongTo == node.ComponentType.Id
                                        select fd;
                        foreach ( var subNode in elemDatas )
                        {
                            // Matched by name against the current list; names with no matching
                            // node are skipped.
                            ComponentTypeNode currentNode = this.ComponentTypes.Where( t => t.Name == subNode.ComponentType.Name ).FirstOrDefault();
                            if ( currentNode == null )
                                continue;
                            // Removes from the current list instance; the whole list is replaced
                            // again a few lines below.
                            this.ComponentTypes.Remove( currentNode );
                            ComponentTypeCatalog.Instance.RemoveComponent( currentNode.ComponentType );
                        }
                    }
                    // The parent becomes the new selection, or null when it is not a
                    // ComponentTypeNode.
                    ComponentTypeNode nextSelected = node.Parent == null ? null : (node.Parent as ComponentTypeNode);
                    // A 其它属性 group is detached as a whole.
                    if ( node.ComponentType != null && node.ComponentType.Name == "其它属性" )
                    {
                        nextSelected = node.Parent as ComponentTypeNode;
                        node.RemoveFromParent();
                    }
                    else if( !node.RemoveNode() )
                    {
                        node.Parent.RemoveChild( node );
                        var customizationNode = nextSelected.Children.Where( t => t.Name == "其它属性" ).FirstOrDefault();
                        if( customizationNode != null && customizationNode.Children.Count == 0 )
                            customizationNode.RemoveFromParent();
                    }
                    // The parent is selected before the list is rebuilt from the catalog.
                    SelectedNode = nextSelected;
                    ComponentTypes = ComponentTypeCatalog.Instance.Components.OfType<ComponentTypeNode>().ToList();
                }
                if ( node != null )
                {
                    // Runs even after the node has left the tree, so the catalog no longer lists
                    // its type.
                    ComponentTypeCatalog.Instance.RemoveComponent( node.ComponentType );
                    //更新带有树结构的族与类型参数数据
                    if ( node.ComponentType.TypeOf.Name == "构件族与类型" )
                    {
                        ComponentType componentType =
                            QDataContext.ComponentTypeDb.ComponentTypes.Where(
                                t => t.Id == node.ComponentType.BelongTo ).FirstOrDefault();
                        if ( componentType != null )
                        {
                            if ( componentType.Name == "族与类型" )
                            {
                                // Rebuilds the owning type from database data and swaps the
                                // catalog entry, so the catalog holds the type's current tree.
                                var typeNode = QDataContext.ComponentTypeDb.BuildTypeFromDbData( componentType,
                                                                                                 null,
                                                                                                 null ) as ComponentTypeNode;
                                ComponentTypeCatalog.Instance.RemoveComponent( componentType );
                                ComponentTypeCatalog.Instance.AddExistComponent( typeNode.ComponentType );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands parameter entry to the selected node, then rebuilds the list because the input may
        /// have changed catalog types.
        /// </summary>
        private void Instance_ComponentParameterInput()
        {
            ComponentTypeNode node = SelectedNode as ComponentTypeNode;
            if ( null != node )
            {
                node.HandleParameterInput();
                ComponentTypes = ComponentTypeCatalog.Instance.Components.OfType<ComponentTypeNode>().ToList();
            }
        }

        /// <summary>
        /// Controls the method panel. It switches to visible on the first selection made through
        /// SelectedComponentChangedCommand and is not hidden again in the shown code.
        /// </summary>
        public Visibility MethodControlVisibity
        {
            get
            {
                return _methodControlVisibity;
            }
            set
            {
                if ( _methodControlVisibity != value )
                {
                    _methodControlVisibity = value;
                    RaisePropertyChanged( "MethodControlVisibity" );
                }
            }
        }

        public IMethodsProcesser MethodViewModel
        {
            get
            {
                return _methodViewModel;
            }
        }

        /// <summary>
        /// Public entry for callers outside the dialog to rebuild the tree from all catalog
        /// components.
        /// </summary>
        public void Refresh()
        {
            ComponentTypes = ComponentTypeCatalog.Instance.Components.OfType<ComponentTypeNode>().ToList();
        }
        #endregion

        #region Binding Setter

        /// <summary>
        /// Builds the command the view invokes with the newly selected ComponentTypeNode.
        /// </summary>
        private void CreateSelectedComponentChangedChangedCommand( )
        {
            Func<ComponentTypeNode,
                 bool> predicate =
                delegate( ComponentTypeNode componentTypeNode )
                {
                    // The can-execute predicate returns false for every argument; all work happens
                    // in the action.
                    return false;
                };
            Action<ComponentTypeNode> action =
                delegate( ComponentTypeNode t )
                {
                    // The unsubscribe must precede the reassignment below, because it needs the
                    // previous current type. Otherwise MethodViewModel would keep receiving events
                    // from the old type.
                    MethodViewModel.UnSubscribeEventFrom( Workspace.CurrentComponentType );

                    Workspace.CurrentComponentType = t.ComponentType;
                    MethodControlVisibity = Visibility.Visible;

                    // Subscribes to the type that was just made current, so MethodViewModel
                    // follows exactly one type at a time.
                    MethodViewModel.SubscribeEventFrom( Workspace.CurrentComponentType );
                };
            SelectedComponentChangedCommand = new RelayCommand<ComponentTypeNode>( action, predicate );
        }
        #endregion
    }
}
