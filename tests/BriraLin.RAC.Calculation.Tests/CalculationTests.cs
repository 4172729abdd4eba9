using System;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.Calculation.Tests
{
    /// <summary>
    /// The engine (009) as the add-in's start joins it, calculating a storey again: its results follow the model, its
    /// progress and cancel, and the Boolean operations that fail in it.
    /// </summary>
    public class CalculationTests : IDisposable
    {
        private const string Levels = @"<model title='Storey' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>";

        private readonly TheAddIn addIn = new TheAddIn();

        public void Dispose()
        {
            addIn.Dispose();
        }

        /// <summary>
        /// Opens the storey with these walls and columns and maps them.
        /// </summary>
        private Document Open(string elements)
        {
            var document = addIn.Open(Levels + elements + "</model>");
            addIn.Map(Tuple.Create("墙", ComponentType.Qiang), Tuple.Create("柱", ComponentType.Zhu));
            return document;
        }

        private static void Lengthen(Document document, double endX)
        {
            var wall = new FilteredElementCollector(document).OfClass(typeof(Wall)).First();
            using (var transaction = new Transaction(document, "lengthen"))
            {
                transaction.Start();
                ((LocationCurve)wall.Location).Curve = Line.CreateBound(XYZ.Zero, new XYZ(endX / 304.8, 0, 0));
                transaction.Commit();
            }
        }

        [Fact]
        public void CalculatingAgainAfterAWallIsLengthenedGivesItsNewLength()
        {
            var document = Open("<wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>");
            var wall = addIn.Components.Single();
            addIn.Calculate();
            Assert.Equal(6000.0, TheAddIn.Result(wall, "长度").Value, 6);

            Lengthen(document, 9000);
            addIn.Calculate();

            Assert.Equal(9000.0, TheAddIn.Result(wall, "长度").Value, 6);
            Assert.Equal(9000.0 * 3000.0, TheAddIn.Result(wall, "左侧面积").Value, 3);
        }

        [Fact]
        public void AComponentsGeometryIsAnalysedAnewAfterItsElementChangesAndAfterTheResultsAreCleared()
        {
            var document = Open("<wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>");
            var geometries = addIn.Get<IGeometryManager>();
            var wall = addIn.Components.Single();
            var analysed = geometries.GetGeometry(wall);
            Assert.Same(analysed, geometries.GetGeometry(wall));

            Lengthen(document, 9000);
            Assert.NotSame(analysed, geometries.GetGeometry(wall));

            // 清除结果 (and every calculation as it starts).
            analysed = geometries.GetGeometry(wall);
            addIn.Get<ICalculationManager>().ClearAll();
            Assert.NotSame(analysed, geometries.GetGeometry(wall));
        }

        [Fact]
        public void WhenTheCalculationEndsItsProgressHasEveryComponentDone()
        {
            Open("<wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/><column id='C1' type='C4' level='L1' topLevel='L2' at='3000,2000'/>");

            addIn.Calculate();

            Assert.Equal(Tuple.Create(2, 2, ComponentType.Unspecified, string.Empty), addIn.Get<ICalculationManager>().GetProgress().Completed);
        }

        [Fact]
        public void ACancelledCalculationCalculatesNothingAndTheNextStartsAfresh()
        {
            Open("<wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>");
            var engine = addIn.Get<ICalculationManager>();
            var wall = addIn.Components.Single();

            engine.Cancel();
            addIn.Calculate();
            Assert.Null(TheAddIn.Result(wall, "长度"));
            Assert.False(engine.IsCanceled);

            addIn.Calculate();
            Assert.Equal(6000.0, TheAddIn.Result(wall, "长度").Value, 6);
        }

        /// <summary>
        /// A wall at 45° with a column standing in it: the stand-in's Boolean operations are exact for box-shaped solids
        /// only (and make none in place), so the wall's deduction of the column fails, as its slices do.
        /// </summary>
        [Fact]
        public void AFailedBooleanOperationIsRecordedShownAndTriedAgainWithTheComponentOnItsOwn()
        {
            Open("<wall id='W1' type='WT' level='L1' topLevel='L2' start='0,4000' end='6000,10000'/><column id='C1' type='C4' level='L1' topLevel='L2' at='3000,7000'/>");
            var wall = addIn.Components.Single(c => c.ComponentType == ComponentType.Qiang);
            var timers = addIn.Get<ICalculationTimerManager>();
            int inTheFirstPass = 0, inTheSecondPass = 0;
            CalculationTimerPass first = null, second = null;
            addIn.Get<IBooleanOperationsUtils>().BooleanOperationsFailed += (solid, other, type) =>
            {
                if (first == null) first = timers.CurrentTimer;
                if (second == null && timers.CurrentTimer != first) second = timers.CurrentTimer;
                if (timers.CurrentTimer == first) inTheFirstPass++;
                if (timers.CurrentTimer == second) inTheSecondPass++;
            };

            addIn.Calculate();

            // Recorded: the wall (the count the 布尔失败 window shows) with the operations that failed on it.
            var failed = addIn.Get<IBooleanFailedSolidManager>();
            Assert.Equal(new[] { wall }, failed.Solids.Keys);
            var window = addIn.Get<FailuresViewModel>();
            failed.Initialize();
            window.UpdateFailedSolids();
            Assert.Equal(failed.Solids[wall].Count, window.FailureItems.Count);
            Assert.All(window.FailureItems, row => Assert.Equal(wall.Name + ".sat", row.FileName));
            Assert.All(window.FailureItems, row => Assert.Equal("Intersect", row.BooleanType));
            // Taken apart, the wall is calculated again on its own in the same pass, where its operations fail
            // again; the next pass (calculating what still lacks a result) tries them once.
            Assert.NotEqual(0, inTheSecondPass);
            Assert.Equal(2 * inTheSecondPass, inTheFirstPass);
        }
    }
}
