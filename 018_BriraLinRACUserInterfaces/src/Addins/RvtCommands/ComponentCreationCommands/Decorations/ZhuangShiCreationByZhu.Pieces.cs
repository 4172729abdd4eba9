/*
 * Builds column-face decoration pieces from a picked face and floor outlines, and keeps the shared
 * state they need in static fields. TryReloadProject must set RevitApplication.Current before
 * anything reads ActiveDoc, and a face must be picked through GetSelectorInstance before
 * GetSelectedFace can return it. Floor top-face loops become Profiles, which are ordered along the
 * face normal and wrapped as Layers. A ZhuShiInstance carries a finish type, a parent and an
 * outline, and its SeatValue gives the height span from the face's edges. SaveComponentInstance
 * registers the piece under a per-layer define, and PieceCreator extrudes the outline as a
 * DirectShape linked back to the piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// Decoration pieces of a column face (柱装饰): the picked face of a component, the outlines of
    /// three picked floors ordered along the face's normal (the layers), and per layer a decoration
    /// component of the chosen finish type under the picked component, seated on the active level
    /// and standing as high as the face; each is drawn as a solid of its outline.
    /// </summary>
    public partial class ZhuangShiCreationByZhu
    {
        /// <summary>The decorations belong to the open project; without one the command stops.</summary>
        private void TryReloadProject()
        {
            // ActiveDoc dereferences this static field, so any call that reaches ActiveDoc before
            // this assignment throws a null reference.
            RevitApplication.Current = BriraLinUIApp;
            if (RevitApplication.ActiveModel == null)
            {
                throw new ExchangeAbortPromptException("请先打开工程项目，再创建装饰");
            }
        }

        /// <summary>
        /// The command's application and the open project, kept here rather than on the command, so that the pieces
        /// below reach them without loading the command (its window's field is WPF-typed).
        /// </summary>
        internal static class RevitApplication
        {
            /// <summary>
            /// This is shared by every piece below and is set only by TryReloadProject.
            /// </summary>
            internal static UIApplication Current;

            public static IRevitModel ActiveModel
            {
                get
                {
                    // The active model is looked up again on every read. It is null when the MEF
                    // container or the model manager is missing, and that null makes
                    // TryReloadProject stop the command.
                    var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                    return manager == null ? null : manager.ActiveRevitModel;
                }
            }

            public static Document ActiveDoc
            {
                get { return Current.ActiveUIDocument.Document; }
            }
        }

        /// <summary>The component whose face was picked.</summary>
        internal class SelectedInstance
        {
            public string InstanceId { get; set; }
        }

        internal static class InstanceService
        {
            /// <summary>
            /// This is written by GetSelectorInstance and read by GetSelectedFace, and each new
            /// pick replaces it. It stays null until a face has been picked.
            /// </summary>
            internal static Reference LastFace;

            public static ModelInstance GetInstance(string rvtId)
            {
                // Returns the first instance the manager lists for the id, or null when it lists
                // none.
                return RevitApplication.ActiveModel.ModelComponentManager.GetModelInstances(rvtId).FirstOrDefault();
            }

            public static Face GetSelectedFace(UIApplication application)
            {
                if (LastFace == null) return null;
                // The stored reference is resolved in the current active document. A deleted
                // element, or geometry that is not a Face, gives null.
                Element element = application.ActiveUIDocument.Document.GetElement(LastFace);
                return element == null ? null : element.GetGeometryObjectFromReference(LastFace) as Face;
            }

            /// <summary>The piece becomes a component of its type on its level's layer, under the picked component.</summary>
            public static ZhuShiInstance SaveComponentInstance(ZhuShiInstance piece)
            {
                var model = RevitApplication.ActiveModel;
                var manager = model.ModelComponentManager;
                Level level = piece.ConstrainRelation.Level;
                // Layers are matched by comparing their RvtId with the level's integer id written
                // as text; for example, a level with id 311 matches a layer whose RvtId is "311".
                string levelId = level == null ? null : level.Id.IntegerValue.ToString();
                var layer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == levelId);
                if (layer == null)
                {
                    throw new ExchangeAbortPromptException("当前标高没有对应的楼层，无法创建装饰");
                }
                // The define name is the prefix joined to the finish type's string form.
                string name = "柱装饰-" + piece.DecorationType;
                // Defines are looked up by layer and name, and one is created only when none
                // exists. Pieces of the same finish on the same layer therefore share one define.
                ModelDefine define = manager.GetComponentDefine(layer.Id, name);
                if (define == null)
                {
                    define = manager.CreateComponentDefine(name, layer.Id, piece.DecorationType);
                    manager.AddComponentDefine(define);
                }
                piece.ComponentDef = define;
                // The parent link is recorded on both sides, from child to parent and from parent
                // to child.
                if (piece.ParentInstance != null)
                {
                    piece.SetParent(piece.ParentInstance);
                    piece.ParentInstance.AddChild(piece);
                }
                // Registration happens last, so the piece already carries its define and parent
                // when the manager receives it.
                manager.AddComponentInstance(piece);
                return piece;
            }
        }

        /// <summary>A face and its outer edges.</summary>
        internal class SetFace
        {
            private readonly Face face;

            private SetFace(Face face)
            {
                this.face = face;
            }

            public static SetFace GetSetFaceByFace(Face face, Transform transform)
            {
                if (face == null)
                {
                    // A missing face stops the command with a prompt instead of failing later on a
                    // null.
                    throw new ExchangeAbortPromptException("没有取得所选的面");
                }
                return new SetFace(face);
            }

            public bool IsPlanar
            {
                get { return face is PlanarFace; }
            }

            public Face GetFace()
            {
                return face;
            }

            public IList<Curve> GetEdges()
            {
                // Only the first edge loop is used, and a face with no loops yields an empty list.
                var loop = face.GetEdgesAsCurveLoops().FirstOrDefault();
                return loop == null ? new List<Curve>() : loop.ToList();
            }
        }

        internal class SelectByClassAndCategory : ISelectionFilter
        {
            private readonly Type elementClass;

            public SelectByClassAndCategory(Type elementClass)
            {
                this.elementClass = elementClass;
            }

            public bool AllowElement(Element elem)
            {
                // Elements of the given class, or of any class derived from it, pass the filter;
                // every reference is allowed.
                return elem != null && elementClass.IsInstanceOfType(elem);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }

        internal static class NewCommon
        {
            public static Element SearchComponentOrZhuOrShouOrKuangOrZhuangShi(ElementId id)
            {
                // This reads the active document through RevitApplication, so it also depends on
                // Current being set.
                return RevitApplication.ActiveDoc.GetElement(id);
            }
        }

        /// <summary>A floor's outline (its top face's edge loops).</summary>
        internal class FloorSketch
        {
            public IList<CurveLoop> Profile { get; set; }
        }

        internal class Profile
        {
            public Profile(IList<CurveLoop> loops)
            {
                Loops = loops;
            }

            public IList<CurveLoop> Loops { get; private set; }

            /// <summary>The mean of the outline's curve ends.</summary>
            public XYZ Centre
            {
                get
                {
                    // Each curve contributes its start point, so a closed loop counts each vertex
                    // once. For example, square corners (0,0), (2,0), (2,2) and (0,2) give a
                    // centre of (1,1). With no curves the centre is the origin.
                    var points = Loops.SelectMany(l => l).Select(c => c.GetEndPoint(0)).ToList();
                    if (points.Count == 0) return XYZ.Zero;
                    return new XYZ(points.Average(p => p.X), points.Average(p => p.Y), points.Average(p => p.Z));
                }
            }
        }

        /// <summary>The outlines in order along the face's normal (then upward).</summary>
        internal static class SetEdge
        {
            public static IList<Profile> Acquire(IEnumerable<Profile> profiles, XYZ normal)
            {
                // Outlines without loops are dropped. The rest are sorted by how far their centre
                // lies along the normal, with height breaking ties. For example, with normal
                // (1,0,0), centres at x=2 and x=5 come out in that order.
                return profiles.Where(p => p.Loops.Count > 0)
                    .OrderBy(p => p.Centre.DotProduct(normal)).ThenBy(p => p.Centre.Z).ToList();
            }
        }

        internal class FloorLayers
        {
            public List<Layer> UnderlyLayer { get; set; }
        }

        internal static class SetFloor
        {
            public static FloorLayers Acquire(IList<Profile> ordered, XYZ normal)
            {
                // One Layer is made per outline, keeping the given order.
                return new FloorLayers { UnderlyLayer = ordered.Select(p => new Layer(p)).ToList() };
            }
        }

        /// <summary>One floor outline the decoration follows.</summary>
        internal class Layer
        {
            public Layer(Profile profile)
            {
                Profile = profile;
            }

            public Profile Profile { get; private set; }

            public LayerFace GetPlanarFace()
            {
                // Each call wraps the same loop list in a new LayerFace.
                return new LayerFace(Profile.Loops);
            }
        }

        internal class LayerFace
        {
            private readonly IList<CurveLoop> loops;

            public LayerFace(IList<CurveLoop> loops)
            {
                this.loops = loops;
            }

            public IList<CurveLoop> GetTransformedCurveLoops()
            {
                // The stored loops are returned as they are; no transform is applied here.
                return loops;
            }
        }

        /// <summary>Where a piece stands: from the level up over the face's height, along its layer.</summary>
        internal class SeatValue
        {
            public SeatValue(IList<Curve> faceEdges, Level level)
            {
                Level = level;
                Layers = new List<Layer>();
                // Bottom and Top are the lowest and highest Z values of all edge ends. For
                // example, edges between Z 3.0 and 6.5 give a seat from 3.0 to 6.5.
                var zs = faceEdges.SelectMany(c => new[] { c.GetEndPoint(0).Z, c.GetEndPoint(1).Z }).ToList();
                // With no edges, Bottom falls back to the level's elevation, or to 0 without a
                // level. Top then equals Bottom, and that zero height makes PieceCreator create
                // nothing.
                Bottom = zs.Count == 0 ? (level == null ? 0 : level.Elevation) : zs.Min();
                Top = zs.Count == 0 ? Bottom : zs.Max();
            }

            public Level Level { get; private set; }

            public List<Layer> Layers { get; private set; }

            public double Bottom { get; private set; }

            public double Top { get; private set; }
        }

        /// <summary>A decoration piece: its finish type, the component it dresses, its outline.</summary>
        internal class ZhuShiInstance : ModelInstance
        {
            public ZhuShiInstance(ComponentType type, ModelInstance parent, List<CurveArray> outline)
            {
                DecorationType = type;
                ParentInstance = parent;
                Outline = outline;
            }

            public ComponentType DecorationType { get; private set; }

            public ModelInstance ParentInstance { get; private set; }

            public List<CurveArray> Outline { get; private set; }

            public SeatValue ConstrainRelation { get; set; }

            public double InnerWearLayerThickness { get; private set; }

            public double OuterWearLayerThickness { get; private set; }

            public void SetValidWearLayerThickness(double inner, double outer)
            {
                // Negative thicknesses are clamped to zero; for example, inputs (-0.1, 0.02) are
                // stored as (0, 0.02).
                InnerWearLayerThickness = Math.Max(0, inner);
                OuterWearLayerThickness = Math.Max(0, outer);
            }
        }

        internal static class CreatorFactory
        {
            public static PieceCreator CreateDefaultCreatorOfTimberColumn(Document document, ZhuShiInstance piece)
            {
                // Every piece gets the same plain creator, whatever the component kind.
                return new PieceCreator(document, piece);
            }
        }

        /// <summary>Draws a piece as a generic-model solid of its outline from its seat's bottom to top.</summary>
        internal class PieceCreator
        {
            private readonly Document document;
            private readonly ZhuShiInstance piece;

            public PieceCreator(Document document, ZhuShiInstance piece)
            {
                this.document = document;
                this.piece = piece;
            }

            public Element Create()
            {
                SeatValue seat = piece.ConstrainRelation;
                double height = seat.Top - seat.Bottom;
                var loops = piece.Outline.Select(a => CurveLoop.Create(a.Cast<Curve>().ToList())).ToList();
                // An empty outline or a non-positive height returns null without touching the
                // document.
                if (loops.Count == 0 || height <= 0) return null;
                // The outline's plane is taken from the start Z of the first loop's first curve.
                // Every loop is moved by Bottom minus that Z; for example, an outline at z=10 with
                // Bottom 3 is shifted down by 7.
                double z = loops[0].First().GetEndPoint(0).Z;
                var placed = loops.Select(l => CurveLoop.CreateViaTransform(l, Transform.CreateTranslation(new XYZ(0, 0, seat.Bottom - z)))).ToList();
                // The solid is extruded straight up by the seat's height, so it spans exactly
                // Bottom to Top.
                Solid solid = GeometryCreationUtilities.CreateExtrusionGeometry(placed, XYZ.BasisZ, height);
                // Like any other change to the document, creating the shape needs an open
                // transaction.
                DirectShape shape = DirectShape.CreateElement(document, new ElementId(BuiltInCategory.OST_GenericModel));
                shape.SetShape(new List<GeometryObject> { solid });
                // The piece's model instance is tied to the new shape through the shape's
                // UniqueId.
                RevitApplication.ActiveModel.ModelComponentManager.ModifyModelInstanceRvtId(piece, shape.UniqueId);
                return shape;
            }
        }
    }

    internal static class ZhuangShiCreationByZhuExtensions
    {
        /// <summary>Picks a face of a component; the face is kept for GetSelectedFace.</summary>
        public static ZhuangShiCreationByZhu.SelectedInstance GetSelectorInstance(this UIApplication application)
        {
            // PickObject waits for the user to pick a face, and cancelling the pick throws an
            // OperationCanceledException that ends this call.
            Reference face = application.ActiveUIDocument.Selection.PickObject(ObjectType.Face, "请选取构件的一个面。");
            ZhuangShiCreationByZhu.InstanceService.LastFace = face;
            Element element = application.ActiveUIDocument.Document.GetElement(face);
            // The id stored is the picked element's UniqueId, or null when the reference no longer
            // resolves.
            return new ZhuangShiCreationByZhu.SelectedInstance { InstanceId = element == null ? null : element.UniqueId };
        }

        /// <summary>The active view's level; the lowest level when the view has none.</summary>
        public static Level GetLevel(this UIApplication application)
        {
            Document document = application.ActiveUIDocument.Document;
            Level level = document.ActiveView == null ? null : document.ActiveView.GenLevel;
            // This returns the active view's own level when it has one, otherwise the lowest level
            // by elevation, and null when the document has no levels.
            return level ?? new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).FirstOrDefault();
        }

        public static ZhuangShiCreationByZhu.FloorSketch GetSketch(this Floor floor)
        {
            var loops = new List<CurveLoop>();
            // Only the first top face is read, so a floor without one yields an empty outline,
            // which SetEdge.Acquire later drops.
            Reference top = HostObjectUtils.GetTopFaces(floor).FirstOrDefault();
            var face = top == null ? null : floor.GetGeometryObjectFromReference(top) as Face;
            if (face != null)
            {
                loops.AddRange(face.GetEdgesAsCurveLoops());
            }
            return new ZhuangShiCreationByZhu.FloorSketch { Profile = loops };
        }

        public static List<CurveArray> FlattenToCurveArrays(this IList<CurveLoop> loops)
        {
            // One CurveArray is made per loop, with curves appended in loop order.
            // PieceCreator.Create rebuilds CurveLoops from these arrays in the same order.
            return loops.Select(l =>
            {
                var curveArray = new CurveArray();
                foreach (Curve c in l) curveArray.Append(c);
                return curveArray;
            }).ToList();
        }
    }
}
