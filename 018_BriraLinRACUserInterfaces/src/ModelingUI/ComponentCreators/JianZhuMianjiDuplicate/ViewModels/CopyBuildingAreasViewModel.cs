/*
 * Drives a dialog that copies or moves building-area model instances from a chosen source storey
 * to checked target levels. The browse command takes the checked layers (plus the first zone/code
 * layer) and groups each layer's area instances into SourceLayers. Choosing a SourceLayer narrows
 * TargetLayers to its sub-layers, and choosing a TargetLayer picks which list SourceBuildingAreas
 * shows. Confirm then runs one transaction over every checked target. DialogResult doubles as the
 * mode: anything other than true copies, and true moves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.EquipmentBoxPluginManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.TagInstHelper;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Core;
using BriraLin.RAC.Core.DB.Project;
using BriraLin.RAC.RevitClient.Core;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CopyBuildingAreasViewModel : NotificationObject
    {
        #region 数据成员

        private ObservableCollection<SourceLevelViewModel> _sourceLayers;
        private SourceLevelViewModel _sourceLayer;

        private ObservableCollection<TargetLevelViewModel> _targetLayers;
        private TargetLevelViewModel _targetLayer;

        /// <summary>
        /// Points at either the full area list of the source layer or a list filtered to one target
        /// level; the SourceLayer and TargetLayer setters switch it.
        /// </summary>
        private ObservableCollection<BuildingAreaInfoViewModel> _sourceBuildingAreas;

        /// <summary>
        /// Also read by Confirm: true moves instances to the target layer, while false or null
        /// duplicates them. Browse sets it to false when no areas are found, and Confirm resets it
        /// to null when done.
        /// </summary>
        private bool? _dialogResult;

        private ICommand _browseLayersCommand;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Every building-area level, built once in the constructor; TargetLayers lists are derived
        /// from it.
        /// </summary>
        private IList<TargetLevelViewModel> _wholeTargetLayers;
        /// <summary>
        /// The entry that means "no particular target". Selecting it as TargetLayer shows the
        /// source layer's full area list.
        /// </summary>
        private TargetLevelViewModel _wholeTarget;

        private IBuildingAreaWithLayersManager _buildingAreaManager;
        private IRevitModelManager _revitModelManager;
        #endregion

        #region 属性成员

        public ObservableCollection<SourceLevelViewModel> SourceLayers
        {
            get
            {
                return _sourceLayers;
            }
            set
            {
                _sourceLayers = value;
            }
        }

        public SourceLevelViewModel SourceLayer
        {
            get
            {
                return _sourceLayer;
            }
            set
            {
                _sourceLayer = value;
                // Clearing the source also clears the target, and through the TargetLayer setter
                // it resets SourceBuildingAreas to null.
                if (_sourceLayer == null)
                {
                    TargetLayer = null;
                    return;
                }

                _sourceBuildingAreas = _sourceLayer.BuildingAreas;

                // Keeps only the levels that appear in the source host layer's SubLayer, excluding
                // the host layer itself. A fresh collection replaces the old one each time a
                // source is picked.
                TargetLayers = new ObservableCollection<TargetLevelViewModel>(_wholeTargetLayers.Where((vm)
                    =>
                    {
                        if (vm.Id == _sourceLayer.HostLayer.Id)
                        {
                            return false;
                        }
                        return _sourceLayer.HostLayer.SubLayer.FirstOrDefault(l =>
                                                                              l.Id == vm.Id) != null;
                    }));
                // Any later add or remove on the new collection re-notifies bindings of
                // TargetLayers.
                TargetLayers.CollectionChanged += (a, c) => { this.RaisePropertyChanged("TargetLayers"); };
                TargetLayer = null;
                this.RaisePropertyChanged("TargetLayers");
            }
        }

        public ObservableCollection<TargetLevelViewModel> TargetLayers
        {
            get
            {
                return _targetLayers;
            }
            set
            {
                _targetLayers = value;
            }
        }

        public TargetLevelViewModel TargetLayer
        {
            get
            {
                return _targetLayer;
            }
            set
            {
                // Null and the "all" entry both clear the selection and show every area of the
                // source layer. A real level instead asks the source layer for its areas filtered
                // by that level's Id. With no source layer, the list becomes null either way.
                if (value == null || value == _wholeTarget)
                {
                    _targetLayer = null;
                    _sourceBuildingAreas = SourceLayer != null ? SourceLayer.BuildingAreas : null;
                }
                else
                {
                    _targetLayer = value;
                    _sourceBuildingAreas = SourceLayer != null ? SourceLayer.FilteredBuildingAreasAt(_targetLayer.Id) : null;
                }
                this.RaisePropertyChanged("SourceBuildingAreas");
            }
        }

        public ObservableCollection<BuildingAreaInfoViewModel> SourceBuildingAreas
        {
            get
            {
                return _sourceBuildingAreas;
            }
            set
            {
                _sourceBuildingAreas = value;
            }
        }

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
            }
        }

        public ICommand BrowseLayerCommand
        {
            get
            {
                return _browseLayersCommand;
            }
            private set
            {
                _browseLayersCommand = value;
            }
        }
        private void InitializeLayerCheckingCommand()
        {
            BrowseLayerCommand = new DelegateCommand<object>((parameter) =>
            {
                // Any parameter that is not an IList of CheckableLayerNode leaves the command
                // doing nothing.
                var selectedLayers = parameter as IList<CheckableLayerNode>;
                if (selectedLayers != null)
                {
                    // The zone/code layers come from the project parameters. The warning appears
                    // only when there are none of them and also no checked storey.
                    List<Layer> _zoneAndCodeLayers = ((ProjectParameter)ProjectParameterConfigManager.ProjParameter).ZoneCode.ToList();

                    // (没分区分类) 并且 (没有选中的楼层)
                    if (_zoneAndCodeLayers.Count < 1 && selectedLayers.Count < 1)
                    {
                        MessageBox.Show("您未选中任何【楼层】，请先选中楼层！", "提示");
                        return;
                    }

                    //添加分区分类
                    if (_zoneAndCodeLayers.Count > 0)
                    {
                        // Adds only the first zone/code layer, and it goes into the caller's own
                        // list, so that list grows by one on each run.
                        selectedLayers.Add(new CheckableLayerNode(_zoneAndCodeLayers[0]));
                    }

                    ObservableCollection<SourceLevelViewModel> sourceList = new ObservableCollection<SourceLevelViewModel>();
                    IList<Layer> selectedLayerList = selectedLayers.Select((layer) => layer.DataEntity).ToList();
                    if (_sourceBuildingAreas != null)
                    {
                        // Empties the currently shown collection in place before the new scan.
                        _sourceBuildingAreas.Clear();
                    }
                    var selectedBuildingAreasByLayer = new List<BuildingAreaRevitEntity>();

                    selectedBuildingAreasByLayer = BuildingAreaInfosWithLayers.GetByLayers(selectedLayerList);
                    
                    BuildingAreaRevitEntity bfirst = selectedBuildingAreasByLayer.FirstOrDefault();
                    if (bfirst != null)
                    {
                        // An existing TargetLayers collection is kept and appended to, so one new
                        // view model per level is added on every browse.
                        if (TargetLayers == null)
                        {
                            TargetLayers = new ObservableCollection<TargetLevelViewModel>();
                        }
                        foreach (var level in _wholeTargetLayers)
                        {
                            var vm = new TargetLevelViewModel(level);
                            vm.PropertyChanged += (a, c) =>
                            {
                                foreach (var svm in SourceLayers)
                                {
                                    svm.RaisePropertyChanged("NumberOfBuildingsAreaInBuildingsArea");
                                }
                            };
                            TargetLayers.Add(vm);
                        }

                        // Each selected layer is handled separately, keeping only the area
                        // entities whose LayerId matches it.
                        foreach (var sourceLayer in selectedLayerList)
                        {
                            var buildingAreasRevitEntityList =
                                selectedBuildingAreasByLayer.Where((ba) => ba.LayerId == sourceLayer.Id).ToList();
                            // bList is shared by all area entities of one layer. An instance
                            // reached through two entities therefore lands only in the first
                            // group.
                            var bList = new List<ModelInstance>();
                            var infoVmList = new List<BuildingAreaInfoViewModel>();

                            //准备ModelInstance
                            foreach (var b in buildingAreasRevitEntityList)
                            {
                                var vm = new BuildingAreaInfoViewModel();


                                vm.BuildingAreaName = b.ModelName;


                                var modelMergeMode = ModelComponentManager
                                    .GetModelInstancesByParentId(b.Id);

                                modelMergeMode.ForEach(mi =>
                                    {
                                        if (!bList.Contains(mi))
                                        {
                                            bList.Add(mi);
                                            vm.ModelInstances.Add(mi);

                                            // Recomputed for every added instance, so the last one
                                            // decides IsCopy. That instance must be manual, and
                                            // the group's first instance must not be in an element
                                            // group.
                                            vm.IsCopy =
                                                (mi.IsManual == true &&
                                                 PropertyManager.IsModelIntanceInElemGroup(vm.ModelInstances[0]) == false)
                                                    ? true
                                                    : false;

                                            
                                        }
                                    }
                                );
                                // Lists a group unless it holds exactly one instance and is not a
                                // copy. Counts 0 and 2 are listed, and count 1 is listed only when
                                // IsCopy is true. AreaIds is not filled here, so the count is the
                                // instance count.
                                if (((vm.BuildingAreaCount - 1) != 0) || (vm.IsCopy))
                                {
                                    infoVmList.Add(vm);
                                }
                            }
                            if (infoVmList.Count > 0)
                            {
                                // Layers with no listed group get no SourceLevelViewModel. Each
                                // one that is added gets its own new set of target level view
                                // models.
                                sourceList.Add(new SourceLevelViewModel(infoVmList,
                                                                        _wholeTargetLayers.Select(utype => new TargetLevelViewModel(utype))
                                                                                          .ToList())
                                                   {
                                                       HostLayer = sourceLayer
                                                   });
                            }
                        }
                    }
                    else
                    {
                        // With no area entity on any selected layer, the dialog result becomes
                        // false and SourceLayers keeps its previous value.
                        MessageBox.Show("影响范围内无可操作建筑面积");
                        DialogResult = false;
                        return;
                    }

                    SourceLayers = sourceList;
                    // An empty name tells WPF bindings that every property may have changed.
                    this.RaisePropertyChanged(string.Empty);
                }
            });
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                _confirmCommand = value;
            }
        }
        private void InitializeConfirmCommands() //建筑面积复制
        {
            ConfirmCommand = new DelegateCommand(() =>
            {
                // Nothing happens until a source layer has been chosen and the target list has
                // been built.
                if (SourceLayer == null || TargetLayers == null) return;

                if (TargetLayers.All((vm) => vm.CheckState == CheckState.UnChecked))
                {
                    MessageBox.Show("标高未选择");
                    return;
                }

                // The copy or move work below runs between this call and CommitTransaction at the
                // end.
                RevitModelManager.StartTransaction(transactionName: "建筑面积复制");

                var modelInstanceList = new List<ModelInstance>();
                //准备modelinstance
                var sourceBuildingAreasList = SourceLayer.BuildingAreas.ToList();
                // Reads the source layer's full BuildingAreas rather than the filtered
                // SourceBuildingAreas. Only manual instances that are not in an element group are
                // taken.
                sourceBuildingAreasList.ForEach((vm) =>
                {
                    vm.ModelInstances.ForEach(modelInstaceCopy =>
                    {
                        //根据条件检索模型
                        if (modelInstaceCopy.IsManual && PropertyManager.IsModelIntanceInElemGroup(modelInstaceCopy) == false)
                        {
                            modelInstanceList.Add(modelInstaceCopy);
                        }
                    });
                });


                // Only fully checked levels count as targets.
                var targetLayers = TargetLayers.Where((vm) => vm.CheckState == CheckState.Checked).ToList();

                foreach (var modelInstance in modelInstanceList)
                {
                    foreach (var layer in targetLayers)
                    {
                        //复制
                        if (DialogResult != true)
                        {
                            // Skips a target level that already holds an area whose
                            // IdEntMappingData equals this instance's Id text, so running Confirm
                            // again does not make a second copy there.
                            var allBuildingAreaInfos = BuildingAreaInfosWithLayers.GetByLayerWithShareParameters(layer.DataEntity);
                            if (allBuildingAreaInfos != null && allBuildingAreaInfos.Where(b => b.IdEntMappingData == modelInstance.Id.ToString()).ToList().Count > 0)
                            {
                                continue;
                            }


                            // The copy is moved onto the target level and marked manual. Its
                            // viewer-sync and send flags are cleared, and its origin is taken from
                            // the current component viewpoint.
                            var duplicatedModelInstance = ModelComponentManager.CopyModelInstance(modelInstance);
                            duplicatedModelInstance.HostLayerId = layer.Id;
                            duplicatedModelInstance.IsManual = true;
                            duplicatedModelInstance.IsViewerSync = false;
                            duplicatedModelInstance.IsSendToEs = false;
                            duplicatedModelInstance.Origin = ComponentApplication.ComponentCurrentViewPoint;

                            //复制地板
                            var floorId = modelInstance.SubInstances
                                .Where((si) => si.ComponentType.Discriminator() == "Floor")
                                .Select((si) => si.Id)
                                .FirstOrDefault();
                            // Casting Guid to FirstOrDefault yields Guid.Empty when there is no
                            // Floor sub-instance, which skips this block.
                            if (floorId != Guid.Empty)
                            {
                                var assemblyDataEntity = AssemblyManager.GetInstance().Assemblies.Where(
                                    a => a.Key == modelInstance.ComponentTypeId).ToList().FirstOrDefault();
                                var dataEntity = assemblyDataEntity.Value;
                                // Takes the text after the last comma of the assembly's
                                // FullClassName as the handler name. For example, "Ns.Handler,
                                // HandlerLib" gives " HandlerLib", keeping the leading space.
                                int pos1 = dataEntity.FullClassName.LastIndexOf(",");
                                string uiHandlerDLLName = dataEntity.FullClassName.Substring(pos1 + 1);
                                //复制子构建Ceiling,Floor,Walls,CoatingInstance，复制成功根据梁跨度计算体积工程量，否则根据标准计算模型工程量
                                var isDuplicateGenerateFloor = ComponentService.CreationFloorFromBuildAreaWhenDuplicate(modelInstance, duplicatedModelInstance, uiHandlerDLLName);

                                var property = PropertyManager.GetPropertyInstanceByModelId(duplicatedModelInstance.Id);

                                ComponentService.UpdateBuildingAreaPropertyByModelInstanceForDuplicate(modelInstance, duplicatedModelInstance);


                                //是否复制成功,不成功重新计算体积工程量
                                var isCanCalculationBuildingArea = DuplicateProperty(modelInstance, duplicatedModelInstance, uiHandlerDLLName, isDuplicateGenerateFloor);
                                if (isCanCalculationBuildingArea == false)
                                {
                                    ComponentService.UpdateBuildingAreaPropertyByModelInstanceNew(duplicatedModelInstance);
                                    CalculateObjectLiangKuaDu(property, duplicatedModelInstance.Id, modelInstance, duplicatedModelInstance);
                                }
                            }
                            //复制粉刷
                            var coatingId = modelInstance.SubInstances
                                .Where((si) => si.ComponentType.Discriminator() == "CoatingInstance")
                                .Select((si) => si.Id)
                                .FirstOrDefault();
                            if (coatingId != Guid.Empty)
                            {
                                // Collects the sub-instances named 粉刷[面积] whose parent is the
                                // first CoatingInstance sub-instance. Only if there are any is the
                                // painting area recomputed, using the handler of the parent
                                // instance's component type.
                                var qiangBId = modelInstance.SubInstances
                                        .Where(si => si.ComponentType.Name() == "粉刷[面积]"
                                        && si.ParentId == modelInstance.SubInstances.Where((sub) => sub.ComponentType.Discriminator() == "CoatingInstance")
                                        .Select((sub) => sub.Id)
                                        .FirstOrDefault())
                                        .ToList();
                                if (qiangBId != null && qiangBId.Count() > 0)
                                {
                                    var assemblyDataEntity = AssemblyManager.GetInstance().Assemblies.Where(
                                    a => a.Key == modelInstance.ParentInstance.ComponentTypeId).ToList().FirstOrDefault();
                                    var dataEntity = assemblyDataEntity.Value;
                                    int pos1 = dataEntity.FullClassName.LastIndexOf(",");
                                    string uiHandlerDLLName = dataEntity.FullClassName.Substring(pos1 + 1);
                                    ComponentService.UpdateBuilidAreaPaintingAreaByModelInstance(duplicatedModelInstance, uiHandlerDLLName);
                                }
                                // Runs whenever the source has a coating sub-instance, even when
                                // no 粉刷[面积] child was found.
                                ComponentService.duplicateCoatingProperty(modelInstance, duplicatedModelInstance);

                            }

                            // Fills in the duplicate's details before Create stores it.
                            AddModelInfo(duplicatedModelInstance);

                            duplicatedModelInstance.Create(); //得出拷贝来的构件的房间名面积
                        }
                        else
                        {
                            //移动
                            var allBuildingAreaInfos = BuildingAreaInfosWithLayers.GetByLayerWithShareParameters(layer.DataEntity);
                            if (allBuildingAreaInfos != null && allBuildingAreaInfos.Where(b => b.IdEntMappingData == modelInstance.Id.ToString()).ToList().Count > 0)
                            {
                                continue;
                            }

                            // Keeps the old layer id, name and reference before the host layer is
                            // changed, so updateGeneratedName can rework the generated name after
                            // Update.
                            var oldLayerId = modelInstance.HostLayerId;
                            var oldInChineseLayerId = modelInstance.HostLayer.InChinese;
                            var oldLayerReference = modelInstance.HostLayer;
                            modelInstance.HostLayerId = layer.Id;
                            modelInstance.Update();

                            updateGeneratedName(modelInstance, oldLayerId, oldInChineseLayerId, oldLayerReference);
                        }
                    }
                }

                // Called once after all instances and levels are processed, and still inside the
                // transaction.
                ComponentService.InvokeDuplicateGenerateFloorCeiling();

                RevitModelManager.CommitTransaction();

                // Resets the mode, so the next Confirm copies unless DialogResult is set to true
                // again.
                DialogResult = null;
            });
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            private set
            {
                _cancelCommand = value;
            }
        }
        private void InitializeCancelCommands()
        {
            // Confirm copies whether or not this ran before it.
            CancelCommand = new DelegateCommand(() => { DialogResult = false; });
        }

        public IBuildingAreaWithLayersManager BuildingAreaInfosWithLayers
        {
            get
            {
                return _buildingAreaManager;
            }
        }

        public IRevitModelManager RevitModelManager
        {
            get
            {
                return _revitModelManager;
            }
        }

        /// <summary>
        /// These managers are read through ActiveRevitModel on every access, whereas
        /// BuildingAreaInfosWithLayers is captured once in the constructor.
        /// </summary>
        public IProjLayerManager ProjLayerManager
        {
            get
            {
                return RevitModelManager.ActiveRevitModel.ProjLayerMgr;
            }
        }

        public IModelComponentManager ModelComponentManager
        {
            get
            {
                return RevitModelManager.ActiveRevitModel.ModelComponentManager;
            }
        }

        public IPropertyManager PropertyManager
        {
            get
            {
                return RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            }
        }
        #endregion

        #region 构造函数
        public CopyBuildingAreasViewModel()
        {
            // The building-area manager is taken from the model that is active at construction
            // time.
            _revitModelManager = ServiceLocator.Current.GetInstance<IRevitModelManager>();
            _buildingAreaManager = _revitModelManager.ActiveRevitModel.BuildingAreaWithLayersManager;

            // The commands are created before the levels are loaded, so the bound properties are
            // never null.
            InitializeLayerCheckingCommand();
            InitializeConfirmCommands();
            InitializeCancelCommands();

            _wholeTargetLayers = GetAllBuildingsAreaLayers();

            //初始化_wholeTarget
            if (_wholeTargetLayers.Count > 0)
            {
                // Starts from the first level and checks every level. Whenever the current pick
                // sits above a level, the pick is replaced by a new entry named ALL. For example,
                // elevations 0, 3, 6 keep the first real level, while 3, 0 produce the ALL entry.
                // Assigning it as TargetLayer clears the selection, since the setter treats it as
                // no target.
                _wholeTarget = _wholeTargetLayers[0];
                for (int i = 0; i < _wholeTargetLayers.Count; i++)
                {
                    var ztf = _wholeTargetLayers[i];
                    if (_wholeTarget.DataEntity.ElevationValue - ztf.DataEntity.ElevationValue > 0)
                    {
                        _wholeTarget = new TargetLevelViewModel
                            {
                                CheckState = CheckState.UnChecked,
                                ElevationValue = "ALL",
                                HostLayer = new Layer
                                {
                                    Id = Guid.NewGuid(),
                                    InChinese = "ALL",
                                    InEnglish = "ALL"
                                },
                                Id = Guid.NewGuid(),
                                Name = "ALL"
                            };
                    }
                }
                TargetLayer = _wholeTarget;
            }
        }
        #endregion
    }
}
