/*
 * Exercises QuantityManager's tree of quantity combinations and its status for each filter type.
 * The Combination helper builds each entry with a fresh Id, a Filter of the given type and, if
 * there is a parent, the parent's Id as a string. The tests add entries, some under a parent Id,
 * then check lookups, removal and the order of the layer status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using Xunit;

namespace BriraLin.GclZaojiaAPI.Tests
{
    public class QuantityManagerTests
    {
        private class Filter : IFilter
        {
            public Filter(FilterType type) { FilterType = type; }
            public IList<string> GroupNumbers { get; } = new List<string>();
            public FilterType FilterType { get; }
        }

        private static QuantityDeCombination Combination(string name, FilterType filterType, QuantityDeCombination parent = null)
        {
            return new QuantityDeCombination
            {
                Id = Guid.NewGuid(), Name = name, Filter = new Filter(filterType),
                ParentGuid = parent == null ? null : parent.Id.ToString()
            };
        }

        [Fact]
        public void KeepsTheTreeAndDetachesOnlyTopLevelEntries()
        {
            var manager = new QuantityManager();
            var wall = Combination("墙", FilterType.Custom);
            var brick = Combination("砖", FilterType.Custom, wall);
            var mortar = Combination("砂浆", FilterType.Custom, wall);
            manager.Add(wall);
            manager.Add(brick, wall.Id);
            manager.Add(mortar, wall.Id);

            // The children are listed in the order they were added under wall.
            Assert.Equal(new[] { brick.Id, mortar.Id }, wall.ChildrenGuids);
            Assert.Equal(3, manager.GetQuantityCombinations().Count);
            Assert.Same(brick, manager.GetQuantityCombination(brick.Id));
            // Only Custom filters have been added, so Custom yields a status while Level, below,
            // throws.
            Assert.IsType<CustomFilterStatus>(manager.GetFilterStatus(FilterType.Custom));

            // Removing the top-level wall leaves its two children in the manager, in the order
            // they were added.
            Assert.True(manager.Remove(wall.Id));
            Assert.Equal(new[] { "砖", "砂浆" }, manager.GetQuantityCombinations().Select(c => c.Name));
            Assert.Throws<KeyNotFoundException>(() => manager.GetFilterStatus(FilterType.Level));
        }

        [Fact]
        public void SortsTheLayerStatusInTheGivenOrder()
        {
            var manager = new QuantityManager();
            manager.Add(Combination("柱", FilterType.Level));
            var layers = (LayerFilterStatus)manager.GetFilterStatus(FilterType.Level);
            // The keys go in as F3, F1, B1, so the sort has to move them.
            layers.LayerStatus["F3"] = true;
            layers.LayerStatus["F1"] = false;
            layers.LayerStatus["B1"] = true;

            // B1 and F1 come first in the given order. F3, which is not named, follows them, and
            // each value stays with its key.
            manager.SortFilterStatusByLayer(new[] { "B1", "F1" });

            Assert.Equal(new[] { "B1", "F1", "F3" }, layers.LayerStatus.Keys);
            Assert.False(layers.LayerStatus["F1"]);
        }
    }
}
