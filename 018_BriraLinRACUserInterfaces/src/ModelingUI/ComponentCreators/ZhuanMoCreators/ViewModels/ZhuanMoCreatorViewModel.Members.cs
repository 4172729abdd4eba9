using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Utility.Helper;
using BriraLin.RvtWrapper.Core.DB;
using IElement = BriraLin.RvtWrapper.Core.DB.IElement;
using ILine = BriraLin.RvtWrapper.Core.DB.ILine;
using XYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels
{
    /// <summary>
    /// The faces of a component's geometry.
    /// </summary>
    public class IFaceArray : List<Face>
    {
        public void Append(Face face)
        {
            Add(face);
        }
    }

    /// <summary>
    /// The other half of the brick-mould (砖胎模) creator: the project's managers it works with, the
    /// foundations the window chose, the moulds laid out round them (brick walls of the mould's
    /// thickness, as high as the foundation, each a brick-mould component under the foundation's).
    /// </summary>
    public partial class ZhuanMoCreatorViewModel
    {
        private const double MmPerFoot = 304.8;

        private IModelComponentManager _componentManager
        {
            get { return _revitModelManager == null || _revitModelManager.ActiveRevitModel == null ? null : _revitModelManager.ActiveRevitModel.ModelComponentManager; }
        }

        private IPropertyManager _propertyManager
        {
            get { return _revitModelManager == null || _revitModelManager.ActiveRevitModel == null ? null : _revitModelManager.ActiveRevitModel.ComponentPropertyMgr; }
        }

        /// <summary>
        /// The element is a foundation of a chosen kind: a raft (floor), an independent foundation
        /// (family instance) or a strip foundation.
        /// </summary>
        public bool IsChosenFoundation(Element element)
        {
            if (element == null || element.Category == null) return false;
            if (element.Category.Id.IntegerValue != (int)Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFoundation) return false;
            if (element is Floor) return IsFaBanChecked;
            if (element is FamilyInstance) return IsDuJiChecked;
            return IsTiaoJiChecked;
        }

        /// <summary>
        /// Lays the moulds out round the chosen foundations of the document's active view.
        /// </summary>
        public void AutoLayoutZhuanMo(IDocument document)
        {
            Document host = DocumentHelper.getDocument(document);
            if (host == null || host.ActiveView == null) return;
            var foundations = new FilteredElementCollector(host, host.ActiveView.Id).WhereElementIsNotElementType().Where(IsChosenFoundation).ToList();
            AutoLayoutZhuanMo(host, foundations, (done, total, text) => { });
        }

        /// <summary>
        /// The project's brick-mould components.
        /// </summary>
        private IEnumerable<ModelInstance> GetAllZhuanMoDefine(IDocument document)
        {
            return _componentManager == null ? new List<ModelInstance>() : _componentManager.GetComponentInstances(ComponentType.ZhuanMo);
        }

        /// <summary>
        /// The mould's members: the component's element at the point (its direction turned by the
        /// angle, degrees, about the vertical), and the fitting it goes with.
        /// </summary>
        private Dictionary<IElement, XYZ> CreateZhuanMoModel(IElement element, XYZ location, XYZ direction, bool first, double angle, XYZ turn,
            double moveDistance, bool reversed, ILine curve, double distanceA, double distanceB, IElement fitting)
        {
            var members = new Dictionary<IElement, XYZ>();
            if (element == null) return members;
            double radians = angle * Math.PI / 180;
            XYZ along = direction ?? turn ?? new XYZ(1, 0, 0);
            if (reversed) along = along.Negate();
            members.Add(element, new XYZ(along.X * Math.Cos(radians) - along.Y * Math.Sin(radians), along.X * Math.Sin(radians) + along.Y * Math.Cos(radians), along.Z));
            if (fitting != null && !members.ContainsKey(fitting))
            {
                members.Add(fitting, turn ?? along);
            }
            return members;
        }

        /// <summary>
        /// Each foundation's plan outline, pushed out by half the mould's thickness (as the window
        /// last set it), is walled with brick walls from its bottom to its top; the walls are the
        /// project's brick-mould components on the foundation's level's storey, under the
        /// foundation's component. The foundations no mould could be made for are the failed ones.
        /// </summary>
        private void LayoutMoulds(Document document, IList<Element> ids, Action<int, int, string> action)
        {
            FailedIds = new List<ElementId>();
            IsSucceed = false;
            var model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            if (ids == null || ids.Count == 0 || model == null) return;
            var components = model.ModelComponentManager;
            double width = ZhuanMoSettings.Default.ZhuanMoLength;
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
                    if (action != null) action(++done, ids.Count, foundation.Name);
                    BoundingBoxXYZ box = foundation.get_BoundingBox(null);
                    Level level = LevelBelow(document, box == null ? 0 : box.Min.Z);
                    var layer = level == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
                    if (box == null || wallType == null || level == null || layer == null || box.Max.Z - box.Min.Z <= 0)
                    {
                        failed.Add(foundation.Id);
                        continue;
                    }
                    var define = components.GetComponentDefine(layer.Id, defineName);
                    if (define == null)
                    {
                        define = components.CreateComponentDefine(defineName, layer.Id, ComponentType.ZhuanMo);
                        components.AddComponentDefine(define);
                    }
                    ModelInstance host = components.GetModelInstances(foundation.UniqueId).FirstOrDefault();
                    double half = width / 2;
                    var corners = new[]
                    {
                        new Autodesk.Revit.DB.XYZ(box.Min.X - half, box.Min.Y - half, box.Min.Z),
                        new Autodesk.Revit.DB.XYZ(box.Max.X + half, box.Min.Y - half, box.Min.Z),
                        new Autodesk.Revit.DB.XYZ(box.Max.X + half, box.Max.Y + half, box.Min.Z),
                        new Autodesk.Revit.DB.XYZ(box.Min.X - half, box.Max.Y + half, box.Min.Z)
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

        /// <summary>
        /// The basic wall type of the mould's thickness (made from the first basic type once).
        /// </summary>
        private static WallType BrickWallType(Document document, double width, string name)
        {
            var types = new FilteredElementCollector(document).OfClass(typeof(WallType)).Cast<WallType>().ToList();
            var existing = types.FirstOrDefault(t => t.Name == name);
            if (existing != null) return existing;
            var basic = types.FirstOrDefault(t => t.Kind == Autodesk.Revit.DB.WallKind.Basic);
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

        /// <summary>
        /// The highest level at or below the height, else the lowest level.
        /// </summary>
        private static Level LevelBelow(Document document, double z)
        {
            var levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            return levels.LastOrDefault(l => l.Elevation <= z + 1e-6) ?? levels.FirstOrDefault();
        }
    }
}
