/*
 * Tests two parts of the component filter: the condition list built from a family parameter's
 * values, and the layer list that expands standard storey ranges. The first test adds rows with
 * InitRevitCondition and removes one through the selected index. The second builds a layer manager
 * by reflection and feeds its layers to the layer selection view model.
 */
using System;
using System.Linq;
using System.Reflection;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Impl.DataManager.ProjectManager;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The component filter's condition rows (a family parameter's value becomes a row once, later rows are
    /// linked with "And", a deleted row leaves the others) and its layer list.
    /// </summary>
    public class ComponentFilterTests
    {
        [Fact]
        public void ConditionRowsAreAddedOnceLinkedAndDeleted()
        {
            // -1 starts the list with no row selected.
            var conditions = new ComponentFilterConditionViewModel { SeleteConditionIndex = -1 };
            var door = new FamilyItem { Name = "单扇门" };
            var width = new ParamaterItem(null, ParameterItemType.FamilyParameter) { Name = "宽度" };

            // The same family, parameter and value given twice yield one row, and the value 1000
            // adds a second, so two rows result.
            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 900.0 });
            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 900.0 });
            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 1000.0 });

            Assert.Equal(2, conditions.Conditions.Count);
            // The row added last (1000) sits at index 0 and carries the And link.
            Assert.Equal("And", conditions.Conditions[0].LinkValueItem.Value);
            Assert.Equal(1000.0, conditions.Conditions[0].ValueValueItem.Value);
            Assert.Equal("宽度", conditions.Conditions[1].ConditionValueItem.DisplayedValue);

            // Delete acts on the selected index, so the index is set first; removing row 0 leaves
            // only the 900 row.
            conditions.SeleteConditionIndex = 0;
            conditions.DeleteCommandExcute();

            Assert.Equal(900.0, Assert.Single(conditions.Conditions).ValueValueItem.Value);
        }

        [Fact]
        public void LayerListSpellsOutTheStandardStoreysBetweenAStartAndAnEndLayer()
        {
            // The manager is created through reflection with a single null constructor argument,
            // including non-public constructors in the search.
            var layers = (IProjLayerManager)Activator.CreateInstance(typeof(ProjLayerManager), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null }, null);
            layers.Layers.Add(new Layer { Name = "1F" });
            layers.Layers.Add(new Layer { Name = "NotSet" });
            // The start and end layers carry storey numbers 3 and 5, which the list spells out as
            // 标准层_03 to 标准层_05; NotSet does not appear among the expected names.
            layers.Layers.Add(new Layer { Name = "标准层_起始", StandardLayer = 3 });
            layers.Layers.Add(new Layer { Name = "标准层_结束", StandardLayer = 5 });
            var viewModel = new LayerSelectViewModel(null) { ProjLayerManager = layers };

            // The argument lists the names to tick, separated by commas; 标准层_04 lies inside the
            // expanded range, so it is both listed and selected.
            viewModel.InitLayerDataList("1F,标准层_04");

            // Ordinal sorting makes the expected order independent of the current culture.
            Assert.Equal(new[] { "1F", "标准层_03", "标准层_04", "标准层_05" }, viewModel.LayerDataList.Select(i => i.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(new[] { "1F", "标准层_04" }, viewModel.LayerDataList.Where(i => i.IsSelected).Select(i => i.Name).OrderBy(n => n, StringComparer.Ordinal));
        }
    }
}
