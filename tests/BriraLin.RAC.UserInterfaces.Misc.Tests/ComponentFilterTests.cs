using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The component filter's condition rows: a family parameter's value becomes a row once, later rows are
    /// linked with "And", and a deleted row leaves the others.
    /// </summary>
    public class ComponentFilterTests
    {
        [Fact]
        public void ConditionRowsAreAddedOnceLinkedAndDeleted()
        {
            var conditions = new ComponentFilterConditionViewModel { SeleteConditionIndex = -1 };
            var door = new FamilyItem { Name = "单扇门" };
            var width = new ParamaterItem(null, ParameterItemType.FamilyParameter) { Name = "宽度" };

            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 900.0 });
            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 900.0 });
            conditions.InitRevitCondition(door, width, null, new ValueItem { Value = 1000.0 });

            Assert.Equal(2, conditions.Conditions.Count);
            Assert.Equal("And", conditions.Conditions[0].LinkValueItem.Value);
            Assert.Equal(1000.0, conditions.Conditions[0].ValueValueItem.Value);
            Assert.Equal("宽度", conditions.Conditions[1].ConditionValueItem.DisplayedValue);

            conditions.SeleteConditionIndex = 0;
            conditions.DeleteCommandExcute();

            Assert.Equal(900.0, Assert.Single(conditions.Conditions).ValueValueItem.Value);
        }
    }
}
