/*
 * View model for a dialog that creates Revit area plan views, one for each level the user checks.
 * LoadedCommand resets the flags and builds the level list from the project layers; FilteredLevels
 * first shows only levels above 0.3. SelectAllCommand and ClearAllCommand only flip
 * ShallShowAllLevels, and the class's own PropertyChanged handler swaps the list. Initilize sets
 * the title and scheme, and ConfirmCommand uses them. In one transaction, confirm finds or creates
 * the area scheme, makes a view for each checked level and adds it to GeneratedAreaViews. It then
 * commits, closes the window and sets HasCreatedPlanView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RvtWrapper.Core.Creation;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.ComponentModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels
{
    /// <summary>
    /// NonShared gives each MEF import a new instance, so the flags and generated view list of one
    /// dialog don't carry into the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CreateAreaPlanViewModel:NotificationObject
    {
        /// <summary>
        /// The view name is this prefix plus the level elevation in metres, built in
        /// createWholeAreaPlan.
        /// </summary>
        public const string JianzhuMianjiAreaViewNamePrefix = "BIMC建筑面积";

        public const string JianzhuMianjiAreaSchemaName = "BIMC建筑面积";

        public const string JiaoShouJiaViewNamePrefix = "BIMC脚手架";
        public const string JiaoShouJiaSchemaName = "BIMC脚手架";

        /// <summary>
        /// Number of feet in one millimetre; dividing a Revit length in feet by it gives
        /// millimetres.
        /// </summary>
        public const double mm = 0.003280839895;

        #region 声明变量
        IRevitModelManager revitModelManager;
        ICreationApplication creationApplication;
        DelegateCommand loadedCommand;
        DelegateCommand<Window> confirmCommand;
        DelegateCommand selectAllCommand;
        DelegateCommand clearAllCommand;
        IEnumerable<LevelInformation> levels;
        IEnumerable<LevelInformation> filteredLevels;
        bool shallShowAllLevels;
        bool hasCreatedPlanView;
        /// <summary>
        /// Created once and never cleared here, so a second confirm on the same instance appends to
        /// the views of the first.
        /// </summary>
        readonly IList<IViewPlan> generatedAreaViews;
        UserDefinedAreaScheme scheme;
        string titleContent;

        #endregion

        #region 构造器
        /// <summary>
        /// Services are resolved here so the instance works without MEF composition; the [Import]
        /// properties may replace them later. Subscribing to its own PropertyChanged lets flag
        /// changes refilter the level list.
        /// </summary>
        public CreateAreaPlanViewModel()
        {
            revitModelManager = MefLoader.Resolve<IRevitModelManager>();
            creationApplication = MefLoader.Resolve<ICreationApplication>();
            loadedCommand = new DelegateCommand(loadData);
            selectAllCommand = new DelegateCommand(selectAllLevels);
            clearAllCommand = new DelegateCommand(clearLevelSelection);
            confirmCommand = new DelegateCommand<Window>(confirmResult);
            generatedAreaViews = new List<IViewPlan>();
            PropertyChanged += viewModel_PropertyChanged;
        }
        /// <summary>
        /// The field is set directly and the change raised by hand. With the flag false, the
        /// handler restores the 0.3 filter, or does nothing while levels is still null on first
        /// load. HasCreatedPlanView's setter raises nothing, hence the explicit raise.
        /// </summary>
        void initilizeProperties()
        {
            shallShowAllLevels = false;
            RaisePropertyChanged("ShallShowAllLevels");
            HasCreatedPlanView = false;
            RaisePropertyChanged("HasCreatedPlanView");
        }
        #endregion

        #region 公共属性 公开命令访问接口
        
        
        [Import]
        internal IRevitModelManager RevitModelManager
        {
            get
            {
                return revitModelManager;
            }
            set
            {
                revitModelManager = value;
            }
        }
        [Import]
        internal ICreationApplication CreationApplication
        {
            get
            {
                return creationApplication;
            }
            set
            {
                creationApplication = value;
            }
        }
        public DelegateCommand LoadedCommand
        {
            get
            {
                return loadedCommand;
            }
            private set
            {
                loadedCommand = value;
            }
           
        }


        public DelegateCommand<Window> ConfirmCommand
        {
            get
            {
                return confirmCommand;
            }
            private set
            {
                confirmCommand = value;
            }
        }

        public DelegateCommand SelectAllCommand
        {
            get
            {
                return selectAllCommand;
            }
            private set
            {
                selectAllCommand = value;
            }
        }

        public DelegateCommand ClearAllCommand
        {
            get
            {
                return clearAllCommand;
            }
            private set
            {
                clearAllCommand = value;
            }
        }

        public IEnumerable<LevelInformation> FilteredLevels
        {
            get
            {
                return filteredLevels;
            }
            set
            {
                filteredLevels = value;
                RaisePropertyChanged("FilteredLevels");
            }
        }

        /// <summary>
        /// Has no setter and raises no change; bindings that read it before Initilize get null.
        /// </summary>
        public string TitleContent
        {
            get
            {
                return titleContent;
            }
        }


        public string NoteContent
        {
            get
            {
                return @"当前文档无可用标高.";
            }
        }

        public bool ShallShowAllLevels
        {

            get
            {
                return shallShowAllLevels;
            }
            set
            {
                shallShowAllLevels = value;
                RaisePropertyChanged("ShallShowAllLevels");
            }

        }

        public bool HasCreatedPlanView
        {
            get
            {
                return hasCreatedPlanView;
            }
            // Raises no PropertyChanged, so bound views see a change only when initilizeProperties
            // raises it.
            set
            {
                hasCreatedPlanView = value;
            }
        }

        /// <summary>
        /// Returns the internal list itself, typed as IEnumerable so callers can't add to it.
        /// </summary>
        public IEnumerable<IViewPlan> GeneratedAreaViews
        {
            get
            {
                return generatedAreaViews;
            }
        }


        #endregion

        #region 命令接口实现以及数据加载
        /// <summary>
        /// Must run before ConfirmCommand, since asFilter and the view naming switch on the stored
        /// scheme.
        /// </summary>
        public void Initilize(string titleContent=null,UserDefinedAreaScheme scheme=UserDefinedAreaScheme.JianZhuMianJi)
        {
            this.titleContent = titleContent;
            this.scheme = scheme;
        }

        
        void loadData()
        {
            initilizeProperties();
            loadLevels();
        }

        void loadLevels()
        {
            var document = RevitModelManager.Document;
            var projLayerManager = MefLoader.Resolve<IProjLayerManager>();
            // For each layer where IsHSLayer holds, this takes the first document level whose BcId
            // equals the layer's BcRefLevelId, or null if none matches. Order follows the layers,
            // and two layers pointing at one level give that level twice.
            var rvmLevels = (from layer in projLayerManager.Layers
                             where layer.IsHSLayer()
                            select layer into layer
                            select (from lel in document.GetLevels()
                                    where lel.BcId() == layer.BcRefLevelId()
                                    select lel).FirstOrDefault()).ToList();
            // Null entries from unmatched layers are dropped here.
            levels = (from level in rvmLevels
                     where level != null
                     select new LevelInformation
                                {
                                    // Each entry covers one level, so its elevation, minimum and
                                    // maximum are the same value, and IsUnderGround is always
                                    // false.
                                    BcId = level.BcId(),
                                    IsUnderGround = false,
                                    Elevation = level.Elevation,
                                    LevelName = level.Name,
                                    MaxElevation = level.Elevation,
                                    MinElevation = level.Elevation
                                }).ToList();
            // 0.3 is compared with Elevation in the same units as the Revit level. A level at 0 or
            // below is hidden until "all" is chosen. The query is lazy and re-runs over levels
            // each time it is enumerated.
            FilteredLevels = from level in levels
                             where level.MinElevation > 0.3
                             select level;

        }

        void selectAllLevels()
        {
            ShallShowAllLevels = true;
        }

        /// <summary>
        /// Creation runs first, so if it throws the window stays open.
        /// </summary>
        void confirmResult(Window window)
        {
            createWholeAreaPlan();
            window.Close();
        }
        #endregion

        #region 事件处理
        void clearLevelSelection()
        {
            ShallShowAllLevels = false;
            
        }

        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName=="ShallShowAllLevels")
            {
                if(ShallShowAllLevels)
                {
                   // Selecting "all" widens the list to every level. Clearing the flag restores
                   // the list of levels above 0.3.
                   FilteredLevels= levels;
                }
                else if (levels != null)
                {
                   FilteredLevels = from level in levels
                                    where level.MinElevation > 0.3
                                    select level;
                }
            }
        }
        #endregion

        #region private Ms

        /// <summary>
        /// Looks up the scheme by name and creates it if missing, so repeated runs reuse one scheme
        /// per name. Any other enum value takes the document's default scheme, and creates one with
        /// the JianzhuMianji name if there is none.
        /// </summary>
        IAreaScheme asFilter()
        {
            var document = RevitModelManager.Document;
            IAreaScheme areaScheme;
            switch (scheme)
            {
                case UserDefinedAreaScheme.JianZhuMianJi:
                    areaScheme=document.GetAreaSchemeByName(JianzhuMianjiAreaSchemaName);
                    if(areaScheme==null)
                    {
                        areaScheme=document.CreateAreaScheme(JianzhuMianjiAreaSchemaName);
                    }
                    break;
                case UserDefinedAreaScheme.JiaoShouJia:
                    areaScheme = document.GetAreaSchemeByName(JiaoShouJiaSchemaName);
                    if (areaScheme == null)
                    {
                        areaScheme = document.CreateAreaScheme(JiaoShouJiaSchemaName);
                    }
                    break;
                default:
                    areaScheme=document.GetDefaultAreaScheme();
                    if (areaScheme == null)
                    {
                        areaScheme = document.CreateAreaScheme(JianzhuMianjiAreaSchemaName);
                    }
                    break;
            }
            return areaScheme;
        }

        void createWholeAreaPlan()
        {
            var document = RevitModelManager.Document;
            using (var ts = document.UsingTransaction(
                "RAC_ViewCommand_CreateAreaPlan"))
            {
                // The scheme is looked up or created inside the "CreateAreaPlan" transaction
                // (Revit makes a scheme only in a transaction).
                var areaScheme = asFilter();
                // Only levels in filteredLevels whose IsChecked is set get a view.
                // If loadLevels has not run, filteredLevels is null and the loop throws.
                foreach (var levelInfo in filteredLevels.Where(l => l.IsChecked))
                {
                    // First throws if the stored level is no longer in the document.
                    var level = (from lel in document.GetLevels()
                                 where lel.BcId() == levelInfo.BcId
                                 select lel).First();
                    // Converts feet to metres to three decimals, then shows two. A level at
                    // 9.84251968 ft becomes 3000 mm, then 3.000, giving the suffix "3.00". Levels
                    // within 5 mm of each other can get the same name.
                    var lvSuffix = string.Format("{0:F2}", Math.Round(level.Elevation / mm / 1000, 3));
                    var viewPlanName = string.Empty;
                    switch (scheme)
                    {
                        case UserDefinedAreaScheme.JiaoShouJia:
                            viewPlanName = JiaoShouJiaViewNamePrefix + lvSuffix;
                            break;
                        default:
                            viewPlanName = JianzhuMianjiAreaViewNamePrefix + lvSuffix;
                            break;
                    }
                    // Each new view is added to the list as soon as it is made, before the commit.
                    generatedAreaViews.Add(document.NewAreaPlanView(level, ViewType.AreaPlan, viewPlanName, areaScheme));
                }
                ts.Commit();
            }
            // Set only after the transaction has committed and been disposed; if anything above
            // throws, it stays false.
            HasCreatedPlanView = true;
        }

        #endregion
    }
}
