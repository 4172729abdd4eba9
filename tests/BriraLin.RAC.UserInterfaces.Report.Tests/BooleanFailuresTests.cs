using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Report.Tests
{
    /// <summary>
    /// The Boolean-failure window's list, made as the window makes it (the manager's Initialize, then the list's
    /// update), from 009's failed-solid manager after a calculation recorded failed solids.
    /// </summary>
    public class BooleanFailuresTests
    {
        private static ModelInstance Component(string name) =>
            new ModelInstance { Name = name, ComponentDef = new ModelDefine(name, Guid.NewGuid(), ComponentType.Qiang) };

        [Fact]
        public void EachFailedSolidOfAComponentIsARowToExportWithTheOperationThatFailedOnIt()
        {
            var manager = new BooleanFailedSolidManager();
            var wallSolid = new Mock<ISolid>().Object;
            var columnSolids = new[] { new Mock<ISolid>().Object, new Mock<ISolid>().Object };
            manager.Solids[Component("w1")] = new List<ISolid> { wallSolid };
            manager.Solids[Component("z1")] = columnSolids.ToList();
            manager.AddBooleanOperationsInfo(wallSolid, new Mock<ISolid>().Object, BooleanOperationsType.Difference);
            var viewModel = new FailuresViewModel(manager);

            manager.Initialize();
            viewModel.UpdateFailedSolids();

            Assert.Equal(new[] { "w1.sat", "z1.sat", "z1.sat" }, viewModel.FailureItems.Select(i => i.FileName).OrderBy(n => n));
            Assert.Equal("Difference", viewModel.FailureItems.Single(i => i.FileName == "w1.sat").BooleanType);
            Assert.All(viewModel.FailureItems.Where(i => i.FileName == "z1.sat"), i => Assert.Equal(string.Empty, i.BooleanType));
            Assert.All(viewModel.FailureItems, i => Assert.True(i.IsExport));
        }
    }
}
