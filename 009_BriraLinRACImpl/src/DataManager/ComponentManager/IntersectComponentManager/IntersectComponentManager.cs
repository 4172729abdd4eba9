/*
 * Keeps one intersection record per model instance, keyed by a Guid, and answers on-demand queries
 * for which instances intersect a given instance or solid. Instance-based queries look up the
 * instance's solid through the model's component manager and pass it to the shared
 * SolidIntersectAnalyzer, then optionally filter the hits by component type.
 * InitializeIntersectComponents clears the registry, adds an empty record for every supplied
 * instance, and then hands the same grouped instances, progress callback and timer to the
 * CategoryModelCreator. Cancellation is a flag that registration checks between instances and that
 * OnCanceled copies into the three helper objects.
 */
namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.Core.RacRule.RuleNameCollection;
    using BriraLin.RvtWrapper.RvtAdapter.DBUtility;
    using BriraLin.Framework.Utils;

    using App.Creation.Categories;
    using App.Creation.Groups;


    public class IntersectComponentManager : IIntersectComponentManager
    {
        #region [Field]

        private static readonly object syncRoot = new object();

        /// <summary>
        /// Backs IsCanceled; RegisterComponents reads it before each instance, and OnCanceled
        /// copies it into the helpers.
        /// </summary>
        private bool isCanceled;
        /// <summary>
        /// Holds at most one record per Guid: both AddIntersectComponents and
        /// GetOrCreateIntersectComponents leave an existing entry in place.
        /// </summary>
        private readonly IDictionary<Guid, IntersectComponents> componentIntersects;

        private readonly IRevitModel revitModel;
        private readonly CategoryModelCreator componentCache;
        private readonly GroupOutlineCreator modelInstanceSource;
        /// <summary>
        /// Created with the same model as this manager; every solid-based query in this class goes
        /// through it.
        /// </summary>
        private readonly SolidIntersectAnalyzer solidIntersectCalculator;

        #endregion [Field]

        #region [Constructor]

        public IntersectComponentManager(IRevitModel docModel)
        {
            componentIntersects = new Dictionary<Guid, IntersectComponents>();

            revitModel = docModel;
            componentCache = new CategoryModelCreator();
            modelInstanceSource = new GroupOutlineCreator();
            solidIntersectCalculator = new SolidIntersectAnalyzer(docModel);
        }

        #endregion [Constructor]

        #region [Property]

        /// <summary>
        /// The setter only stores the flag; the helper objects see a new value only after
        /// OnCanceled runs.
        /// </summary>
        public bool IsCanceled
        {
            get { return isCanceled;  }
            set { isCanceled = value; }
        }

        #endregion [Property]

        #region [Interface Implementation]

        /// <summary>
        /// Resolves the instance to its solid and delegates to the solid overload with the default
        /// offset, so a missing or zero-volume solid yields null rather than an empty list.
        /// </summary>
        public IList<ModelInstance> GetIntersectComponents(ModelInstance refIns)
        {
            var solid = revitModel.ModelComponentManager.GetModelInstanceSolid(refIns);

            return GetIntersectComponents(solid);
        }

        public IList<ModelInstance> GetIntersectComponents(ModelInstance refIns, ComponentType typeId)
        {
            var solid = revitModel.ModelComponentManager.GetModelInstanceSolid(refIns);

            return GetIntersectComponents(solid, typeId);
        }

        /// <summary>
        /// An IList argument binds to the IEnumerable&lt;ComponentType&gt; overload, with the
        /// default offset.
        /// </summary>
        public IList<ModelInstance> GetIntersectComponents(ModelInstance refIns, IList<ComponentType> typeIds)
        {
            var solid = revitModel.ModelComponentManager.GetModelInstanceSolid(refIns);

            return GetIntersectComponents(solid, typeIds);
        }

        /// <summary>
        /// Returns null before the analyzer is called when the solid is null or its volume is zero;
        /// offset is passed to the analyzer unchanged.
        /// </summary>
        public IList<ModelInstance> GetIntersectComponents(ISolid refSolid, double offset = 0.00328083989501312)
        {
            if (refSolid == null) return null;
            if (refSolid.Volume.IsZero()) return null;

            return solidIntersectCalculator.GetIntersectComponents(refSolid, offset);
        }

        public IList<ModelInstance> GetIntersectComponents(ISolid refSolid, ComponentType typeId, double offset = 0.00328083989501312)
        {
            if (refSolid == null) return null;
            if (refSolid.Volume.IsZero()) return null;

            var intersects = solidIntersectCalculator.GetIntersectComponents(refSolid, offset);
            if (intersects == null) return null;

            // Null means there was no usable solid or the analyzer gave null; an empty list means
            // there were hits but none of typeId.
            return intersects.Where(i => i.ComponentType == typeId).ToList();
        }

        public IList<ModelInstance> GetIntersectComponents(ISolid refSolid, IEnumerable<ComponentType> typeIds, double offset = 0.00328083989501312)
        {
            if (refSolid == null) return null;
            if (refSolid.Volume.IsZero()) return null;

            var intersects = solidIntersectCalculator.GetIntersectComponents(refSolid, offset);
            if (intersects == null) return null;

            // Tests each hit with Contains on typeIds, so an empty typeIds gives an empty list.
            // For example, with hits of types X, Y and X and typeIds {X}, two instances are
            // returned.
            return intersects.Where(i => typeIds.Contains(i.ComponentType)).ToList();
        }

        public IList<IntersectComponents> GetAllIntersectComponents()
        {
            // Returns a new list of the current records, so later Add, Remove or Clear calls do
            // not change a list already returned.
            return componentIntersects.Values.ToList();
        }

        public void AddIntersectComponents(IntersectComponents element)
        {
            // The first record added for an ElemId is kept; a later record with the same ElemId is
            // dropped without error.
            if (componentIntersects.ContainsKey(element.ElemId)) return;

            componentIntersects.Add(element.ElemId, element);
        }

        public void RemoveIntersectComponents(ModelInstance element)
        {
            // Records are keyed by the instance's id, the same key used by every lookup in this
            // class.
            var key = element.Id;
            if (componentIntersects.ContainsKey(key) == false) return;

            componentIntersects.Remove(key);
        }

        public void Clear()
        {
            componentIntersects.Clear();
        }

        public void InitializeIntersectComponents(IDictionary<ComponentType, IList<ModelInstance>> filteredComponents,
                                                  Action<int, int, string, string> increment, BriraLin.RAC.Core.Calculate.CalculateEngine.Timer.Timers timer)
        {
            // Clearing first means no record from an earlier run survives into this one.
            Clear();

            ProcessIntersects(filteredComponents, increment, timer);
        }

        #endregion [Interface Implementation]

        #region [Intersect Collection]

        private void RegisterComponents(IDictionary<ComponentType, IList<ModelInstance>> refComponents)
        {
            // Flattens every type's list, so an instance listed under two types still gets a
            // single record, because GetOrCreateIntersectComponents reuses the existing one.
            foreach (var refIns in refComponents.Values.SelectMany(i => i))
            {
                // Stopping here leaves records only for the instances visited so far;
                // ProcessIntersects then goes on to the CategoryModelCreator call.
                if (IsCanceled) return;

                GetOrCreateIntersectComponents(refIns);
            }
        }

        private void ProcessIntersects(IDictionary<ComponentType, IList<ModelInstance>> refComponents, Action<int, int, string, string> increment, BriraLin.RAC.Core.Calculate.CalculateEngine.Timer.Timers timer)
        {
            RegisterComponents(refComponents);

            // The full grouped input, progress callback and timer are handed on unchanged after
            // registration.
            componentCache.UnionProcessWithIntersector(refComponents, increment, timer);
        }

        /// <summary>
        /// Merges the instances that intersect refIns into collection, grouped by component type
        /// and keyed by instance id. It returns without change when the solid is missing or has
        /// zero volume, or when the analyzer returns null.
        /// </summary>
        private void CollectIntersectInstances(ModelInstance refIns, IDictionary<ComponentType, IDictionary<Guid, ModelInstance>> collection)
        {
            ISolid refSolid = revitModel.ModelComponentManager.GetModelInstanceSolid(refIns);
            if (refSolid == null) return;
            if (refSolid.Volume.IsZero()) return;

            IList<ModelInstance> compInses = solidIntersectCalculator.GetIntersectComponents(refSolid);
            if (compInses == null) return;

            foreach (var compIns in compInses)
            {
                // Hits of an excluded type, and opening adjust bodies, are left out before any
                // grouping.
                if (IsExcludedType(compIns)) continue;
                if (IsOpeningAdjustBody(compIns)) continue;

                var compKey = compIns.Id;

                IDictionary<Guid, ModelInstance> intersectInstances;
                ComponentType typeId = compIns.ComponentType;
                if (collection.TryGetValue(typeId, out intersectInstances))
                {
                    // Makes repeated calls accumulate without duplicates: if instance A of type T
                    // was added for one reference instance, finding A again from another adds
                    // nothing.
                    if (intersectInstances.ContainsKey(compKey)) continue;

                    intersectInstances.Add(compKey, compIns);

                    continue;
                }

                // This is the first hit of this type, so its inner dictionary is created with the
                // hit already in it.
                intersectInstances = new Dictionary<Guid, ModelInstance>();
                intersectInstances.Add(compKey, compIns);

                collection.Add(typeId, intersectInstances);
            }
        }

        private bool IsOpeningAdjustBody(ModelInstance refIns)
        {
            // Yields true only when the parameter exists and reads as a true bool; a missing or
            // unreadable value counts as false.
            if (!refIns.Instance.ContainsKey(ParameterNameCollection.RAC_OPENING_Adjust_Body))
            {
                return false;
            }

            bool value;
            if (!refIns.Instance.GetValue<bool>(ParameterNameCollection.RAC_OPENING_Adjust_Body, out value))
            {
                return false;
            }

            return value;
        }

        private bool IsExcludedType(ModelInstance refIns)
        {
            return refIns.IsExcludeType();
        }

        #endregion [Intersect Collection]

        #region [Event Handler]

        /// <summary>
        /// Pushes the current flag to the CategoryModelCreator, the GroupOutlineCreator and the
        /// analyzer, so it must run after IsCanceled has been set.
        /// </summary>
        private void OnCanceled(object sender, EventArgs e)
        {
            componentCache.IsCanceled = IsCanceled;
            modelInstanceSource.IsCanceled = IsCanceled;
            solidIntersectCalculator.IsCanceled = IsCanceled;
        }

        private void OnComponentChanged(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
            // Only Updated and Deleted are handled; an Updated instance gets a record if it lacks
            // one, and an existing record is not changed.
            switch (e.Status)
            {
                case ComponentEventStatus.Updated: GetOrCreateIntersectComponents(e.ComponentInstance); break;
                case ComponentEventStatus.Deleted: RemoveComponentIntersects(e.ComponentInstance); break;
            }
        }

        #endregion [Event Handler]

        #region [Tool Function]

        /// <summary>
        /// Returns the existing record for the instance's id, or adds and returns a new one built
        /// with a null second argument.
        /// </summary>
        private IntersectComponents GetOrCreateIntersectComponents(ModelInstance refIns)
        {
            var key = refIns.Id;

            IntersectComponents comp;
            if (componentIntersects.TryGetValue(key, out comp)) return comp;

            comp = new IntersectComponents(key, null);
            componentIntersects.Add(key, comp);

            return comp;
        }

        private void RemoveComponentIntersects(ModelInstance refIns)
        {
            var key = refIns.Id;

            IntersectComponents compResult;
            // An instance with no record needs no work.
            if (!componentIntersects.TryGetValue(key, out compResult)) return;

            var clearedInstances = new List<ModelInstance>();
            foreach (var set in compResult.IterSolidsProxiesData)
            {
                var typeId = set.Key;

                foreach (var solidsData in set.Value.Values)
                {
                    var iterator = solidsData.GetEnumerator();
                    while (iterator.MoveNext())
                    {
                        var currInstance = iterator.Current.Key;

                        var targetInstances = componentIntersects[currInstance.Id].IterSolidsProxiesData;
                        if (targetInstances.ContainsKey(typeId)) continue;

                        clearedInstances.Add(currInstance);
                    }
                }
            }
        }

        private void UpdateComponentIntersects(ModelInstance targetIns)
        {
            var solid = revitModel.ModelComponentManager.GetModelInstanceSolid(targetIns);
            if (solid == null) return;
            if (solid.Volume.IsZero()) return;

            Dictionary<ComponentType, IDictionary<Guid, ModelInstance>> collection;
            collection = new Dictionary<ComponentType, IDictionary<Guid, ModelInstance>>();

            foreach (var keyValue in componentIntersects)
            {
                var current = keyValue.Value.Instance;
                if (solid.Equals(revitModel.ModelComponentManager.GetModelInstanceSolid(current))) continue;

                CollectIntersectInstances(current, collection);
            }
        }

        private void RefreshComponentIntersects(ModelInstance refIns)
        {

        }

        #endregion [Tool Function]
    }
}
