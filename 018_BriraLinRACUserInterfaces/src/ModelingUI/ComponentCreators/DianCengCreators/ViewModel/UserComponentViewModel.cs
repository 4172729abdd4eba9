/*
 * Beds structural foundations with floor slabs, one per layer, stacked downward from each
 * foundation's bottom. The confirm command gathers the foundations of the chosen kinds, then
 * creates the slabs in one transaction from the layers in ViewSetDictionary. It removes a
 * foundation's earlier beddings, then registers each new slab as a bedding component whose parent
 * is the foundation's component. ViewSetDictionary is static and filled from the window's layers
 * on first read, so later reads return the same list until it is set or re-read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using ConstructType = BriraLin.RAC.Core.DB.Component.ConstructType;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    /// <summary>
    /// The bedding (垫层) as made: the layers it was last made with (ViewSetDictionary) and the
    /// command that beds the chosen foundation kinds with the window's layers, stacked downward
    /// from each foundation's bottom and beyond it by the edge distance, each the project's 垫层
    /// component under the foundation's (a foundation's earlier bedding gives way).
    /// </summary>
    public static class UserComponentViewModel
    {
        /// <summary>
        /// Layer thicknesses and edge distances are in millimetres, while Revit lengths are in
        /// feet; for example, 100 mm divided by 304.8 gives about 0.328 ft.
        /// </summary>
        private const double MmPerFoot = 304.8;

        private static IList<DianCengLevelViewModel> viewSetDictionary;

        /// <summary>
        /// The command can run only when at least one foundation kind is chosen; a null or empty
        /// collection disables it.
        /// </summary>
        private static readonly DelegateCommand<ObservableCollection<ConstructType>> confirmCommand =
            new DelegateCommand<ObservableCollection<ConstructType>>(Confirm, kinds => kinds != null && kinds.Count > 0);

        /// <summary>The layers the bedding was last made with (at first, the window's).</summary>
        public static IList<DianCengLevelViewModel> ViewSetDictionary
        {
            get
            {
                // Filled lazily from the window on first read, so the window must be available
                // before anything reads it.
                if (viewSetDictionary == null)
                {
                    GetViewSetDictionary();
                }
                return viewSetDictionary;
            }
            set { viewSetDictionary = value; }
        }

        public static DelegateCommand<ObservableCollection<ConstructType>> ConfirmCommand
        {
            get { return confirmCommand; }
        }

        /// <summary>Reads the window's layers as those the bedding is made with.</summary>
        public static void GetViewSetDictionary()
        {
            DianCengSettingsViewModel settings = Window.DianCengSettingsViewModel;
            viewSetDictionary = settings == null ? new List<DianCengLevelViewModel>() : settings.DianCengLevels.ToList();
        }

        private static DianCengCreationViewModel Window
        {
            // The window's view model comes from the MEF container on each access.
            get { return MefContainer.Container.GetExportedValue<DianCengCreationViewModel>(); }
        }

        private static void Confirm(ObservableCollection<ConstructType> kinds)
        {
            DianCengCreationViewModel window = Window;
            IRevitModelManager manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            var wrapper = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            Document document = wrapper == null ? null : wrapper.RvtDocument;
            if (document == null)
            {
                MessageBox.Show("请先打开工程项目", "垫层");
                return;
            }
            // With AutoLayout the whole document is searched; otherwise only elements visible in
            // the active view.
            FilteredElementCollector collector = window.AutoLayout ? new FilteredElementCollector(document) : new FilteredElementCollector(document, document.ActiveView.Id);
            IList<Element> foundations = collector.WhereElementIsNotElementType().Where(e => IsOfKinds(e, kinds)).ToList();
            IList<ModelInstance> made = Create(document, model, foundations, ViewSetDictionary);
            window.IsConfirmed = true;
            MessageBox.Show("已创建垫层" + made.Count + "块", "垫层");
        }

        /// <summary>The element is a foundation of one of the kinds (坑基: an isolated foundation, as 独基).</summary>
        private static bool IsOfKinds(Element element, IList<ConstructType> kinds)
        {
            // Only the structural foundation category counts: a Floor there is a slab foundation,
            // a FamilyInstance is an independent or pit foundation, and anything else is treated
            // as a strip footing.
            if (element == null || element.Category == null || element.Category.Id.IntegerValue != (int)BuiltInCategory.OST_StructuralFoundation) return false;
            if (element is Floor) return kinds.Contains(ConstructType.IsSlab);
            if (element is FamilyInstance) return kinds.Contains(ConstructType.IsIndependentFoundation) || kinds.Contains(ConstructType.IsPitFoundation);
            return kinds.Contains(ConstructType.IsStripFooting);
        }

        /// <summary>Beds the foundations with the layers; inside a transaction of its own.</summary>
        private static IList<ModelInstance> Create(Document document, IRevitModel model, IEnumerable<Element> foundations, IEnumerable<DianCengLevelViewModel> levels)
        {
            var made = new List<ModelInstance>();
            // Only layers marked for layout are used, in DianCengOrder, so the lowest order lies
            // directly under the foundation.
            var layers = levels.Where(l => l.IsLayout).OrderBy(l => l.DianCengOrder).ToList();
            var storeys = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            IModelComponentManager components = model.ModelComponentManager;
            using (var transaction = new Transaction(document, "创建垫层"))
            {
                transaction.Start();
                foreach (Element foundation in foundations)
                {
                    // The bottom of the foundation's bounding box is where the first layer's top
                    // goes; a foundation with no box is skipped.
                    BoundingBoxXYZ box = foundation.get_BoundingBox(null);
                    if (box == null) continue;
                    // Without a component for the foundation, old beddings are not removed and the
                    // new ones get no parent.
                    ModelInstance host = components.GetModelInstances(foundation.UniqueId).FirstOrDefault();
                    if (host != null)
                    {
                        // ToList finishes the query before any removal happens; each old bedding
                        // leaves both the component manager and the document.
                        foreach (ModelInstance old in components.GetComponentInstances(ComponentType.DianCeng).Where(b => b.ParentId == host.Id).ToList())
                        {
                            components.RemoveComponentInstance(old);
                            Element element = document.GetElement(old.RvtId);
                            if (element != null) document.Delete(element.Id);
                        }
                    }
                    double top = box.Min.Z;
                    foreach (DianCengLevelViewModel layer in layers)
                    {
                        double thickness = layer.Thickness / MmPerFoot;
                        double edge = layer.EdgeDistanceMm / MmPerFoot;
                        // Picks the highest storey at or below this layer's bottom, or else the
                        // lowest storey. Example: top 0 ft, thickness 0.328 ft, storeys at -3 and
                        // 0: the storey at -3 is chosen.
                        Level level = storeys.LastOrDefault(l => l.Elevation <= top - thickness + 1e-6) ?? storeys.FirstOrDefault();
                        FloorType type = BeddingType(document, layer);
                        // Without a storey or a floor type, the remaining layers of this
                        // foundation are not made.
                        if (level == null || type == null) break;
                        var outline = new CurveArray();
                        var p = new[]
                        {
                            new XYZ(box.Min.X - edge, box.Min.Y - edge, level.Elevation), new XYZ(box.Max.X + edge, box.Min.Y - edge, level.Elevation),
                            new XYZ(box.Max.X + edge, box.Max.Y + edge, level.Elevation), new XYZ(box.Min.X - edge, box.Max.Y + edge, level.Elevation)
                        };
                        // The modulo closes the rectangle, joining the fourth corner back to the
                        // first.
                        for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(p[i], p[(i + 1) % 4]));
                        Floor floor = document.Create.NewFloor(outline, type, level, false);
                        Parameter offset = floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
                        // The slab's height offset puts its top at the current top; in the example
                        // above, 0 - (-3) = 3 ft.
                        if (offset != null && !offset.IsReadOnly) offset.Set(top - level.Elevation);
                        made.Add(Register(model, floor, level, layer, host));
                        // The next layer's top is this layer's bottom.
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
            // The project storey is matched by the Revit level id written as a string; when none
            // matches, Guid.Empty is used.
            var projectLayer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
            Guid layerId = projectLayer == null ? Guid.Empty : projectLayer.Id;
            string name = "垫层" + layer.DianCengOrder + " " + layer.Material;
            // A define is reused per storey and name, such as "垫层1 X" for order 1 and material X;
            // a new one is made when none exists or the found one is not a bedding.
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
                // ChildrenIds is created before AddChild when the host has none yet.
                if (host.ChildrenIds == null) host.ChildrenIds = new List<Guid>();
                host.AddChild(bedding);
            }
            components.AddComponentInstance(bedding);
            return bedding;
        }

        /// <summary>The floor type of the layer's thickness (made from the first floor type once).</summary>
        private static FloorType BeddingType(Document document, DianCengLevelViewModel layer)
        {
            // One floor type per material and thickness, such as "垫层 X 100mm"; later layers reuse
            // it by name.
            string name = "垫层 " + layer.Material + " " + layer.Thickness + "mm";
            var types = new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>().ToList();
            FloorType existing = types.FirstOrDefault(t => t.Name == name);
            // With no floor types in the document, null is returned and Create stops that
            // foundation's layers.
            if (existing != null || types.Count == 0) return existing;
            var made = types[0].Duplicate(name) as FloorType;
            CompoundStructure structure = made == null ? null : made.GetCompoundStructure();
            if (structure != null)
            {
                // The copied type's core layer gets the layer's thickness in feet.
                structure.SetLayerWidth(structure.GetFirstCoreLayerIndex(), layer.Thickness / MmPerFoot);
                made.SetCompoundStructure(structure);
            }
            return made;
        }
    }
}
