using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    /// <summary>
    /// 垫层: bedding under the chosen foundation kinds (独基, 筏板, 坑基, 条基), in the layers the
    /// settings give (material, thickness, how far beyond the foundation); OK beds every such
    /// foundation of the project (or of the active view) with floors of those layers, stacked
    /// downward from its bottom, each the project's 垫层 component under the foundation's.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.Shared)]
    public class DianCengCreationViewModel : NotificationObject
    {
        private const double MmPerFoot = 304.8;

        private DianCengSettingsViewModel _dianCengSettingsViewModel;
        private readonly IComponentGroupManager _componentGroupManager;
        private bool _isConfirmed;
        private bool _autoRayout = true;
        private bool _duJiIsSelected = true;
        private bool _faBanIsSelected;
        private bool _kengJiIsSelected;
        private bool _tiaoJiIsSelected;
        private string _selectedConstructTypeNames;

        [ImportingConstructor]
        public DianCengCreationViewModel(IComponentGroupManager componentGroupManager)
        {
            _componentGroupManager = componentGroupManager;
            ConfirmCommand = new DelegateCommand<Window>(ConfirmCommandExec);
            ShowConstructTypeCommand = new DelegateCommand(ShowConstructTypeCommandExec);
        }

        [Import]
        public DianCengSettingsViewModel DianCengSettingsViewModel
        {
            get { return _dianCengSettingsViewModel; }
            set { _dianCengSettingsViewModel = value; RaisePropertyChanged("DianCengSettingsViewModel"); }
        }

        [Import(AllowDefault = true)]
        public IRevitModelManager RevitModelManager { get; set; }

        public bool IsConfirmed
        {
            get { return _isConfirmed; }
            set { _isConfirmed = value; RaisePropertyChanged("IsConfirmed"); }
        }

        /// <summary>All foundations of the project (else those of the active view).</summary>
        public bool AutoLayout
        {
            get { return _autoRayout; }
            set { _autoRayout = value; RaisePropertyChanged("AutoLayout"); }
        }

        public bool DuJiIsSelected
        {
            get { return _duJiIsSelected; }
            set { _duJiIsSelected = value; RaisePropertyChanged("DuJiIsSelected"); }
        }

        public bool FaBanIsSelected
        {
            get { return _faBanIsSelected; }
            set { _faBanIsSelected = value; RaisePropertyChanged("FaBanIsSelected"); }
        }

        public bool KengJiIsSelected
        {
            get { return _kengJiIsSelected; }
            set { _kengJiIsSelected = value; RaisePropertyChanged("KengJiIsSelected"); }
        }

        public bool TiaoJiIsSelected
        {
            get { return _tiaoJiIsSelected; }
            set { _tiaoJiIsSelected = value; RaisePropertyChanged("TiaoJiIsSelected"); }
        }

        public string SelectedConstructTypeNames
        {
            get { return _selectedConstructTypeNames; }
            set { _selectedConstructTypeNames = value; RaisePropertyChanged("SelectedConstructTypeNames"); }
        }

        public DelegateCommand<Window> ConfirmCommand { get; private set; }

        public ICommand ShowConstructTypeCommand { get; private set; }

        /// <summary>The bedding components made by the last OK.</summary>
        public IList<ModelInstance> Created { get; private set; } = new List<ModelInstance>();

        private void ShowConstructTypeCommandExec()
        {
            var names = new List<string>();
            if (DuJiIsSelected) names.Add("独基");
            if (FaBanIsSelected) names.Add("筏板");
            if (KengJiIsSelected) names.Add("坑基");
            if (TiaoJiIsSelected) names.Add("条基");
            SelectedConstructTypeNames = string.Join(" ", names);
            MessageBox.Show(SelectedConstructTypeNames, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ConfirmCommandExec(Window thisWindow)
        {
            if (!DianCengSettingsViewModel.CheckDianCengLevel())
            {
                MessageBox.Show("请检查垫层的材质和厚度", "垫层");
                return;
            }
            IRevitModel model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            var wrapper = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            Document document = wrapper == null ? null : wrapper.RvtDocument;
            if (document == null)
            {
                MessageBox.Show("请先打开工程项目", "垫层");
                return;
            }
            FilteredElementCollector collector = AutoLayout ? new FilteredElementCollector(document) : new FilteredElementCollector(document, document.ActiveView.Id);
            IList<Element> foundations = collector.WhereElementIsNotElementType().Where(IsChosenFoundation).ToList();
            Created = Create(document, model, foundations);
            IsConfirmed = true;
            MessageBox.Show("已创建垫层" + Created.Count + "块", "垫层");
            if (thisWindow != null) thisWindow.DialogResult = true;
        }

        /// <summary>The element is a foundation of a chosen kind (坑基: foundations in a pit, below the lowest level).</summary>
        public bool IsChosenFoundation(Element element)
        {
            if (element == null || element.Category == null || element.Category.Id.IntegerValue != (int)BuiltInCategory.OST_StructuralFoundation) return false;
            if (element is Floor) return FaBanIsSelected;
            if (element is FamilyInstance) return DuJiIsSelected || KengJiIsSelected;
            return TiaoJiIsSelected;
        }

        /// <summary>Beds the foundations with the settings' layers; inside a transaction of its own.</summary>
        public IList<ModelInstance> Create(Document document, IRevitModel model, IEnumerable<Element> foundations)
        {
            var made = new List<ModelInstance>();
            var layers = DianCengSettingsViewModel.DianCengLevels.Where(l => l.IsLayout).OrderBy(l => l.DianCengOrder).ToList();
            var levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            using (var transaction = new Transaction(document, "创建垫层"))
            {
                transaction.Start();
                foreach (Element foundation in foundations)
                {
                    BoundingBoxXYZ box = foundation.get_BoundingBox(null);
                    if (box == null) continue;
                    ModelInstance host = model.ModelComponentManager.GetModelInstances(foundation.UniqueId).FirstOrDefault();
                    double top = box.Min.Z;
                    foreach (DianCengLevelViewModel layer in layers)
                    {
                        double thickness = layer.Thickness / MmPerFoot;
                        double edge = layer.EdgeDistanceMm / MmPerFoot;
                        Level level = levels.LastOrDefault(l => l.Elevation <= top - thickness + 1e-6) ?? levels.FirstOrDefault();
                        FloorType type = BeddingType(document, layer);
                        if (level == null || type == null) break;
                        var outline = new CurveArray();
                        var p = new[]
                        {
                            new XYZ(box.Min.X - edge, box.Min.Y - edge, level.Elevation), new XYZ(box.Max.X + edge, box.Min.Y - edge, level.Elevation),
                            new XYZ(box.Max.X + edge, box.Max.Y + edge, level.Elevation), new XYZ(box.Min.X - edge, box.Max.Y + edge, level.Elevation)
                        };
                        for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(p[i], p[(i + 1) % 4]));
                        Floor floor = document.Create.NewFloor(outline, type, level, false);
                        Parameter offset = floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
                        if (offset != null && !offset.IsReadOnly) offset.Set(top - level.Elevation);
                        made.Add(Register(model, floor, level, layer, host));
                        top -= thickness;
                    }
                }
                transaction.Commit();
            }
            return made;
        }

        private static ModelInstance Register(IRevitModel model, Floor floor, Level level, DianCengLevelViewModel layer, ModelInstance host)
        {
            IModelComponentManager components = model.ModelComponentManager;
            var projectLayer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
            Guid layerId = projectLayer == null ? Guid.Empty : projectLayer.Id;
            string name = "垫层" + layer.DianCengOrder + " " + layer.Material;
            ModelDefine define = components.GetComponentDefine(layerId, name);
            if (define == null || define.TypeId != ComponentType.DianCeng)
            {
                define = components.CreateComponentDefine(name, layerId, ComponentType.DianCeng, layer.Material);
                components.AddComponentDefine(define);
            }
            ModelInstance bedding = components.CreateComponentInstance(floor.UniqueId, define);
            if (host != null)
            {
                bedding.SetParent(host);
                if (host.ChildrenIds == null) host.ChildrenIds = new List<Guid>();
                host.AddChild(bedding);
            }
            components.AddComponentInstance(bedding);
            return bedding;
        }

        /// <summary>The floor type of the layer's thickness (made from the first floor type once).</summary>
        private static FloorType BeddingType(Document document, DianCengLevelViewModel layer)
        {
            string name = "垫层 " + layer.Material + " " + layer.Thickness + "mm";
            var types = new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>().ToList();
            FloorType existing = types.FirstOrDefault(t => t.Name == name);
            if (existing != null || types.Count == 0) return existing;
            var made = types[0].Duplicate(name) as FloorType;
            CompoundStructure structure = made == null ? null : made.GetCompoundStructure();
            if (structure != null)
            {
                structure.SetLayerWidth(structure.GetFirstCoreLayerIndex(), layer.Thickness / MmPerFoot);
                made.SetCompoundStructure(structure);
            }
            return made;
        }
    }
}
