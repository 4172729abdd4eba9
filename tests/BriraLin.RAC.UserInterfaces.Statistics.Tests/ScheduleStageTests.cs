using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Statistics.Tests
{
    /// <summary>
    /// The 4D schedule's stages as the time manager window saves them (it clears the project's stages and
    /// creates each of its rows again, in order) and reads them back when it opens.
    /// </summary>
    public class ScheduleStageTests
    {
        [Fact]
        public void SavedStagesAreTheProjectsStagesInOrderWithTheirComponents()
        {
            var stages = new ComponentTimeManager();
            var wall = new ModelInstance("1", new ModelDefine("w", Guid.Empty, ComponentType.Qiang));
            var slab = new ModelInstance("2", new ModelDefine("s", Guid.Empty, ComponentType.Ban));
            stages.CreateComponentTime().Name = "old";

            stages.ClearComponentTime();
            foreach (var stage in new[] { Tuple.Create("阶段1", wall), Tuple.Create("阶段2", slab) })
            {
                var time = stages.CreateComponentTime();
                time.Name = stage.Item1;
                time.ScheduleStart = new DateTime(2024, 3, 1);
                time.ScheduleEnd = new DateTime(2024, 3, 10);
                time.AddComponent(stage.Item2);
            }

            Assert.Equal(new[] { "阶段1", "阶段2" }, stages.ComponentTimes.Select(t => t.Name));
            Assert.Same(slab, stages.ComponentTimes[1].GetComponentInstances().Single());
        }
    }
}
