using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using Moq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// A project with walls and a column: its bill and quota method managers (009), no templates of its own; the rule
    /// database in use keeps a wall's bill method (a bill item with two quota items and a feature) and a column's
    /// quota method. The add-in's container gives the project models, the rule databases and the component groups.
    /// </summary>
    public sealed class ProjectMethods : IDisposable
    {
        public ProjectMethods()
        {
            Groups.Setup(m => m.GetComponent("墙")).Returns(new ComponentClass { TypeId = ComponentType.Qiang, Name = "墙" });
            Groups.Setup(m => m.GetComponent("柱")).Returns(new ComponentClass { TypeId = ComponentType.Zhu, Name = "柱" });
            Groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { TypeId = ComponentType.Qiang, Name = "墙" });
            Groups.Setup(m => m.GetComponent(ComponentType.Zhu)).Returns(new ComponentClass { TypeId = ComponentType.Zhu, Name = "柱" });
            Groups.Setup(m => m.ComponentClassesByTypes).Returns(new Dictionary<ComponentType, ComponentClass>
            {
                { ComponentType.Qiang, new ComponentClass { TypeId = ComponentType.Qiang, Name = "墙", Enable = true, OrderIndex = 1 } },
                { ComponentType.Zhu, new ComponentClass { TypeId = ComponentType.Zhu, Name = "柱", Enable = true, OrderIndex = 2 } },
            });
            Library = new MethodTemplateManager(Groups.Object);
            Own = new MethodTemplateManager(Groups.Object);

            var model = new Mock<IRevitModel>();
            model.Setup(m => m.ModelComponentManager).Returns(new Mock<IModelComponentManager>().Object);
            model.Setup(m => m.TableComponentManager).Returns(new Mock<ITableComponentManager>().Object);
            BillMethods = new MethodManager(model.Object);
            QuotaMethods = new MethodManager(model.Object);
            model.Setup(m => m.QdMethodManager).Returns(BillMethods);
            model.Setup(m => m.DeMethodManager).Returns(QuotaMethods);
            model.Setup(m => m.MethodTemplateManager).Returns(Own);
            Models.Setup(m => m.CurrentModel).Returns(model.Object);
            Models.Setup(m => m.ActiveRevitModel).Returns(model.Object);

            var working = new Mock<CalDbData> { CallBase = true }.Object;
            working.MethodTemplateManager = Library;
            RuleDatabases.Setup(m => m.GetActiveDbData(Mode.De)).Returns(working);

            var billItem = new QdMethodQdItem { MethodName = "砌体墙", NumberText = "010401003", Name = "实心砖墙", Unit = "m3", Expression = "TJ" };
            Library.AddQdMethodQdItem(billItem);
            Library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = billItem.MethodItemId, NumberText = "A3-1", Name = "砖墙砌筑", Unit = "10m3" });
            Library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = billItem.MethodItemId, NumberText = "A3-2", Name = "砌筑砂浆", Unit = "m3" });
            Library.AddQdMethodFeature(new QdMethodFeature { MethodItemId = billItem.MethodItemId, Id = 1, Feature = "砖品种", Variable = "CL" });
            WallMethod = new QdMethodTemplate { Id = 1, Name = "砌体墙", ComponentName = "墙", Ids = new List<int> { billItem.MethodItemId } };
            Library.AddQdMethodTemplate(WallMethod);
            var columnItem = new DeMethodDeItem { NumberText = "A4-5", Name = "矩形柱浇筑", Unit = "m3", Expression = "TJ" };
            Library.AddDeMethodDeItem(columnItem);
            ColumnMethod = new DeMethodTemplate { Name = "矩形柱", ComponentName = "柱", Ids = new List<int> { columnItem.MethodItemId } };
            Library.AddDeMethodTemplate(ColumnMethod);

            var batch = new CompositionBatch();
            batch.AddExportedValue(Models.Object);
            batch.AddExportedValue(RuleDatabases.Object);
            batch.AddExportedValue(Groups.Object);
            Container.Compose(batch);
            MefContainer.Container = Container;
        }

        public Mock<IRevitModelManager> Models { get; } = new Mock<IRevitModelManager>();

        public Mock<ICalDbDataManager> RuleDatabases { get; } = new Mock<ICalDbDataManager>();

        public Mock<IComponentGroupManager> Groups { get; } = new Mock<IComponentGroupManager>();

        public CompositionContainer Container { get; } = new CompositionContainer();

        /// <summary>The templates of the rule database in use.</summary>
        public MethodTemplateManager Library { get; }

        /// <summary>The project's own templates (none at first).</summary>
        public MethodTemplateManager Own { get; }

        public MethodManager BillMethods { get; }

        public MethodManager QuotaMethods { get; }

        public QdMethodTemplate WallMethod { get; }

        public DeMethodTemplate ColumnMethod { get; }

        public ModelInstance NewInstance(ComponentType type, string name)
        {
            return new ModelInstance { Id = Guid.NewGuid(), Name = name, ComponentDef = new ModelDefine(null, Guid.NewGuid(), type) };
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            Container.Dispose();
        }
    }
}
