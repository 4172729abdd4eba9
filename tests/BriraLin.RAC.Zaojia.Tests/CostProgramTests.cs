using System;
using System.Linq;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Tests;
using Xunit;

namespace BriraLin.RAC.Zaojia.Tests
{
    /// <summary>
    /// The quantities of a calculated project handed to the cost program as 导出造价 (ExportToZaoJiaCommand) hands them,
    /// by the add-in as its start joins it: two walls on the first storey, one on the second. The cost program is the
    /// stand-in, reached as the host example reaches it (its setting in the add-in's program folder).
    /// </summary>
    public class CostProgramTests : IDisposable
    {
        private const string Model = @"<model title='Office' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <level id='L3' name='3F' elevation='6000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,4000' end='4000,4000'/>
  <wall id='W3' type='WT' level='L2' topLevel='L3' start='0,0' end='6000,0'/>
</model>";

        private readonly TheAddIn addIn = new TheAddIn();

        public void Dispose()
        {
            addIn.Dispose();
        }

        [Fact]
        public void TheExportHandsTheCalculatedQuantitiesToTheCostProgram()
        {
            addIn.Open(Model);
            var walls = addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
            addIn.Calculate();
            // A calculation that failed left W2's 清模 without a value: the export goes past it.
            walls[1].AnalysisStatus.SetResult("清模", null);
            var addIns = addIn.Get<IAddInAppManager>();

            // ExportToZaoJiaCommand's steps.
            Assert.True(addIns.ZaoJiaIsConnected || addIns.StartupZaoJia());
            addIns.ZaoJiaSession.RegisterDoc();
            addIns.ZaoJiaSession.ActivateZaoJia();

            // The workset the cost program took holds the walls' results, one quantity per result name.
            var lengths = addIns.ZaoJiaSession.WorksetManager.ActiveWorkset.QuantityManager.GetQuantityCombinations().Single(c => c.Name == "墙-长度");
            Assert.Equal("mm", lengths.Unit);
            Assert.Equal(walls.Select(w => Tuple.Create(w.Id, TheAddIn.Result(w, "长度").Value)), lengths.GjQuantities.Select(q => Tuple.Create(q.RelatedGjInstance.Id, q.Value)));
            Assert.Equal(new[] { "1F", "1F", "2F" }, lengths.GjQuantities.Select(q => q.RelatedGjInstance.LayerName));
            Assert.Equal(16000.0, lengths.Value, 6);
            Assert.Equal(new[] { walls[0].Id, walls[2].Id }, addIns.ZaoJiaSession.WorksetManager.ActiveWorkset.QuantityManager.GetQuantityCombinations()
                .Single(c => c.Name == "墙-清模").GjQuantities.Select(q => q.RelatedGjInstance.Id));
        }
    }
}
