using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Tests;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// A project of the add-in as its start joins it, two walls Q1, Q2 and a column Z1 made its components: its bill and
    /// quota method managers and its own method templates (009), which keep a wall's bill method (a bill item with two
    /// quota items and a feature) and a column's quota method. The method screens keep the project's own templates up
    /// (no rule database is in use: the rule databases, DeDbData, are not in this build).
    /// </summary>
    public sealed class ProjectMethods : IDisposable
    {
        private const string Model = @"<model title='Methods' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='Q1'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,4000' end='6000,4000' mark='Q2'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,2000' mark='Z1'/>
</model>";

        public ProjectMethods()
        {
            AddIn.Open(Model);
            Walls = new[] { AddIn.Component("Q1", ComponentType.Qiang), AddIn.Component("Q2", ComponentType.Qiang) };
            Column = AddIn.Component("Z1", ComponentType.Zhu);

            var billItem = new QdMethodQdItem { MethodName = "砌体墙", NumberText = "010401003", Name = "实心砖墙", Unit = "m3", Expression = "TJ" };
            Own.AddQdMethodQdItem(billItem);
            Own.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = billItem.MethodItemId, NumberText = "A3-1", Name = "砖墙砌筑", Unit = "10m3" });
            Own.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = billItem.MethodItemId, NumberText = "A3-2", Name = "砌筑砂浆", Unit = "m3" });
            Own.AddQdMethodFeature(new QdMethodFeature { MethodItemId = billItem.MethodItemId, Id = 1, Feature = "砖品种", Variable = "CL" });
            WallMethod = new QdMethodTemplate { Id = 1, Name = "砌体墙", ComponentName = "墙", Ids = new List<int> { billItem.MethodItemId } };
            Own.AddQdMethodTemplate(WallMethod);
            var columnItem = new DeMethodDeItem { NumberText = "A4-5", Name = "矩形柱浇筑", Unit = "m3", Expression = "TJ" };
            Own.AddDeMethodDeItem(columnItem);
            ColumnMethod = new DeMethodTemplate { Name = "矩形柱", ComponentName = "柱", Materials = "C30", Ids = new List<int> { columnItem.MethodItemId } };
            Own.AddDeMethodTemplate(ColumnMethod);
        }

        public TheAddIn AddIn { get; } = new TheAddIn();

        public ModelInstance[] Walls { get; }

        public ModelInstance Column { get; }

        /// <summary>The project's own templates.</summary>
        public IMethodTemplateManager Own => AddIn.Model.MethodTemplateManager;

        public IMethodManager BillMethods => AddIn.Model.QdMethodManager;

        public IMethodManager QuotaMethods => AddIn.Model.DeMethodManager;

        public QdMethodTemplate WallMethod { get; }

        public DeMethodTemplate ColumnMethod { get; }

        public void Dispose()
        {
            AddIn.Dispose();
        }
    }
}
