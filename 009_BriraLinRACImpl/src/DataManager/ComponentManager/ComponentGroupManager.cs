/*
 * Holds one shared registry of component groups, component classes and construct types, exported
 * through MEF. AddComponentClass keeps two class indexes in step: a per-group list and a
 * dictionary keyed by TypeId. Lookups by type, by name and by property read from those indexes.
 * Property lookups first expand a type into itself plus all its base types through
 * GetTypeHierarchy. Construct types are read from the nested dictionary exposed by ConstructTypes,
 * and the class also converts enum lists to and from comma-separated text.
 */
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using ConstructType = BriraLin.RAC.Core.DB.Component.ConstructType;
using System;
using System.Linq;
using System.Text;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    using Property = BriraLin.RAC.Core.DB.Property;

    [Export(typeof (IComponentGroupManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentGroupManager : IComponentGroupManager
    {
        /// <summary>
        /// Keyed by GroupId; AddComponentGroup uses Dictionary.Add, so registering a second group
        /// with the same GroupId throws ArgumentException.
        /// </summary>
        private IDictionary<ComponentGroupID, ComponentGroup> m_Groups;
        /// <summary>
        /// Per-group class lists; every class added through AddComponentClass appears both here and
        /// in the TypeId index below.
        /// </summary>
        private IDictionary<ComponentGroupID, IList<ComponentClass>> m_ComponentClasses;
        /// <summary>
        /// One class per TypeId, a rule AddComponentClass enforces by rejecting a TypeId that is
        /// already registered.
        /// </summary>
        private IDictionary<ComponentType, ComponentClass> m_ComponentClassesByTypes;
        /// <summary>
        /// Nested as group, then component type, then that type's construct types; the lookups
        /// below flatten all groups.
        /// </summary>
        private IDictionary<ComponentGroupID, IDictionary<ComponentType, IList<ConstructType>>> m_ConstructTypes;

        public ComponentGroupManager()
        {
            m_Groups = new Dictionary<ComponentGroupID, ComponentGroup>();
            m_ComponentClasses = new Dictionary<ComponentGroupID, IList<ComponentClass>>();
            m_ComponentClassesByTypes = new Dictionary<ComponentType, ComponentClass>();
            m_ConstructTypes = new Dictionary<ComponentGroupID, IDictionary<ComponentType, IList<ConstructType>>>();
        }

        public IDictionary<ComponentGroupID, ComponentGroup> Groups
        {
            get { return m_Groups; }
            private set { m_Groups = value; }
        }

        public IDictionary<ComponentGroupID, IList<ComponentClass>> ComponentClasses
        {
            get { return m_ComponentClasses; }
            private set { m_ComponentClasses = value; }
        }

        public IDictionary<ComponentType, ComponentClass> ComponentClassesByTypes
        {
            get { return m_ComponentClassesByTypes; }
            private set { m_ComponentClassesByTypes = value; }
        }

        public IDictionary<ComponentClass, ComponentType> Components
        {
            // Builds a new dictionary on every read, so edits to the result never reach the
            // manager. Distinct prevents ToDictionary from throwing if the same class object sits
            // under two types.
            get { return m_ComponentClassesByTypes.Values.Distinct().ToDictionary(c => c, c => c.TypeId); }
        }

        public IDictionary<ComponentGroupID, IDictionary<ComponentType, IList<ConstructType>>> ConstructTypes
        {
            get { return m_ConstructTypes; }
            private set { m_ConstructTypes = value; }
        }

        public ComponentGroup GetGroup(ComponentGroupID c)
        {
            return Groups.GetVal(c);
        }

        public void AddComponentGroup(ComponentGroup c)
        {
            Groups.Add(c.GroupId, c);
        }

        /// <summary>
        /// Component types must be unique: a second class with an already registered TypeId is
        /// rejected and false returned, leaving both indexes unchanged.
        /// </summary>
        public bool AddComponentClass(ComponentClass c)
        {
            if (GetComponent(c.TypeId) != null)
            {
                return false;
            }

            // The group's list is created on its first class; the group itself need not be
            // registered in Groups, since nothing checks that.
            if (ComponentClasses.ContainsKey(c.GroupId) == false)
            {
                ComponentClasses.Add(c.GroupId, new List<ComponentClass>());
            }

            // Stores the caller's object, so a pile class keeps its added properties and the
            // properties attached to it later show through.
            var newComponent = c;

            ComponentClasses[c.GroupId].Add(newComponent);
            ComponentClassesByTypes.Add(c.TypeId, newComponent);
            return true;
        }

        public ComponentClass GetComponent(ComponentType c)
        {
            return ComponentClassesByTypes.GetVal(c);
        }

        /// <summary>
        /// Linear scan over all groups; returns the first class whose Name matches
        /// exactly, or null when none does.
        /// </summary>
        public ComponentClass GetComponent(string c)
        {
            // Uses ordinal, case-sensitive string equality. If several groups hold the same Name,
            // the winner follows the dictionary's enumeration order.
            return ComponentClasses.SelectMany(e => e.Value).Where(i => i.Name == c).FirstOrDefault();
        }

        /// <summary>
        /// Searches the type itself first, then its base types in hierarchy order, so a property on
        /// the derived type wins over one of the same Name further up.
        /// </summary>
        public Property.PropertyItem GetProperty(ComponentType c, string e)
        {
            // Every type in the hierarchy has a registered class, because GetTypeHierarchy skips
            // unknown types. That keeps GetComponent from yielding null before Properties is read.
            var componentType = GetTypeHierarchy(c);
            var ss = (from items in componentType
                    select GetComponent(items))
                     .SelectMany(item => item.Properties.Values)
                     .Where(items => items.Name == e);

            return ss.FirstOrDefault();
        }

        /// <summary>
        /// Lists the derived type's properties first, then those of each base. Properties with the
        /// same Name at several levels all appear, with no de-duplication.
        /// </summary>
        public IList<Property.PropertyItem> GetProperties(ComponentType c)
        {
            var componentType = GetTypeHierarchy(c);
            var ss = (from items in componentType
                    select GetComponent(items))
                     .SelectMany(item => item.Properties.Values);

            return ss.ToList();
        }

        /// <summary>
        /// Walks the hierarchy depth first: the type, then each base's full hierarchy in BaseTypes
        /// order. With A based on B and C, both based on D, the walk gives A,B,D,C,D, and Distinct
        /// keeps first occurrences, so the result is A,B,D,C. An unknown type or base contributes
        /// nothing.
        /// </summary>
        private IList<ComponentType> GetTypeHierarchy(ComponentType c)
        {
            var componentType = new List<ComponentType>();
            var component = GetComponent(c);

            if (component == null)
            {
                return componentType;
            }

            componentType.Add(c);

            if (component.BaseTypes == null)
            {
                return componentType;
            }

            foreach (var item in component.BaseTypes)
            {
                componentType.AddRange(GetTypeHierarchy(item));
            }

            return componentType.Distinct().ToList();
        }

        public ConstructType GetConstructType(ConstructTypeID c)
        {
            // Searches every group and component type. A construct type listed under several
            // component types returns its first occurrence, or null when none matches.
            return m_ConstructTypes.SelectMany(e => e.Value.SelectMany(i => i.Value)).Where(i => i.TypeId == c).FirstOrDefault();
        }

        public ConstructType GetConstructType(string c)
        {
            // Matches Name with case-sensitive equality, using the same flattened search order as
            // the ID overload.
            return m_ConstructTypes.SelectMany(e => e.Value.SelectMany(i => i.Value)).Where(i => i.Name == c).FirstOrDefault();
        }

        public IList<ConstructType> GetConstructTypes(ComponentType c)
        {
            // Returns the list from the first group, in enumeration order, that maps this
            // component type, or null if none does. The stored list itself is returned, so
            // changing it changes the registry.
            for (int i = 0; i < ConstructTypes.Count; ++i)
            {
                if (ConstructTypes[ConstructTypes.Keys.ElementAt(i)].ContainsKey(c))
                {
                    return ConstructTypes[ConstructTypes.Keys.ElementAt(i)][c];
                }
            }

            return null;
        }

        public string ConvertComponentTypesToString(IList<ComponentType> c)
        {
            var strBuilder = new StringBuilder();

            foreach (var item in c)
            {
                strBuilder.Append(item.ToString());
                strBuilder.Append(",");
            }

            if (strBuilder.Length != 0)
            {
                // Drops the trailing comma, so A and B give "A,B", and an empty list gives "".
                strBuilder.Length--;
            }

            return strBuilder.ToString();
        }

        public IList<ComponentType> ConvertStringToComponentTypes(string c)
        {
            // This is not a full inverse of the method above. "" splits into one empty item, which
            // Enum.Parse rejects with ArgumentException, and a null string throws. Names are
            // matched case-sensitively.
            var strSplit = c.Split(',');
            var componetLists = new List<ComponentType>();

            foreach (var item in strSplit)
            {
                componetLists.Add((ComponentType)Enum.Parse(typeof(ComponentType), item));
            }

            return componetLists;
        }

        public string ConvertConstructTypeIdsToString(IList<ConstructTypeID> c)
        {
            var strBuilder = new StringBuilder();

            foreach (var item in c)
            {
                strBuilder.Append(item.ToString());
                strBuilder.Append(",");
            }

            if (strBuilder.Length != 0)
            {
                strBuilder.Length--;
            }

            return strBuilder.ToString();
        }

        public IList<ConstructTypeID> ConvertStringToConstructTypeIds(string c)
        {
            // Has the same parsing rules as ConvertStringToComponentTypes; an empty string throws
            // rather than yielding an empty list.
            var strSplit = c.Split(',');
            var constructTypes = new List<ConstructTypeID>();

            foreach (var item in strSplit)
            {
                constructTypes.Add((ConstructTypeID)Enum.Parse(typeof(ConstructTypeID), item));
            }

            return constructTypes;
        }

        public void Clear()
        {
            // Empties the dictionaries rather than replacing them, so references obtained earlier
            // through the properties see the cleared state.
            Groups.Clear();
            ComponentClasses.Clear();
            ComponentClassesByTypes.Clear();
            ConstructTypes.Clear();
        }

        /// <summary>
        /// The current project's calculation filter holds its group filter; its statistics filter the
        /// floor and component class filters.
        /// </summary>
        public Core.Core.FilterManager.IFilterManager GroupFilterManager
        {
            // Returns null when CurrentModel.Model is null.
            get { return CurrentModel.Model == null ? null : CurrentModel.Model.CalculateFilterManager; }
        }

        public Core.Core.FilterManager.IFilterManager FloorFilterManager
        {
            get { return CurrentModel.Model == null ? null : CurrentModel.Model.StatisticsFilterManager; }
        }

        public Core.Core.FilterManager.IFilterManager ComponentFilterManager
        {
            // Returns the same manager as FloorFilterManager.
            get { return FloorFilterManager; }
        }

        // Another product's construction groups: this product makes none.
        public IList<KcComponentGroup> KcComponentGroup { get { return new List<KcComponentGroup>(); } }
        /// <summary>
        /// Each read returns a fresh empty list, so adding to it changes nothing here.
        /// </summary>
        public IList<McComponentGroup> McComponentGroup { get { return new List<McComponentGroup>(); } }
        public IList<FWallCompGroup> FWallCompGroup { get { return new List<FWallCompGroup>(); } }

        public Core.Core.RevitModel.GroupRequestManager RequestManager
        {
            // A new GroupRequestManager is built on every read, so no request state carries over
            // between reads.
            get { return new Core.Core.RevitModel.GroupRequestManager(); }
        }

        public IModelComponentManager ComponentManager
        {
            get
            {
                // Resolved from the MEF container on each read, so it follows whichever model is
                // active at call time, or returns null when none is.
                var model = BriraLin.Framework.MefContainer.Container.GetExportedValue<Core.Core.RevitModel.IRevitModelManager>().ActiveRevitModel;
                return model == null ? null : model.ModelComponentManager;
            }
        }
    }
}
