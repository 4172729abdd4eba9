/*
 * Loads the properties and material/labor cost rows of a type, assembly type or instance define
 * into a sortable, filterable WPF view, and turns category edits on those rows into renamed
 * defines. InitializeDatasource stores the define and its ids, then picks a loader by the define's
 * Layer. Each loader refills the one dataSource collection with PropertyViewModel wrappers and
 * rebinds MemberData to its default view. Every wrapper's PropertyChanged goes to
 * propertyModel_PropertyChanged, which may rebuild the define through RevitModelManager.Change and
 * reload the view. UiApp has to hold an application and the MEF imports must be filled before any
 * loading, since the managers and Document are reached through them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RAC.Modeling.Core.ComponentShows.Main;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.SystemParameters.Properties;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
   [Export,
   PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class PropertyDisplayWindowViewModel : NotificationObject
   {
      #region 字段

      /// <summary>
      /// Revit UIApplication
      /// </summary>
      private UIApplication uiApp;

      /// <summary>
      /// 当前应该显示数据的实体
      /// </summary>
      private ModelDefine componentDefine;

      /// <summary>
      /// 根据<see cref="compoDefineId"/>,<see cref="compoInstanceId"/>显示构件实例的数据. 
      /// 根据<see cref="isDefineValueChanged"/>,判断是否清空<see cref="dataSource"/>中的数据,并重新设置数据源.
      /// </summary>
      private Guid compoDefineId;

      /// <summary>
      /// 根据<see cref="compoDefineId"/>,<see cref="compoInstanceId"/>显示构件实例的数据. 
      /// 根据<see cref="isDefineValueChanged"/>,判断是否清空<see cref="dataSource"/>中的数据,并重新设置数据源.
      /// </summary>
      private int compoInstanceId;

      /// <summary>
      /// 根据<see cref="compoDefineId"/>,<see cref="compoInstanceId"/>显示构件实例的数据. 
      /// 根据<see cref="isDefineValueChanged"/>,判断是否清空<see cref="dataSource"/>中的数据,并重新设置数据源.
      /// </summary>
      private bool isDefineValueChanged;

      /// <summary>
      /// 选择的构件实例
      /// </summary>
      private IList<ModelInstance> selectedInstances;


      /// <summary>
      /// 当前专业
      /// </summary>
      private ProfessionProperty curProfession;

      /// <summary> Revit模型管理器 </summary>
      private IRevitModelManager revitModelManager;

      /// <summary> 构件组管理器 </summary>
      private IComponentGroupManager groupManager;

      /// <summary> 显示引擎工厂 </summary>
      private IComponentShowFactory componentShowFactory;

      /// <summary> 长度单位相关操作工具 </summary>
      private IFeetUtils feetUtils;

      /// <summary> 属性数据 </summary>
      private readonly ObservableCollection<PropertyViewModel> dataSource;

      /// <summary> 属性数据集合</summary>
      private ICollectionView memberData;

      /// <summary>当前选中的属性</summary>
      private PropertyViewModel _selectedItem;
      #endregion

      #region 构造

      /// <summary>
      /// The command is created first and dataSource second. dataSource is readonly and built once,
      /// so every later load clears and refills this same collection instead of replacing it, and
      /// the default view stays tied to it.
      /// </summary>
      public PropertyDisplayWindowViewModel()
      {
         serChCodeCommand();

         this.dataSource = new ObservableCollection<PropertyViewModel>();
      }

      #endregion

      #region 属性
      /// <summary>
      /// Revit UIApplication
      /// </summary>
      public UIApplication UiApp
      {
         // The getter is private, so outside code can only set the application. The
         // PropertyManager, ModelComponentManager and Document properties below are all read
         // through it.
         private get
         {
            return this.uiApp;
         }
         set
         {
            this.uiApp = value;
         }
      }

      /// <summary>
      /// 当前选择的构件定义
      /// </summary>
      public ModelDefine SelectedComponentDefine
      {
         get
         {
            return this.componentDefine;
         }
      }

      /// <summary>
      /// 用于刷新树状结构
      /// </summary>
      public int ChangeTree { get; set; }

      /// <summary> Revit模型管理器 </summary>
      [Import]
      protected IRevitModelManager RevitModelManager
      {
         // MEF fills this import when the part is composed, which happens after the constructor,
         // so the constructor cannot use it. Each new part gets its own instance because of
         // CreationPolicy.NonShared.
         get { return this.revitModelManager; }
         set { this.revitModelManager = value; }
      }

      /// <summary> 构件组管理器 </summary>
      [Import]
      protected IComponentGroupManager GroupManager
      {
         get { return this.groupManager; }
         set { this.groupManager = value; }
      }

      /// <summary> 显示引擎工厂 </summary>
      [Import]
      protected IComponentShowFactory ComponentShowFactory
      {
         get { return this.componentShowFactory; }
         set { this.componentShowFactory = value; }
      }

      /// <summary> 长度单位相关操作工具 </summary>
      [Import]
      protected IFeetUtils FeetUtils
      {
         get { return this.feetUtils; }
         set { this.feetUtils = value; }
      }

      /// <summary> 构件属性管理器 </summary>
      protected IPropertyManager PropertyManager
      {
         // Looked up from UiApp on every access instead of being cached, so it always follows
         // whatever application UiApp holds at that moment.
         get { return this.UiApp.PropertyManager(); }
      }

      /// <summary> 模型构件管理器 </summary>
      protected IModelComponentManager ModelComponentManager
      {
         get { return this.UiApp.ModelComponentManager(); }
      }

      /// <summary>RevitAPI的Document对象</summary>
      protected IDocument Document
      {
         // Wraps the active document of UiApp. updatePropertyValue opens its transaction on this
         // wrapper.
         get { return this.UiApp.GetDocument().ToWrapper(); }
      }

      /// <summary> 属性数据集合</summary>
      public ICollectionView MemberData
      {
         // Stays null until one of the Show methods has run. NameOrCodeSearchProperty and
         // setCategory read it, so a search that runs before the first load has no view to work
         // on.
         get { return this.memberData; }
         set {this.memberData = value;}
      }

      /// <summary>当前选中的属性</summary>
      public PropertyViewModel SelectedItem
      {
         get { return this._selectedItem; }
         set { this._selectedItem = value; }
      }

      /// <summary>
      /// Holds the message from the last failed or blocked category change.
      /// updateComponentDefinePropertyValue sets it either from a resource text or from an
      /// exception message.
      /// </summary>
      public string HinstMsg { get; private set; }
      #endregion


      #region PreviewEnterKeyDown

      /// <summary>
      /// 预览根据关键字搜索构建的代码.PreviewEnterKeyCommand
      /// </summary>
      public DelegateCommand PreviewEnterKeyDown { get; private set; }

      void serChCodeCommand()
      {
         // Built with no can-execute check, so the command is always enabled and runs the search
         // every time it fires.
         this.PreviewEnterKeyDown = new DelegateCommand(this.PreviewEnterKeyDownCommand);
      }

      // 预览根据关键字搜索构建的代码.PreviewEnterKeyCommand
      void PreviewEnterKeyDownCommand()
      {
         // Runs the full search. That search first resets the sort and filter, then applies the
         // current SearchText.
         NameOrCodeSearchProperty();
      }
      #endregion
      #region FilterSearchCommand


      public void Reset()
      {
         // Empties the rows only. The stored define, its ids and the view's sort and filter all
         // stay as they are.
         this.dataSource.Clear();
      }


      #region ShowProperty.利用定义id&layer找到要显示的数据&定义

      public void InitializeDatasource(ModelDefine componentDefine, Guid compoInstanceId)
      {
         // These fields are shared state. componentCanSave, GetDefineName, GetDefineHierarchy and
         // updateComponentDefine later read them to rebuild the same define after an edit.
         this.compoDefineId = componentDefine.Id;
         // Guid.Empty means there is no instance and becomes 0. Any other Guid is resolved to its
         // component instance, and that instance's integer Id is stored.
         this.compoInstanceId = compoInstanceId == Guid.Empty ? 0 : compoInstanceId.GetComponentInstance().Id;
         this.componentDefine = componentDefine;

         // Layers other than these three leave the displayed rows unchanged. If the `as` cast in a
         // case gives null, the chosen loader returns early and also changes nothing.
         switch (componentDefine.Layer)
         {
            case ModelDefine.LayerId.Type: ShowComponentTypeValues(componentDefine as ComponentTypeDefine); break;
            case ModelDefine.LayerId.AssemblyType: ShowComponentTypeValues(componentDefine as AssemblyTypeDefine); break;
            case ModelDefine.LayerId.Instance: ShowComponentInstanceValues(componentDefine as ComponentInstanceDefine, compoInstanceId); break;
         }
      }

      void ShowCost(ModelDefine compoDefine, Guid compoInstanceId, IList<PropertyViewModel> datasource)
      {
         // Picks the cost source by layer in the same way InitializeDatasource picks the property
         // source. Only the instance case uses compoInstanceId.
         switch (compoDefine.Layer)
         {
            case ModelDefine.LayerId.Type: ShowCostByClass(compoDefine as ComponentTypeDefine, datasource); break;
            case ModelDefine.LayerId.AssemblyType: ShowCostByClass(compoDefine as AssemblyTypeDefine, datasource); break;
            case ModelDefine.LayerId.Instance: ShowCostByDefine(compoDefine as ComponentInstanceDefine, compoInstanceId, datasource); break;
         }
      }

      void ShowCostByClass(BriraLin.RAC.Core.DB.Component.Defines.ComponentTypeDefine ctypeDefine, IList<PropertyViewModel> datasource)
      {
         // Cost rows are built by setPropertyModels exactly like property rows. They are appended
         // to the same target list.
         var source = PropertyManager.MaterialLabors(ctypeDefine);
         setPropertyModels(source, datasource);
      }

      void ShowCostByClass(BriraLin.RAC.Core.DB.Component.Defines.AssemblyTypeDefine atypeDefine, IList<PropertyViewModel> datasource)
      {
         var source = PropertyManager.MaterialLabors(atypeDefine);
         setPropertyModels(source, datasource);
      }

      void ShowCostByDefine(ComponentInstanceDefine compInstancDefine, Guid compoInstanceId, IList<PropertyViewModel> datasource)
      {
         // A null here comes from a failed `as` cast in ShowCost. In that case no cost rows are
         // added.
         if (compInstancDefine == null) return;

         // The instance Guid is turned into an id, and its Type is used as the class passed with
         // the define. Both properties and costs are therefore read for that particular instance
         // type.
         var pclass = compoInstanceId.ToId().Type;
         var costList = PropertyManager.MaterialLabors(pclass, compInstancDefine);
         setPropertyModels(costList, datasource);

      }

      void ShowComponentTypeValues(ComponentTypeDefine ctypeDefine)
      {
         // A null here comes from the `as` cast in InitializeDatasource when the define's Layer
         // and its runtime type do not match. The current rows are then kept.
         if (ctypeDefine == null) return;
         // Clearing before the refill stops rows of a previous define from staying in the list.
         this.dataSource.Clear();
         var source = PropertyManager.Properties(ctypeDefine);
         setPropertyModels(source, this.dataSource);
         // Cost rows are loaded after the properties, so they sit after the property rows in
         // dataSource. Guid.Empty is enough here because the Type and AssemblyType cases never
         // read the instance id.
         ShowCost(ctypeDefine, Guid.Empty, this.dataSource);
         // GetDefaultView returns the same view object for dataSource on every call. Sorting and
         // filtering from an earlier search therefore carry over; only the sort list is cleared on
         // the next line.
         MemberData = CollectionViewSource.GetDefaultView(dataSource);
         MemberData.SortDescriptions.Clear();
         // Sets IsCategory to false on each row the view currently shows, which switches the rows
         // back to their plain state after a load.
         setCategory(false);
         // Selects the first row, or sets null when the define has no properties and no cost rows.
         SelectedItem = dataSource.FirstOrDefault();
      }


      /// <summary>
      /// Same steps as the type overload, for an assembly type define. Its cost rows come from the
      /// AssemblyTypeDefine overload of MaterialLabors.
      /// </summary>
      void ShowComponentTypeValues(AssemblyTypeDefine atypeDefine)
      {
         if (atypeDefine == null) return;
         this.dataSource.Clear();
         var source = PropertyManager.Properties(atypeDefine);
         setPropertyModels(source, this.dataSource);
         ShowCost(atypeDefine, Guid.Empty, this.dataSource);
         MemberData = CollectionViewSource.GetDefaultView(dataSource);
         MemberData.SortDescriptions.Clear();
         setCategory(false);
         SelectedItem = dataSource.FirstOrDefault();
      }

      /// <summary>
      /// Unlike the two type loaders, this path adds no cost rows, so the view shows only the
      /// instance properties.
      /// </summary>
      void ShowComponentInstanceValues(ComponentInstanceDefine compInstancDefine, Guid compoInstanceId)
      {
         if (compInstancDefine == null) return;
         this.dataSource.Clear();
         // The instance Guid gives the type id that is used to pick the instance's property set.
         var pclass = compoInstanceId.ToId().Type;
         var source = PropertyManager.Properties(pclass, compInstancDefine);
         setPropertyModels(source, this.dataSource);
         MemberData = CollectionViewSource.GetDefaultView(dataSource);
         MemberData.SortDescriptions.Clear();
         setCategory(false);
         SelectedItem = dataSource.FirstOrDefault();
      }

      void setPropertyModels(IList<PropertyItem> source, IList<PropertyViewModel> targetSource, Guid compoInstanceId = default(Guid))
      {
         // A null list from a manager adds nothing and throws nothing, and targetSource is left as
         // it was.
         if (source == null) return;
         foreach (var item in source)
         {
            var viewModel = new PropertyViewModel(item, this.FeetUtils);
            // Write-back to the model is wired only when a non-empty instance id is passed. With
            // the default Guid.Empty, the row's changes reach only propertyModel_PropertyChanged.
            if (compoInstanceId != Guid.Empty) viewModel.PropertyChanged += (s, e) => this.updatePropertyValue(compoInstanceId, item);
            // Every row, including each cost row, reports its changes here. That is how an edit to
            // a row's category can rebuild the define.
            viewModel.PropertyChanged += this.propertyModel_PropertyChanged;


            targetSource.Add(viewModel);
         }
      }

      void updatePropertyValue(Guid compoInstanceId, PropertyItem property)
      {
         try
         {
            // The model update runs inside a named transaction and is committed only after Update
            // returns. Any exception is caught without a message, so HinstMsg is not set on this
            // path.
            using (var transactionScope = new TransactionScope(this.Document, Resources.Transaction_Count_SetProeprtyValue))
            {
               this.RevitModelManager.Update(property, compoInstanceId);
               transactionScope.Commit();
            }
         }
         catch (Exception exp)
         {
         }
      }

      #endregion
      #region 基本点击事件

      void setCategory(bool isCategory)
      {
         // Works on a snapshot of the rows the view currently shows, meaning those passing the
         // active filter. Rows that are filtered out keep their IsCategory value.
         var pvms = MemberData.Cast<PropertyViewModel>().ToList();
         var categoryPvms = pvms.Where(e => e.IsCategory).ToList();
         foreach (var pvm in pvms)
         {
            pvm.IsCategory = isCategory;
         }
         // After the loop every visible row already holds the value passed in. With true, the rows
         // that were flagged before are set to true a second time.
         if (isCategory)
         {
            foreach (var pvm in categoryPvms)
            {
               pvm.IsCategory = true;
            }
         }

      }
      #endregion


      #region 根据选择的构建来创建或修改构件类别表中的参数

      void updateComponentDefinePropertyValue(string categoryName)
      {
         try
         {
            // A non-null result from SelectedInstance blocks the change, even when that list is
            // empty. The message then names the define by its family-assembly-type path.
            if (!componentCanSave())
            {
               var mgs = string.Format(Resources.GetInstanceDefineWithoutSaving, GetDefineHierarchy()); ;
               // Sets a static member on another view model, so the effect reaches beyond this
               // instance.
               ComponentCreaterViewModel.ComponentSource = ComponentSource.PropertyChange;
               HinstMsg = mgs;
               return;
            }
            // Order matters here. The define is rebuilt first, then the flag is set, then the rows
            // are reloaded from the stored componentDefine with no instance id, so all rows are
            // new wrappers.
            updateComponentDefine(categoryName);
            isDefineValueChanged = true;
            InitializeDatasource(componentDefine, Guid.Empty);
         }
         catch (Exception exp)
         {
            // Any failure in the check, the rebuild or the reload ends up as text in HinstMsg
            // instead of being rethrown.
            HinstMsg = exp.Message;
         }
      }

      /// <summary>
      /// 定义是否能保存属性
      /// </summary>
      /// <returns></returns>
      bool componentCanSave()
      {
         var id = compoDefineId;
         // The lookup result is kept in selectedInstances as shared state. The define id is the
         // only key passed.
         selectedInstances = PropertyManager.SelectedInstance(new[] { id });

         // The change may go ahead only when no instance list comes back at all.
         var canSave = selectedInstances == null;

         return canSave;
      }


      /// <summary>
      /// 为该定义起一个名称,为添加进 类别参数表里面用的
      /// </summary>
      /// <returns></returns>
      string GetDefineName()
      {
         // Returns an empty string for layers other than Type and AssemblyType, and for classes
         // outside the groups below. The rebuilt define is then given an empty Name.
         var name = string.Empty;
         switch (componentDefine.Layer)
         {
            case ModelDefine.LayerId.Type:
               {
                  // Pipe, pipe accessory and pipe fitting types get the prefix "PE ". For example,
                  // a Pipe type named "X" becomes "PE " followed by the resource format applied to
                  // "X".
                  if (componentDefine.Class == ComponentClass.Pipe ||
                      componentDefine.Class == ComponentClass.PipeAccessory ||
                      componentDefine.Class == ComponentClass.PipeFitting)
                  {
                     // The walk assumes the type has an assembly parent whose parent is a family.
                     // If either cast gives null, reading ParentDefine throws.
                     var v1 = (componentDefine as ComponentTypeDefine).ParentDefine;
                     var v2 = (v1 as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;


                     // Both branches build the same text, so the result depends only on the class
                     // group and the define's Name, not on v3.
                     if (v3 != null)
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);

                     return name;
                  }
                  // The four duct classes share the prefix "FB ".
                  if (componentDefine.Class == ComponentClass.DuctSegment ||
                      componentDefine.Class == ComponentClass.DuctFitting ||
                      componentDefine.Class == ComponentClass.DuctTerminal ||
                      componentDefine.Class == ComponentClass.FlexDuct)
                  {
                     var v1 = (componentDefine as ComponentTypeDefine).ParentDefine;
                     var v2 = (v1 as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;


                     if (v3 != null)
                        name = "FB " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "FB " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);

                     return name;
                  }
                  // FlexPipe gets the same "PE " prefix as the pipe classes, but it is tested on
                  // its own.
                  if (componentDefine.Class == ComponentClass.FlexPipe)
                  {
                     var v1 = (componentDefine as ComponentTypeDefine).ParentDefine;
                     var v2 = (v1 as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;


                     if (v3 != null)
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);

                     return name;
                  }
                  // CableTray gets the prefix "ea ".
                  if (componentDefine.Class == ComponentClass.CableTray)
                  {
                     var v1 = (componentDefine as ComponentTypeDefine).ParentDefine;
                     var v2 = (v1 as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;


                     if (v3 != null)
                        name = "ea " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "ea " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);

                     return name;
                  }
                  // Conduit gets the prefix "gg ".
                  if (componentDefine.Class == ComponentClass.Conduit)
                  {
                     var v1 = (componentDefine as ComponentTypeDefine).ParentDefine;
                     var v2 = (v1 as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;


                     if (v3 != null)
                        name = "gg " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "gg " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);

                     return name;
                  }

                  // A Type define of any other class falls through and returns the empty name.
                  break;
               }
            case ModelDefine.LayerId.AssemblyType:
               {
                  // Same class groups and prefixes as the Type case, but the walk starts one level
                  // higher.
                  if (componentDefine.Class == ComponentClass.Pipe ||
                      componentDefine.Class == ComponentClass.PipeAccessory ||
                      componentDefine.Class == ComponentClass.PipeFitting)
                  {
                     // Here the define itself must be an AssemblyTypeDefine whose parent is a
                     // FamilyDefine, otherwise reading ParentDefine throws.
                     var v2 = (componentDefine as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;
                     if (v3 != null)
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     return name;
                  }
                  if (componentDefine.Class == ComponentClass.DuctSegment ||
                      componentDefine.Class == ComponentClass.DuctFitting ||
                      componentDefine.Class == ComponentClass.DuctTerminal ||
                      componentDefine.Class == ComponentClass.FlexDuct)
                  {
                     var v2 = (componentDefine as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;
                     if (v3 != null)
                        name = "FB " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "FB " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     return name;
                  }
                  if (componentDefine.Class == ComponentClass.FlexPipe)
                  {
                     var v2 = (componentDefine as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;
                     if (v3 != null)
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "PE " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     return name;
                  }
                  if (componentDefine.Class == ComponentClass.CableTray)
                  {
                     var v2 = (componentDefine as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;
                     if (v3 != null)
                        name = "ea " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "ea " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     return name;
                  }
                  if (componentDefine.Class == ComponentClass.Conduit)
                  {
                     var v2 = (componentDefine as AssemblyTypeDefine).ParentDefine;
                     var v3 = (v2 as FamilyDefine).ParentDefine;
                     if (v3 != null)
                        name = "gg " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     else
                        name = "gg " + string.Format(Resources.PropertyDisplayWindowViewModel_GetDefineName_, componentDefine.Name);
                     return name;
                  }

                  break;
               }
         }

         // Reached only when no class group matched, so name is still string.Empty.
         return name;
      }
      /// <summary>
      /// 更新定义
      /// </summary>
      /// <param name="compSelectedCategoryName"></param>
      void updateComponentDefine(string compSelectedCategoryName)
      {
         // Starts as a default ComponentClass. If the define's class id is not listed below, this
         // default is what the rebuilt define gets.
         var category = new BriraLin.RAC.Core.DB.Component.ComponentClass();
         switch (componentDefine.Class.Id)
         {
            // Each case keeps the define's own class id and takes the new name from the user. For
            // example, a Wall define edited to category name "A" becomes { Name = "A", Id =
            // ComponentClass.Wall.Id }.
            case ComponentClassIDs.Bar: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Bar.Id }; break;
            case ComponentClassIDs.Beam: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Beam.Id }; break;
            case ComponentClassIDs.Ceiling: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Ceiling.Id }; break;
            case ComponentClassIDs.Column: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Column.Id }; break;
            case ComponentClassIDs.CurtainSystem: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.CurtainSystem.Id }; break;
            case ComponentClassIDs.DetailLine: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.DetailLine.Id }; break;
            case ComponentClassIDs.FabricSheet: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.FabricSheet.Id }; break;
            case ComponentClassIDs.FamilyInstance: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.FamilyInstance.Id }; break;
            case ComponentClassIDs.Floor: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Floor.Id }; break;
            case ComponentClassIDs.FloorSlab: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.FloorSlab.Id }; break;
            case ComponentClassIDs.ModelCurve: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.ModelCurve.Id }; break;
            case ComponentClassIDs.Obstruction: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Obstruction.Id }; break;
            case ComponentClassIDs.Opening: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Opening.Id }; break;
            case ComponentClassIDs.Road: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Road.Id }; break;
            case ComponentClassIDs.Roof: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Roof.Id }; break;
            case ComponentClassIDs.Stairs: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Stairs.Id }; break;
            case ComponentClassIDs.Star: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Star.Id }; break;
            case ComponentClassIDs.Wall: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Wall.Id }; break;
            case ComponentClassIDs.Planting: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Planting.Id }; break;
            case ComponentClassIDs.Pipe: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Pipe.Id }; break;
            case ComponentClassIDs.PipeAccessory: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.PipeAccessory.Id }; break;
            case ComponentClassIDs.PipeFitting: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.PipeFitting.Id }; break;
            case ComponentClassIDs.PipeSegment: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.PipeSegment.Id }; break;
            case ComponentClassIDs.ProfileWallGlazing: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.ProfileWallGlazing.Id }; break;
            case ComponentClassIDs.RailingSystem: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.RailingSystem.Id }; break;
            case ComponentClassIDs.RebarSystem: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.RebarSystem.Id }; break;
            case ComponentClassIDs.TopographySurface: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.TopographySurface.Id }; break;
            case ComponentClassIDs.UnWall: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.UnWall.Id }; break;
            case ComponentClassIDs.Window: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Window.Id }; break;
            case ComponentClassIDs.DuctSegment: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.DuctSegment.Id }; break;
            case ComponentClassIDs.DuctFitting: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.DuctFitting.Id }; break;
            case ComponentClassIDs.DuctTerminal: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.DuctTerminal.Id }; break;
            case ComponentClassIDs.FlexDuct: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.FlexDuct.Id }; break;
            case ComponentClassIDs.CableTray: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.CableTray.Id }; break;
            case ComponentClassIDs.Conduit: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.Conduit.Id }; break;
            case ComponentClassIDs.CustomModel: category = new BriraLin.RAC.Core.DB.Component.ComponentClass { Name = compSelectedCategoryName, Id = ComponentClass.CustomModel.Id }; break;
         }

         // Only two shapes are rebuilt. A ComponentTypeDefine is handled here, and anything else
         // is treated as an AssemblyTypeDefine.
         if (componentDefine is ComponentTypeDefine)
         {
            var defineClass = category;
            // The parent is passed as a stub that carries only ClassName, Id and Name, not the
            // full parent define.
            var assembelyDefins = new AssemblyTypeDefine { ClassName = componentDefine.ClassName, Id = (componentDefine as ComponentTypeDefine).ParentDefine.Id, Name = (componentDefine as ComponentTypeDefine).ParentDefine.Name };
            // The rebuilt type keeps compoDefineId and its Description, and gets the new class and
            // the name from GetDefineName.
            var ctypeDefine = new ComponentTypeDefine
            {
               Class = defineClass,
               ClassName = componentDefine.ClassName,
               Description = (componentDefine as ComponentTypeDefine).Description,
               Id = compoDefineId,
               Layer = ModelDefine.LayerId.Type,
               Name = GetDefineName(),
               ParentDefine = assembelyDefins
            };
            // The define returned by Change is not used. The view is refreshed afterwards by
            // reloading componentDefine.
            var changedTypeDefine = RevitModelManager.Change<ComponentTypeDefine>(ctypeDefine);
         }
         else
         {
            // If componentDefine is neither of the two define types, this cast gives null and the
            // next lines throw; updateComponentDefinePropertyValue catches that.
            var atypeDefine = componentDefine as AssemblyTypeDefine;
            var defineClass = category;
            // The family parent is copied into a new stub holding ClassName, Id and Name. A parent
            // that is not a FamilyDefine makes p null, and reading p.ClassName throws.
            var p = atypeDefine.ParentDefine as BriraLin.RAC.Core.DB.Component.Defines.FamilyDefine;
            var ad = new BriraLin.RAC.Core.DB.Component.Defines.AssemblyTypeDefine
            {
               Class = defineClass,
               ClassName = componentDefine.ClassName,
               Id = atypeDefine.Id,
               Layer = ModelDefine.LayerId.AssemblyType,
               Name = GetDefineName(),
               ParentDefine = new BriraLin.RAC.Core.DB.Component.Defines.FamilyDefine { ClassName = p.ClassName, Id = p.Id, Name = p.Name }
            };
            // Applies the rebuilt assembly type through the model manager. Its return value is not
            // used.
            var changedAssemblyDefine = RevitModelManager.Change<AssemblyTypeDefine>(ad);
         }
      }
      #endregion

      /// <summary>
      /// 只能修改最后一级定义的表头名称。
      /// </summary>
      /// <returns></returns>
      string GetDefineHierarchy()
      {
         // Example: for type "T" of class "C", under assembly "A" and family "F", the result is
         // F-A-T"C". Any other define gives just T"C".
         var newtag = componentDefine.Name + "\"" + componentDefine.Class.Name + "\"";
         if (componentDefine is ComponentTypeDefine)
         {
            // A null parent, or a parent that is not an AssemblyTypeDefine, makes the next line
            // throw. A missing family only leaves the first segment empty.
            var tdef = (componentDefine as ComponentTypeDefine).ParentDefine;
            var fdef = (tdef as AssemblyTypeDefine).ParentDefine;
            var ff = (fdef != null) ? fdef.Name : string.Empty;

            // tips: 只能修改最后一级定义的表头名称。
            newtag = ff + "-" + tdef.Name + "-" + newtag;
         }
         return newtag;
      }

      #endregion

      /// <summary>
      /// Runs for every property change on every row wired in setPropertyModels. The sender must be
      /// a PropertyViewModel, because its CategoryName is read without a null check.
      /// </summary>
      public void propertyModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         PropertyViewModel changedPVM = sender as PropertyViewModel;

         // Line breaks are removed before the name is compared. SingleOrDefault throws when two
         // classes share the name, and returns null when none matches.
         BriraLin.RAC.Core.DB.Component.ComponentClass selectComp = ComponentClassMap.ClassList.SingleOrDefault(member => member.Name == changedPVM.CategoryName.Replace("\r\n", ""));
         if (selectComp == null) return;
         // Only the listed class ids lead to a define change. Any other id, and a name with no
         // matching class, does nothing.
         switch (selectComp.Id)
         {
            case ComponentClassIDs.Bar:
            case ComponentClassIDs.Beam:
            case ComponentClassIDs.Ceiling:
            case ComponentClassIDs.Column:
            case ComponentClassIDs.CurtainSystem:
            case ComponentClassIDs.DetailLine:
            case ComponentClassIDs.FabricSheet:
            case ComponentClassIDs.FamilyInstance:
            case ComponentClassIDs.Floor:
            case ComponentClassIDs.FloorSlab:
            case ComponentClassIDs.ModelCurve:
            case ComponentClassIDs.Obstruction:
            case ComponentClassIDs.Opening:
            case ComponentClassIDs.Road:
            case ComponentClassIDs.Roof:
            case ComponentClassIDs.Stairs:
            case ComponentClassIDs.Star:
            case ComponentClassIDs.Wall:
            case ComponentClassIDs.Planting:
            case ComponentClassIDs.Pipe:
            case ComponentClassIDs.PipeAccessory:
            case ComponentClassIDs.PipeFitting:
            case ComponentClassIDs.PipeSegment:
            case ComponentClassIDs.ProfileWallGlazing:
            case ComponentClassIDs.RailingSystem:
            case ComponentClassIDs.RebarSystem:
            case ComponentClassIDs.TopographySurface:
            case ComponentClassIDs.UnWall:
            case ComponentClassIDs.Window:
            case ComponentClassIDs.DuctSegment:
            case ComponentClassIDs.DuctFitting:
            case ComponentClassIDs.DuctTerminal:
            case ComponentClassIDs.FlexDuct:
            case ComponentClassIDs.CableTray:
            case ComponentClassIDs.Conduit:
            case ComponentClassIDs.CustomModel:
               // Passes the raw CategoryName, line breaks included, as the new class name for the
               // define.
               updateComponentDefinePropertyValue(changedPVM.CategoryName);
               break;
            default:
               break;
         }
      }

      DelegateCommand _nameOrCodeSearchPropertyDelegateCommand;
      void NameOrCodeSearchProperty()
      {
         // Restores the default sort and code filter before the new search text is applied. It
         // also runs when the text turns out to be empty.
         RemoveCategory();

         var value = SearchText;
         // Empty or whitespace text ends the search here, leaving the view as RemoveCategory set
         // it. MemberData must already exist for the steps after this line.
         if (value == null || string.IsNullOrWhiteSpace(value.ToString())) return;

         var selectedCodes = SelecteComponentClassManager.GetAllCode(value.ToString());
         MemberData.Filter = (item) => selectedCodes.Contains((item as PropertyViewModel).CategoryName);

         // Keeps only the codes that at least one loaded row actually uses as its CategoryName.
         var allCodes = SelecteComponentClassManager.GetAllCode(string.Empty)
                             .Where(x => dataSource.Any(e => e.CategoryName == x))
                             .ToList();
         // The sort is rebuilt so that rows with the same CategoryName sit next to each other, in
         // descending category order.
         MemberData.SortDescriptions.Clear();
         MemberData.SortDescriptions.Add(new SortDescription
             ("CategoryName", ListSortDirection.Descending));
         // The filter that remains in effect keeps the rows whose CategoryName is one of allCodes.
         MemberData.Filter = (item) => allCodes.Contains((item as PropertyViewModel).CategoryName);

         // Takes a snapshot of the rows the view shows after the filter and sort above.
         var allPropertyViewModels = MemberData.Cast<PropertyViewModel>().ToList();
         // Example: with codes {A, B} and rows A, A, B, B, B, every code has two or more rows, so
         // all shown rows are flagged. One B row would leave the flags unchanged. An empty code
         // list also passes All and flags every row.
         if (allCodes.All(e => allPropertyViewModels.Count(pvm => pvm.CategoryName == e) >= 2))
            setCategory(true);

      }



      /// <summary>
      /// 移除各个类别的前缀
      /// </summary>
      void RemoveCategory()
      {
         // Before the first load there is no view, so nothing is reset.
         if (MemberData == null) return;
         MemberData.SortDescriptions.Clear();
         var allCodes = SelecteComponentClassManager.GetAllCode(string.Empty).Where(x =>
       {
          return dataSource.Any(e => e.CategoryName == x);
       }).ToList();
         // CategoryName descending is added first, so it is the primary sort key.
         MemberData.SortDescriptions.Add(new SortDescription("CategoryName", ListSortDirection.Descending));

         // Only rows whose CategoryName is among the codes in use are shown. Rows of other
         // categories are hidden, and IsCategory is not changed here.
         MemberData.Filter = (item) => allCodes.Contains((item as PropertyViewModel).CategoryName);

         // Added after the category key, so it only orders rows by Name within one CategoryName.
         MemberData.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

      }


   }
}
