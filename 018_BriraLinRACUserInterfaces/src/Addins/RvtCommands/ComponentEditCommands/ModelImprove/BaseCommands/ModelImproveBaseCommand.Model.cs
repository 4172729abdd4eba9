using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.Log;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
    /// <summary>
    /// The document, the project model and the geometry the model-improve commands work with.
    /// </summary>
    public abstract partial class ModelImproveBaseCommand
    {
        private ModelImproveService baseModelService;

        /// <summary>
        /// The document the command works on.
        /// </summary>
        protected Document Document
        {
            get { return this.RvtDocument; }
        }

        internal Document CommandDocument
        {
            get { return this.RvtDocument; }
        }

        internal IList<BuiltInCategory> IntersectsCategoriesOf
        {
            get { return this.IntersectsCategories; }
        }

        /// <summary>
        /// The components of the current project model, as the command changes them.
        /// </summary>
        protected ModelImproveService BaseModelService
        {
            get { return this.baseModelService ?? (this.baseModelService = new ModelImproveService(this)); }
        }

        protected ModelImproveService ModelExtension
        {
            get { return this.BaseModelService; }
        }

        /// <summary>
        /// The id of the element; the invalid id for anything else.
        /// </summary>
        protected static ElementId ConvertToId(object value)
        {
            var element = value as Element;
            return element == null ? ElementId.InvalidElementId : element.Id;
        }

        protected void ShowBalloonTip(string title, string text)
        {
            LogWriter.ShowBalloonTip(title, text);
        }

        /// <summary>
        /// Progress of the work, written to the log.
        /// </summary>
        protected void Report(int current, int total, string message)
        {
            LogUtil.Info(string.Format("{0}: {1}/{2} {3}", this.TransactionName, current, total, message));
        }

        /// <summary>
        /// The points where the line enters or leaves the element's solids.
        /// </summary>
        protected IEnumerable<XYZ> GetGeometryElementCurveIntersects(Element element, Line line) {
            if (element == null || line == null)
                return Enumerable.Empty<XYZ>();
            var geometry = element.get_Geometry(new Options());
            if (geometry == null)
                return Enumerable.Empty<XYZ>();
            return geometry.OfType<Solid>().Where(s => s.Volume > 0)
                .SelectMany(s => {
                    var intersection = this.GetSolidCurveIntersection(s, line);
                    return intersection == null ? Enumerable.Empty<XYZ>() : Enumerable.Range(0, intersection.SegmentCount).SelectMany(i => this.GetGeometryCurvePoints(intersection.GetCurveSegment(i)));
                })
                .ToList();
        }

        /// <summary>
        /// The first solid with a volume in the geometry; null when there is none.
        /// </summary>
        protected Solid GetSolid(GeometryElement geometry) {
            return geometry == null ? null : geometry.OfType<Solid>().FirstOrDefault(s => s.Volume > 0);
        }

        protected Solid GetSolid(Solid solid) {
            return solid != null && solid.Volume > 0 ? solid : null;
        }

        protected SolidCurveIntersection GetSolidCurveIntersection(Solid solid, Curve curve) {
            if (solid == null || curve == null)
                return null;
            return solid.IntersectWithCurve(curve, new SolidCurveIntersectionOptions());
        }

        /// <summary>
        /// The end points of the curve.
        /// </summary>
        protected IEnumerable<XYZ> GetGeometryCurvePoints(Curve curve) {
            return curve == null ? Enumerable.Empty<XYZ>() : new[] { curve.GetEndPoint(0), curve.GetEndPoint(1) };
        }

        /// <summary>
        /// The parameter on the second line of the point where the two meet; NaN when they do not.
        /// </summary>
        protected double GetSimpleCurveIntersect(Line line, Line other) {
            IntersectionResultArray results;
            if (line.Intersect(other, out results) != SetComparisonResult.Overlap || results == null || results.Size == 0)
                return double.NaN;
            return other.Project(results.get_Item(0).XYZPoint).Parameter;
        }
    }

    /// <summary>
    /// The current project model's components of the document a model-improve command works on:
    /// the model instances of its elements (by their unique ids) and their defines.
    /// </summary>
    public class ModelImproveService
    {
        private readonly ModelImproveBaseCommand command;

        public ModelImproveService(ModelImproveBaseCommand command) {
            this.command = command;
        }

        public ModelImproveService Instances {
            get { return this; }
        }

        public ModelImproveService Types {
            get { return this; }
        }

        public ModelImproveService ComponentsException {
            get { return this; }
        }

        private Document Document {
            get { return this.command.CommandDocument; }
        }

        private IModelComponentManager Manager {
            get {
                var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
                if (model == null)
                    throw new InvalidOperationException("当前文档没有工程模型");
                return model.ModelComponentManager;
            }
        }

        /// <summary>
        /// The element of a unique id, or of an element id (a stored instance's RvtId).
        /// </summary>
        private Element ElementOf(string id) {
            int number;
            return this.Document.GetElement(id) ?? (int.TryParse(id, out number) ? this.Document.GetElement(new ElementId(number)) : null);
        }

        private IList<ModelInstance> InstancesOf(string uniqueId) {
            var element = this.ElementOf(uniqueId);
            return element == null ? new List<ModelInstance>() : this.Manager.GetModelInstances(element.Id.IntegerValue.ToString());
        }

        /// <summary>
        /// The element's model instance; null when it has none.
        /// </summary>
        public ModelInstance TryGetTargetModelInstance(string uniqueId) {
            return this.InstancesOf(uniqueId).FirstOrDefault();
        }

        /// <summary>
        /// Removes the stored instances of the instance's element (RvtId: its unique id) that have
        /// its define; all of them when it names none.
        /// </summary>
        public void DeleteInstance(ModelInstance instance) {
            foreach (var stored in this.InstancesOf(instance.RvtId).Where(i => instance.ComponentDef == null || i.ComponentDef == null || i.ComponentDef.Id == instance.ComponentDef.Id).ToList())
                this.Manager.RemoveComponentInstance(stored);
        }

        /// <summary>
        /// The define of the element's model instance; null when it has none.
        /// </summary>
        public ModelDefine GetComponentTypeByElement(Element element) {
            var instance = this.Manager.GetModelInstances(element.Id.IntegerValue.ToString()).FirstOrDefault();
            return instance == null ? null : instance.ComponentDef as ModelDefine;
        }

        /// <summary>
        /// A new define of the source's layer and type under the name, kept in the project model.
        /// </summary>
        public ModelDefine CopyModelType(ModelDefine source, string name) {
            if (source == null)
                return null;
            var define = this.Manager.CreateComponentDefine(name, source.LayerId, source.TypeId, source.Remark);
            this.Manager.AddComponentDefine(define);
            return define;
        }

        /// <summary>
        /// Stores an instance of the target's element and define, in the source's layer.
        /// </summary>
        public ModelInstance CopyModelInstance(ModelInstance source, ModelInstance target) {
            var element = this.ElementOf(target.RvtId);
            if (element == null || !(target.ComponentDef is ModelDefine))
                return null;
            var instance = this.Manager.CreateComponentInstance(element.Id.IntegerValue.ToString(), (ModelDefine)target.ComponentDef);
            this.Manager.AddComponentInstance(instance);
            return instance;
        }

        /// <summary>
        /// The elements of the command's categories that the curve (or the element, when no curve
        /// is given) runs into, the element itself left out.
        /// </summary>
        public IList<Element> GetObstructionElements(Element element, Curve curve) {
            var categories = this.command.IntersectsCategoriesOf;
            if (categories == null || categories.Count == 0)
                return null;
            var box = curve == null ? element.get_BoundingBox(null) : new BoundingBoxXYZ {
                Min = new XYZ(Math.Min(curve.GetEndPoint(0).X, curve.GetEndPoint(1).X), Math.Min(curve.GetEndPoint(0).Y, curve.GetEndPoint(1).Y), Math.Min(curve.GetEndPoint(0).Z, curve.GetEndPoint(1).Z)),
                Max = new XYZ(Math.Max(curve.GetEndPoint(0).X, curve.GetEndPoint(1).X), Math.Max(curve.GetEndPoint(0).Y, curve.GetEndPoint(1).Y), Math.Max(curve.GetEndPoint(0).Z, curve.GetEndPoint(1).Z))
            };
            if (box == null)
                return new List<Element>();
            return new FilteredElementCollector(this.Document).WhereElementIsNotElementType()
                .WherePasses(new BoundingBoxIntersectsFilter(new Outline(box.Min, box.Max)))
                .WherePasses(new LogicalOrFilter(categories.Select(c => (Autodesk.Revit.DB.ElementFilter)new ElementCategoryFilter(c)).ToList()))
                .Where(e => e.Id != element.Id)
                .ToList();
        }

        /// <summary>
        /// The line member's location changes: its instances are marked changed (hash value 0)
        /// so that the next calculation analyses them again.
        /// </summary>
        public void RemoveComponentByLocationCurve(Element element) {
            foreach (var instance in this.Manager.GetModelInstances(element.Id.IntegerValue.ToString()))
                instance.HashValue = 0;
        }
    }
}
