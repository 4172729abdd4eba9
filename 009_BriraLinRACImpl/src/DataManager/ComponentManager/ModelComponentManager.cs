/*
 * Extends the generic store with group defines and group instances kept in their own dictionaries,
 * and links each model instance to a document element through its RvtId unique-id text. Elements
 * are resolved through the model's ModelDoc, and every lookup yields null when there is no model
 * or document. The Create methods build objects without storing them, so callers must pass them to
 * the matching Add method. Changes to an instance's element id or define raise events that carry
 * the old values. A 32-bit FNV-1a hash over the instance's element, type, define, box and solid
 * volume summarises what a calculation reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    /// <summary>
    /// The model components of a project: defines and instances mapped from the document's
    /// elements (by their unique ids), and the groups of them.
    /// </summary>
    public class ModelComponentManager : BaseComponentManager<ModelDefine, ModelInstance>, IModelComponentManager
    {
        /// <summary>
        /// May be null; Document then returns null and element lookups give nothing.
        /// </summary>
        private readonly IRevitModel _revitModel;
        private readonly IDictionary<Guid, GroupDefine> _groupDefines = new Dictionary<Guid, GroupDefine>();
        private readonly IDictionary<Guid, GroupInstance> _groupInstances = new Dictionary<Guid, GroupInstance>();

        public ModelComponentManager(IRevitModel revitModel)
        {
            _revitModel = revitModel;
        }

        public event EventHandler<ModelInstanceRvtIdModifyEventArgs> ModelInstanceRvtIdModified;
        public event EventHandler<ModelInstanceDefModifyEventArgs> ModelInstanceDefModified;

        private IDocument Document
        {
            get { return _revitModel == null ? null : _revitModel.ModelDoc; }
        }

        /// <summary>
        /// A define with no element (a template) in the layer; it is not added.
        /// </summary>
        public ModelDefine CreateComponentDefine(string name, Guid layerId, ComponentType componentType, string remark = "")
        {
            // Not stored; AddComponentDefine must be called to keep it.
            return new ModelDefine(null, layerId, componentType) { Name = name, Remark = remark };
        }

        public void RemoveRelationShip(ModelInstance instance)
        {
            // Guid.Empty means no parent, and the parent is looked up only among this manager's
            // instances. ParentId is cleared even when the parent is not found.
            var parent = instance.ParentId == Guid.Empty ? null : GetComponentInstance(instance.ParentId);
            if (parent != null && parent.ChildrenIds != null)
                parent.ChildrenIds.Remove(instance.Id);
            instance.ParentId = Guid.Empty;
        }

        /// <summary>
        /// An instance of the define standing for the element with the unique id; it is not added.
        /// </summary>
        public ModelInstance CreateComponentInstance(string rvtElemId, ModelDefine define)
        {
            // ChildrenIds starts as an empty list, so later RemoveRelationShip calls on children
            // can remove from it.
            var instance = new ModelInstance { ComponentDef = define, RvtId = rvtElemId, ChildrenIds = new List<Guid>() };
            // The element is resolved once, here. Name is copied from it only when it is found;
            // otherwise Name stays as constructed.
            instance.Instance = rvtElemId == null || Document == null ? null : Document.GetElement(rvtElemId);
            if (instance.Instance != null)
                instance.Name = instance.Instance.Name;
            return instance;
        }

        public ModelDefine GetModelDefine(Guid layerId, IElement element)
        {
            // Matches on element.UniqueId, which is the text stored in RvtId.
            return Defines.Values.FirstOrDefault(d => d.LayerId == layerId && d.RvtId == element.UniqueId);
        }

        public ModelInstance GetModelInstance(IElement element)
        {
            // Searches across all layers and returns the first instance with that unique id in
            // dictionary order.
            return Instances.Values.FirstOrDefault(i => i.RvtId == element.UniqueId);
        }

        public void ModifyModelInstanceRvtId(ModelInstance instance, string rvtId)
        {
            var oldRvtId = instance.RvtId;
            // Both elements are looked up before RvtId changes, so the event can carry the old and
            // new integer ids, with -1 for an element that cannot be found.
            var oldElement = oldRvtId == null || Document == null ? null : Document.GetElement(oldRvtId);
            var newElement = rvtId == null || Document == null ? null : Document.GetElement(rvtId);
            instance.RvtId = rvtId;
            // The cached element is replaced even with null; GetRevitElement then falls back to
            // looking up RvtId in the document.
            instance.Instance = newElement;
            ModelInstanceRvtIdModified?.Invoke(this, new ModelInstanceRvtIdModifyEventArgs { ComponentInstance = instance, OldRvtId = oldRvtId,
                OldElementId = oldElement == null ? -1 : oldElement.Id.IntegerValue, NewElementId = newElement == null ? -1 : newElement.Id.IntegerValue });
        }

        public void ModifyModelInstanceDefine(ModelInstance instance, ModelDefine newDefine)
        {
            // The as cast yields null when the old define is not a ModelDefine, and the event then
            // carries null.
            var oldDefine = instance.ComponentDef as ModelDefine;
            instance.ComponentDef = newDefine;
            ModelInstanceDefModified?.Invoke(this, new ModelInstanceDefModifyEventArgs { ComponentInstance = instance, OldComponentDef = oldDefine });
        }

        public void RemoveComponentInstances(string rvtId)
        {
            // GetModelInstances returns a copied list, so removing from Instances during this loop
            // does not disturb the iteration.
            foreach (var instance in GetModelInstances(rvtId))
                RemoveComponentInstance(instance);
        }

        public IList<ModelInstance> GetModelInstances(string rvtId)
        {
            // A null rvtId matches the instances that have no element.
            return Instances.Values.Where(i => i.RvtId == rvtId).ToList();
        }

        /// <summary>
        /// The largest solid of the instance's element; null without one.
        /// </summary>
        public ISolid GetModelInstanceSolid(ModelInstance instance)
        {
            var element = GetRevitElement(instance);
            var geometry = element == null ? null : element.get_Geometry();
            // Only solids listed directly in the geometry are considered; zero-volume solids are
            // skipped and the one with the largest volume wins.
            return geometry == null ? null : geometry.OfType<ISolid>().Where(s => s.Volume > 0).OrderByDescending(s => s.Volume).FirstOrDefault();
        }

        /// <summary>
        /// A hash of what the calculation reads of the instance: its element, type, define, box and
        /// volume; it changes when the model does.
        /// </summary>
        public uint CalculateModelInstanceHashValue(ModelInstance instance)
        {
            var element = GetRevitElement(instance);
            var box = element == null ? null : element.get_BoundingBox(null);
            var solid = GetModelInstanceSolid(instance);
            // Joins the fields with a separator. A missing box corner becomes empty text and a
            // missing solid becomes 0. Doubles are turned into text with the current culture's
            // number format.
            var text = string.Join("|",
                instance.RvtId, instance.ComponentType, instance.ComponentDef == null ? Guid.Empty : instance.ComponentDef.Id,
                box == null || box.Min == null ? "" : box.Min.X + "," + box.Min.Y + "," + box.Min.Z,
                box == null || box.Max == null ? "" : box.Max.X + "," + box.Max.Y + "," + box.Max.Z,
                solid == null ? 0 : solid.Volume);
            // FNV-1a with the 32-bit offset basis and prime; uint arithmetic wraps by default. For
            // example, the text "a" hashes to 0xE40C292C.
            var hash = 2166136261;
            foreach (var c in text)
                hash = (hash ^ c) * 16777619;
            return hash;
        }

        public void ModifyModelInstanceLayer(ModelInstance instance, Guid layerId)
        {
            // This changes the shared define, so every instance using it moves layer too. It does
            // nothing when the instance has no define.
            if (instance.ComponentDef != null)
                instance.ComponentDef.LayerId = layerId;
        }

        public GroupDefine CreateGroupDefine(string name, Guid layerId, string remark = "")
        {
            // Not stored; AddGroupDefine must be called to keep it.
            return new GroupDefine { LayerId = layerId };
        }

        public void AddGroupDefine(GroupDefine define)
        {
            // Unlike the base store's methods, the group methods raise no events.
            _groupDefines[define.Id] = define;
        }

        public void RemoveGroupDefine(GroupDefine define)
        {
            _groupDefines.Remove(define.Id);
        }

        public GroupDefine GetGroupDefine(Guid defId)
        {
            GroupDefine define;
            return _groupDefines.TryGetValue(defId, out define) ? define : null;
        }

        public GroupDefine GetGroupDefine(IElement element)
        {
            return _groupDefines.Values.FirstOrDefault(d => d.RvtId == element.UniqueId);
        }

        public IList<GroupDefine> GetAllGroupDefine()
        {
            return _groupDefines.Values.ToList();
        }

        public IEnumerable<GroupDefine> GetGroupDefinesByLayer(Guid layerId)
        {
            return _groupDefines.Values.Where(d => d.LayerId == layerId).ToList();
        }

        public GroupInstance CreateGroupInstance(string rvtElemId, GroupDefine define)
        {
            return new GroupInstance(define) { RvtId = rvtElemId };
        }

        public void AddGroupInstance(GroupInstance instance)
        {
            _groupInstances[instance.Id] = instance;
        }

        public void RemoveGroupInstance(GroupInstance instance)
        {
            _groupInstances.Remove(instance.Id);
        }

        public GroupInstance GetGroupInstance(Guid instId)
        {
            GroupInstance instance;
            return _groupInstances.TryGetValue(instId, out instance) ? instance : null;
        }

        public GroupInstance GetGroupInstance(IElement element)
        {
            return _groupInstances.Values.FirstOrDefault(i => i.RvtId == element.UniqueId);
        }

        public IList<GroupInstance> GetAllGroupInstance()
        {
            return _groupInstances.Values.ToList();
        }

        public IEnumerable<GroupInstance> GetGroupInstancesByLayer(Guid layerId)
        {
            // Group instances without a GroupDefine are left out.
            return _groupInstances.Values.Where(i => i.GroupDefine != null && i.GroupDefine.LayerId == layerId).ToList();
        }

        public IElement GetRevitElement(ModelInstance instance)
        {
            // The element cached at creation or by ModifyModelInstanceRvtId is preferred;
            // otherwise the document is asked again on each call.
            if (instance.Instance != null)
                return instance.Instance;
            return instance.RvtId == null || Document == null ? null : Document.GetElement(instance.RvtId);
        }

        public IElement GetRevitElement(string guid, string rvtId)
        {
            Guid id;
            // If the text is not a Guid or names no stored instance, the element is looked up
            // directly by rvtId.
            var instance = Guid.TryParse(guid, out id) ? GetComponentInstance(id) : null;
            if (instance != null)
                return GetRevitElement(instance);
            return rvtId == null || Document == null ? null : Document.GetElement(rvtId);
        }

        public IEnumerable<IElement> GetRevitElementsByType(ComponentType componentType)
        {
            // Instances whose element cannot be resolved are dropped from the result.
            return GetComponentInstances(componentType).Select(GetRevitElement).Where(e => e != null).ToList();
        }

        public override void Clear()
        {
            // The groups are emptied before base.Clear raises ComponentCleared, so handlers see
            // them gone as well.
            _groupDefines.Clear();
            _groupInstances.Clear();
            base.Clear();
        }
    }
}
