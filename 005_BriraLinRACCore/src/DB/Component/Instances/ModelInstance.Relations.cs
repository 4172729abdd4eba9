using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance : IInstanceContainer
    {
        /// <summary>
        /// The component's relations: the openings (doors, windows, holes) its element hosts and
        /// the components it holds as sub-components (its children).
        /// </summary>
        public InstanceRelations Relations
        {
            get { return new InstanceRelations(this); }
        }
    }

    /// <summary>
    /// A component that holds others (openings, sub-components).
    /// </summary>
    public interface IInstanceContainer
    {
        InstanceRelations Relations { get; }
    }

    /// <summary>
    /// One relation of a component to another: Inst is the related component.
    /// </summary>
    public class InstanceRelation
    {
        public InstanceRelation(string name, ModelInstance inst)
        {
            Name = name;
            Inst = inst;
        }

        public string Name { get; private set; }

        public ModelInstance Inst { get; private set; }

        public virtual bool IsOpeningLike
        {
            get { return false; }
        }
    }

    public enum OpenningType
    {
        Door,
        Window,
        RectangleOpening,
        Hole,
    }

    /// <summary>
    /// An opening the container's element hosts: its kind, its outline on the host (model units),
    /// its width along the host and its depth through it (model units).
    /// </summary>
    public class Opening : InstanceRelation
    {
        public Opening(ModelInstance inst, object container)
            : base("Opening", inst)
        {
            Container = container;
        }

        public override bool IsOpeningLike
        {
            get { return true; }
        }

        public OpenningType OpeningType { get; set; }

        public IList<XYZ> Path { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        public object Container { get; private set; }
    }

    /// <summary>
    /// The relations of one component, read from its element and the active project's components.
    /// </summary>
    public class InstanceRelations
    {
        public const string SubComponent = "IsSubComponent";

        private readonly ModelInstance _owner;

        public InstanceRelations(ModelInstance owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The relations that pass the filter: the openings of the owner's element, then its
        /// sub-components.
        /// </summary>
        public IEnumerable<InstanceRelation> AdvanceQuery(Func<InstanceRelation, bool> filter)
        {
            return Openings().Concat(Query(SubComponent).Select(c => new InstanceRelation(SubComponent, c))).Where(filter);
        }

        /// <summary>
        /// The components related to the owner by the named relation (IsSubComponent: its
        /// children); none for other names.
        /// </summary>
        public IEnumerable<ModelInstance> Query(string relation)
        {
            if (relation != SubComponent || _owner.ChildrenIds == null || _owner.ChildrenIds.Count == 0)
            {
                return Enumerable.Empty<ModelInstance>();
            }
            var components = ActiveComponents();
            if (components == null)
            {
                return Enumerable.Empty<ModelInstance>();
            }
            return _owner.ChildrenIds.Select(components.GetComponentInstance).Where(c => c != null).ToList();
        }

        private IEnumerable<InstanceRelation> Openings()
        {
            var host = _owner.Instance as IHostObject;
            if (host == null || host.Document == null)
            {
                yield break;
            }
            var components = ActiveComponents();
            foreach (IElementId id in host.FindInserts(true, true, true, true))
            {
                IElement element = host.Document.GetElement(id);
                if (element == null)
                {
                    continue;
                }
                ModelInstance inst = components == null ? null : components.GetModelInstance(element);
                var opening = new Opening(inst ?? new ModelInstance { Instance = element, RvtId = element.UniqueId }, _owner)
                {
                    OpeningType = KindOf(element),
                };
                IBoundingBoxXYZ box = element.get_BoundingBox(null);
                var wall = host as IWall;
                if (box != null)
                {
                    XYZ along = wall != null && wall.Orientation != null ? new XYZ(-wall.Orientation.Y, wall.Orientation.X, 0.0) : new XYZ(1.0, 0.0, 0.0);
                    XYZ diagonal = box.Max - box.Min;
                    opening.Width = Math.Abs(diagonal.X * along.X + diagonal.Y * along.Y);
                    opening.Depth = wall != null ? wall.Width : Math.Abs(diagonal.X * along.Y - diagonal.Y * along.X);
                    opening.Path = new List<XYZ>
                    {
                        box.Min, new XYZ(box.Max.X, box.Max.Y, box.Min.Z), box.Max, new XYZ(box.Min.X, box.Min.Y, box.Max.Z),
                    };
                }
                yield return opening;
            }
        }

        private static OpenningType KindOf(IElement element)
        {
            string category = element.Category == null ? null : element.Category.Name;
            if (element.Category != null && element.Category.Id != null)
            {
                var builtIn = (BuiltInCategory)element.Category.Id.IntegerValue;
                if (builtIn == BuiltInCategory.OST_Doors) return OpenningType.Door;
                if (builtIn == BuiltInCategory.OST_Windows) return OpenningType.Window;
            }
            return element is IOpening || category == "矩形洞口" ? OpenningType.RectangleOpening : OpenningType.Hole;
        }

        private static Core.ComponentManager.IModelComponentManager ActiveComponents()
        {
            if (MefContainer.Container == null)
            {
                return null;
            }
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelComponentManager;
        }
    }
}
