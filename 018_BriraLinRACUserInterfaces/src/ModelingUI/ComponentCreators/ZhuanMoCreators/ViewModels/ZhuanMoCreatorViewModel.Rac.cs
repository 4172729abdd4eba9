using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels
{
    /// <summary>
    /// 转模组件创建的ViewModel: brick moulds (砖胎模) round foundations. The window chooses the
    /// foundations (independent, strip, raft), how they are taken (all in the view or picked) and
    /// the mould's thickness; AutoLayoutZhuanMo then walls each foundation's outline with brick
    /// walls of that thickness, as high as the foundation, each a brick-mould (ZhuanMo) component
    /// under the foundation's component.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ZhuanMoCreatorViewModel : NotificationObject
    {
        private const double MmPerFoot = 304.8;

        private readonly IComponentGroupManager _componentGroupManager;
        private readonly IRevitModelManager _revitModelManager;
        private readonly List<string> _tbkItems;
        private bool _isCanceled;
        private bool _isSucceed;
        private IList<ElementId> _failedIds = new List<ElementId>();
        private bool _canLayoutZhuanMo = true;
        private string _zhuanMoWidth;
        private DelegateCommand<Window> _onOkCommand;
        private bool _isDuJiChecked = true;
        private bool _isTiaoJiChecked;
        private bool _isFaBanChecked;
        private bool _isAutoCreating = true;
        private bool _isHandedCreating;

        [ImportingConstructor]
        public ZhuanMoCreatorViewModel(IComponentGroupManager componentGroupManager, IRevitModelManager revitModelManager)
        {
            _componentGroupManager = componentGroupManager;
            _revitModelManager = revitModelManager;
            // The brick thicknesses offered (mm); the first is the default.
            _tbkItems = new List<string> { "120", "180", "240", "370" };
            _zhuanMoWidth = _tbkItems[0];
            // The command receives the dialog window so the choice can close it.
            OnOkCommand = new DelegateCommand<Window>(OnOkReady);
            OnCancelCommand = new DelegateCommand<Window>(w => { OnCancel(); if (w != null) w.DialogResult = false; });
        }

        /// <summary>是否取消或完成了创建</summary>
        public bool IsCanceled
        {
            get { return _isCanceled; }
            set { if (_isCanceled != value) { _isCanceled = value; RaisePropertyChanged(() => IsCanceled); } }
        }

        /// <summary>是否成功创建</summary>
        public bool IsSucceed
        {
            get { return _isSucceed; }
            set { if (_isSucceed != value) { _isSucceed = value; RaisePropertyChanged(() => IsSucceed); } }
        }

        /// <summary>创建失败的: the foundations no mould could be made for.</summary>
        public IList<ElementId> FailedIds
        {
            get { return _failedIds; }
            set { if (_failedIds != value) { _failedIds = value; RaisePropertyChanged(() => FailedIds); } }
        }

        public bool CanLayoutZhuanMo
        {
            get { return _canLayoutZhuanMo; }
            set { if (_canLayoutZhuanMo != value) { _canLayoutZhuanMo = value; RaisePropertyChanged(() => CanLayoutZhuanMo); } }
        }

        public List<string> TbkItems
        {
            get { return _tbkItems; }
        }

        /// <summary>The mould's thickness in millimetres.</summary>
        public string ZhuanMoWidth
        {
            get { return _zhuanMoWidth; }
            set { if (_zhuanMoWidth != value) { _zhuanMoWidth = value; RaisePropertyChanged(() => ZhuanMoWidth); } }
        }

        /// <summary>Independent foundations (pile caps, footings).</summary>
        public bool IsDuJiChecked
        {
            get { return _isDuJiChecked; }
            set { if (_isDuJiChecked != value) { _isDuJiChecked = value; RaisePropertyChanged(() => IsDuJiChecked); } }
        }

        /// <summary>Strip foundations.</summary>
        public bool IsTiaoJiChecked
        {
            get { return _isTiaoJiChecked; }
            set { if (_isTiaoJiChecked != value) { _isTiaoJiChecked = value; RaisePropertyChanged(() => IsTiaoJiChecked); } }
        }

        /// <summary>Raft (slab) foundations.</summary>
        public bool IsFaBanChecked
        {
            get { return _isFaBanChecked; }
            set { if (_isFaBanChecked != value) { _isFaBanChecked = value; RaisePropertyChanged(() => IsFaBanChecked); } }
        }

        /// <summary>All chosen foundations of the active view.</summary>
        public bool IsAutoCreating
        {
            get { return _isAutoCreating; }
            set { if (_isAutoCreating != value) { _isAutoCreating = value; RaisePropertyChanged(() => IsAutoCreating); } }
        }

        /// <summary>The foundations the user picks.</summary>
        public bool IsHandedCreating
        {
            get { return _isHandedCreating; }
            set { if (_isHandedCreating != value) { _isHandedCreating = value; RaisePropertyChanged(() => IsHandedCreating); } }
        }

        public DelegateCommand<Window> OnOkCommand
        {
            get { return _onOkCommand; }
            set { if (_onOkCommand != value) { _onOkCommand = value; RaisePropertyChanged(() => OnOkCommand); } }
        }

        public DelegateCommand<Window> OnCancelCommand { get; private set; }

        /// <summary>The mould thickness in feet (the model's length unit).</summary>
        public double WidthInFeet
        {
            get
            {
                double mm;
                return (double.TryParse(ZhuanMoWidth, out mm) && mm > 0 ? mm : double.Parse(_tbkItems[0])) / MmPerFoot;
            }
        }

        /// <summary>The element is a foundation of a chosen kind.</summary>
        public bool IsChosenFoundation(Element element)
        {
            if (element == null || element.Category == null) return false;
            int category = element.Category.Id.IntegerValue;
            if (category == (int)BuiltInCategory.OST_StructuralFoundation)
            {
                if (element is Floor) return IsFaBanChecked;
                if (element is FamilyInstance) return IsDuJiChecked;
                return IsTiaoJiChecked;
            }
            return false;
        }

        private void OnOkReady(Window window)
        {
            if (!IsDuJiChecked && !IsTiaoJiChecked && !IsFaBanChecked)
            {
                MessageBox.Show("请至少选择一种基础", "砖模");
                return;
            }
            IsCanceled = false;
            if (window != null)
            {
                window.DialogResult = true;
            }
        }

        private void OnCancel()
        {
            IsCanceled = true;
        }

        /// <summary>
        /// 自动布局转模: each foundation's plan outline, pushed out by half the thickness, is walled
        /// with brick walls from its bottom to its top; the walls are the project's brick-mould
        /// components on the foundation's level's layer, under the foundation's component.
        /// </summary>
        public void AutoLayoutZhuanMo(Document document, IList<Element> ids, Action<int, int, string> action)
        {
            FailedIds = new List<ElementId>();
            IsSucceed = false;
            if (ids == null || ids.Count == 0) return;
            var model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            if (model == null) return;
            var components = model.ModelComponentManager;
            double width = WidthInFeet;
            string defineName = "砖模 " + Math.Round(width * MmPerFoot) + "mm";
            var failed = new List<ElementId>();

            using (var transaction = new Transaction(document, "布置砖模"))
            {
                transaction.Start();
                WallType wallType = BrickWallType(document, width, defineName);
                int done = 0;
                foreach (Element foundation in ids)
                {
                    if (IsCanceled) break;
                    action?.Invoke(++done, ids.Count, foundation.Name);
                    BoundingBoxXYZ box = foundation.get_BoundingBox(null);
                    Level level = LevelBelow(document, box == null ? 0 : box.Min.Z);
                    var layer = level == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
                    if (box == null || wallType == null || level == null || layer == null || box.Max.Z - box.Min.Z <= 0)
                    {
                        failed.Add(foundation.Id);
                        continue;
                    }
                    ModelDefine define = components.GetComponentDefine(layer.Id, defineName);
                    if (define == null)
                    {
                        define = components.CreateComponentDefine(defineName, layer.Id, ComponentType.ZhuanMo);
                        components.AddComponentDefine(define);
                    }
                    ModelInstance host = components.GetModelInstances(foundation.UniqueId).FirstOrDefault();
                    double half = width / 2;
                    var corners = new[]
                    {
                        new XYZ(box.Min.X - half, box.Min.Y - half, box.Min.Z),
                        new XYZ(box.Max.X + half, box.Min.Y - half, box.Min.Z),
                        new XYZ(box.Max.X + half, box.Max.Y + half, box.Min.Z),
                        new XYZ(box.Min.X - half, box.Max.Y + half, box.Min.Z)
                    };
                    for (int i = 0; i < corners.Length; i++)
                    {
                        Line line = Line.CreateBound(corners[i], corners[(i + 1) % corners.Length]);
                        Wall wall = Wall.Create(document, line, wallType.Id, level.Id, box.Max.Z - box.Min.Z, box.Min.Z - level.Elevation, false, false);
                        ModelInstance mould = components.CreateComponentInstance(wall.UniqueId, define);
                        if (host != null)
                        {
                            mould.SetParent(host);
                            host.AddChild(mould);
                        }
                        components.AddComponentInstance(mould);
                    }
                }
                transaction.Commit();
            }
            FailedIds = failed;
            IsSucceed = failed.Count < ids.Count;
        }

        /// <summary>The basic wall type of the mould's thickness (made from the first basic type once).</summary>
        private static WallType BrickWallType(Document document, double width, string name)
        {
            var types = new FilteredElementCollector(document).OfClass(typeof(WallType)).Cast<WallType>().ToList();
            var existing = types.FirstOrDefault(t => t.Name == name);
            if (existing != null) return existing;
            var basic = types.FirstOrDefault(t => t.Kind == WallKind.Basic);
            if (basic == null) return null;
            var type = basic.Duplicate(name) as WallType;
            var structure = type.GetCompoundStructure();
            if (structure != null)
            {
                structure.SetLayerWidth(structure.GetFirstCoreLayerIndex(), width);
                type.SetCompoundStructure(structure);
            }
            return type;
        }

        /// <summary>The highest level at or below the height, else the lowest level.</summary>
        private static Level LevelBelow(Document document, double z)
        {
            var levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            return levels.LastOrDefault(l => l.Elevation <= z + 1e-6) ?? levels.FirstOrDefault();
        }
    }
}
