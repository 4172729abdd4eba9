/*
 * Keeps a tree of quantity combinations together with a filter status for each filter type. Every
 * added combination goes into one flat registry keyed by Id, while the tree shape lives in a list
 * of top-level Ids and in each parent's ChildrenGuids. Registering a combination also creates the
 * status object for its filter type, once per type, and for some types adds child statuses built
 * from the combination's children. Reading back walks the registry and keeps only combinations
 * whose parent link still lists them, so Remove and Clear hide entries without deleting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using Enum = BriraLin.GclZaojiaAPI.DB.Enum;
using Debug = System.Diagnostics.Debug;

// ReSharper disable RedundantAssignment

namespace BriraLin.GclZaojiaAPI.DB
{
    [DataContract]
    [ServiceKnownType(typeof(QuantityManager))]
    [Serializable]
    public class QuantityManager
    {
        #region Private Fields

        /// <summary>
        /// Ids of top-level combinations in insertion order; Add skips an Id already present, so
        /// the list holds no duplicates.
        /// </summary>
        [DataMember]
        private readonly IList<Guid> _topCombinationGuids = new List<Guid>();

        /// <summary>
        /// Every combination ever added, by Id; Remove and Clear leave these entries in place, and
        /// GetQuantityCombination reads from here.
        /// </summary>
        [DataMember]
        private readonly IDictionary<Guid, IQuantityCombination> _allCombinations =
            new Dictionary<Guid, IQuantityCombination>();

        /// <summary>
        /// One status per filter type, created by the first registered combination whose filter has
        /// that type.
        /// </summary>
        [DataMember]
        private readonly TreeFilterStatus _filterStatus = new TreeFilterStatus();

        #endregion

        #region Private Methods

        private void RegisterCombination(IQuantityCombination combination)
        {
            // A second combination with an existing Id is not stored and the first one stays, but
            // its filter and children are still processed below.
            if (!_allCombinations.ContainsKey(combination.Id))
                _allCombinations.Add(combination.Id, combination);

            // Must run before the child step, because that step indexes the status for this filter
            // type directly.
            EnsureFilterStatus(combination.Filter);
            // Runs once per registration, so children attached later through Add(child, parentId)
            // add no child status for this parent.
            InitializeChildFilterStatus(combination.Filter, combination);
        }

        #endregion

        #region Public Methods

        public void Add(IQuantityCombination combination)
        {
            Add(combination, Guid.Empty);
        }

        /// <summary>
        /// Guid.Empty means top level; any other parent Id must already be registered, otherwise
        /// the registry lookup throws KeyNotFoundException before anything is stored.
        /// </summary>
        public void Add(IQuantityCombination combination, Guid parentCombinationGuid)
        {
            if (parentCombinationGuid == Guid.Empty)
            {
                if (!_topCombinationGuids.Contains(combination.Id))
                    _topCombinationGuids.Add(combination.Id);
            }
            else
            {
                GetQuantityCombination(parentCombinationGuid).ChildrenGuids.Add(combination.Id);
            }

            RegisterCombination(combination);
        }

        /// <summary>
        /// Only detaches a top-level Id and reports whether it was there; the registry entry and
        /// filter status remain, and a child combination is not affected by this call.
        /// </summary>
        public bool Remove(Guid combinationId)
        {
            return _topCombinationGuids.Remove(combinationId);
        }

        /// <summary>
        /// Empties only the top-level list, so every top-level combination drops out of
        /// GetQuantityCombinations while the registry and filter statuses stay.
        /// </summary>
        public void Clear()
        {
            _topCombinationGuids.Clear();
        }

        /// <summary>
        /// Abandoned and OrderId both get a plain FilterStatus; an unhandled type only asserts in
        /// debug builds and stores nothing.
        /// </summary>
        private void EnsureFilterStatus(IFilter filter)
        {
            if (_filterStatus.FilterStatusByFilterType.ContainsKey(filter.FilterType))
                return;

            switch (filter.FilterType)
            {
                case Enum.FilterType.SpecialtyType:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] =
                        new DictionaryFilterStatus<Enum.SpecialtyType>(Enum.SpecialtyType.InitialSpecialtyType,
                                                                       SpecialtyTypeDescription.
                                                                           GetSpecialtyDescription);
                    break;
                case Enum.FilterType.Level:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] = new LayerFilterStatus();
                    break;
                case Enum.FilterType.Workset:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] = new WorksetFilterStatus();
                    break;
                case Enum.FilterType.Custom:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] = new CustomFilterStatus();
                    break;
                case Enum.FilterType.Abandoned:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] = new FilterStatus();
                    break;
                case Enum.FilterType.OrderId:
                    _filterStatus.FilterStatusByFilterType[filter.FilterType] = new FilterStatus();
                    break;
                default:
                    Debug.Assert(false, "Filter type " + filter.FilterType + " not implemented");
                    break;
            }
        }

        /// <summary>
        /// Every child Id must already be registered, because each one is looked up in the
        /// registry.
        /// </summary>
        private void InitializeChildFilterStatus(IFilter filter, IQuantityCombination combination)
        {
            if (!combination.ChildrenGuids.Any())
                return;

            switch (filter.FilterType)
            {
                case Enum.FilterType.SpecialtyType:
                    {
                        // Children are read as SingleQuantity and grouped by SpecialtyType, giving
                        // one status per distinct type keyed by its name: three children where two
                        // share a type yield two entries.
                        var groups =
                            combination.ChildrenGuids.Select(GetQuantityCombination).GroupBy(
                                o => (o as SingleQuantity).SpecialtyType);
                        foreach (var group in groups)
                            _filterStatus.FilterStatusByFilterType[filter.FilterType].ChildrenFilterStatus[
                                group.Key.ToString()] =
                                new DictionaryFilterStatus<Enum.SpecialtyType>(Enum.SpecialtyType.InitialSpecialtyType,
                                                                               SpecialtyTypeDescription.
                                                                                   GetSpecialtyDescription);
                    }
                    break;
                case Enum.FilterType.Level:
                    break;
                case Enum.FilterType.Workset:
                    break;
                case Enum.FilterType.Custom:
                    // Custom gets one status per child, keyed by the child's Guid string; an
                    // existing entry with the same key is replaced.
                    foreach (var childrenGuid in combination.ChildrenGuids)
                        _filterStatus.FilterStatusByFilterType[filter.FilterType].ChildrenFilterStatus[childrenGuid.ToString()] = new CustomFilterStatus();
                    break;
                case Enum.FilterType.Abandoned:
                    break;
                case Enum.FilterType.OrderId:
                    break;
                default:
                    Debug.Assert(false, "Filter type " + filter.FilterType + " not implemented");
                    break;
            }
        }

        /// <summary>
        /// Returns the status created when the first combination with this filter type was
        /// registered.
        /// </summary>
        public IFilterStatus GetFilterStatus(Enum.FilterType filterType)
        {
            return _filterStatus.FilterStatusByFilterType[filterType];
        }

        /// <summary>
        /// The Level entry is created as a LayerFilterStatus in EnsureFilterStatus, so the cast
        /// holds once a Level combination has been registered.
        /// </summary>
        public void SortFilterStatusByLayer(IEnumerable<string> keysInOrder)
        {
            (_filterStatus[Enum.FilterType.Level] as LayerFilterStatus).SortBy(keysInOrder);
        }

        /// <summary>
        /// Parent links come from each combination's own ParentGuid string, which Add does not set;
        /// a non-empty value must parse as the Guid of a registered combination. A combination with
        /// no parent is kept only while its Id is in the top-level list.
        /// </summary>
        public IList<IQuantityCombination> GetQuantityCombinations(IFilter filter = null)
        {
            return
                _allCombinations.Values.Where(
                    o =>
                    string.IsNullOrEmpty(o.ParentGuid)
                        ? _topCombinationGuids.Contains(o.Id)
                        : _allCombinations[new Guid(o.ParentGuid)].ChildrenGuids.Contains(o.Id))
                    .ToList();
        }

        public IQuantityCombination GetQuantityCombination(Guid combinationId)
        {
            return _allCombinations[combinationId];
        }

        /// <summary>
        /// Each combination returned below is added to the new manager as top level, through the
        /// same registration path, so that manager builds its own filter statuses.
        /// </summary>
        public QuantityManager GetSubQuantityManager(IFilter filter)
        {
            var subQuantityManager = new QuantityManager();
            foreach (var quantityCombination in GetQuantityCombinations(filter))
                subQuantityManager.Add(quantityCombination);
            return subQuantityManager;
        }

        #endregion
    }
}

// ReSharper restore RedundantAssignment
