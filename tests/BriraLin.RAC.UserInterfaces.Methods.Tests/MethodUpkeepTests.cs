using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The method (做法) upkeep of the method screens over 009's template store: the library's methods of the rule
    /// database in use, a wall's bill method (its bill item, quota items and features) and a column's quota method.
    /// </summary>
    public class MethodUpkeepTests
    {
        private readonly MethodTemplateManager library;
        private readonly MethodTemplateManager model;
        private readonly Mock<ICalDbDataManager> ruleDatabases = new Mock<ICalDbDataManager>();
        private readonly Mock<IRevitModelManager> models = new Mock<IRevitModelManager>();
        private readonly QdMethodTemplate wallMethod;
        private readonly DeMethodTemplate columnMethod;
        private readonly int wallItem;

        public MethodUpkeepTests()
        {
            var components = new Mock<IComponentGroupManager>();
            components.Setup(m => m.GetComponent("墙")).Returns(new ComponentClass { TypeId = ComponentType.Qiang });
            components.Setup(m => m.GetComponent("柱")).Returns(new ComponentClass { TypeId = ComponentType.Zhu });
            library = new MethodTemplateManager(components.Object);
            model = new MethodTemplateManager(components.Object);
            var working = new Mock<CalDbData> { CallBase = true }.Object;
            working.DbName = "全国";
            working.MethodTemplateManager = library;
            ruleDatabases.Setup(m => m.GetActiveDbData(Mode.De)).Returns(working);
            var active = new Mock<IRevitModel>();
            active.Setup(m => m.MethodTemplateManager).Returns(model);
            models.Setup(m => m.ActiveRevitModel).Returns(active.Object);

            var billItem = new QdMethodQdItem { MethodName = "砌体墙", NumberText = "010401003", Name = "实心砖墙", Unit = "m3", Expression = "TJ" };
            library.AddQdMethodQdItem(billItem);
            wallItem = billItem.MethodItemId;
            library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = wallItem, NumberText = "A3-1", Name = "砖墙砌筑" });
            library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = wallItem, NumberText = "A3-2", Name = "砌筑砂浆" });
            library.AddQdMethodFeature(new QdMethodFeature { MethodItemId = wallItem, Feature = "砖品种", Variable = "CL" });
            wallMethod = new QdMethodTemplate { Name = "砌体墙", ComponentName = "墙", Ids = new List<int> { wallItem } };
            library.AddQdMethodTemplate(wallMethod);
            var columnItem = new DeMethodDeItem { NumberText = "A4-5", Name = "矩形柱浇筑", Expression = "TJ" };
            library.AddDeMethodDeItem(columnItem);
            columnMethod = new DeMethodTemplate { Name = "矩形柱", ComponentName = "柱", Materials = "C30", Ids = new List<int> { columnItem.MethodItemId } };
            library.AddDeMethodTemplate(columnMethod);
        }

        private QdMethodDataService BillMethods()
        {
            var service = new QdMethodDataService(ruleDatabases.Object, models.Object);
            service.Initilize();
            return service;
        }

        [Fact]
        public void DuplicatingAWallsBillMethodCopiesItsItemsUnderANewBillItem()
        {
            var service = BillMethods();

            var copy = service.DuplicateMethodTemplate(wallMethod, 2);

            Assert.Equal("砌体墙-副本2", copy.QdTemplate.Name);
            var items = service.GetMethodItems(ComponentType.Qiang, "砌体墙-副本2");
            var billItem = Assert.IsType<QdMethodQdItemViewModel>(items[0]);
            Assert.Equal(new[] { billItem.MethodItemId }, copy.QdTemplate.Ids);
            Assert.NotEqual(wallItem, billItem.MethodItemId);
            Assert.Equal(new[] { "A3-1", "A3-2" }, items.Skip(1).Cast<QdMethodDeItemViewModel>().Select(i => i.QdMethodDeItem.NumberText));
            Assert.Equal("砖品种", service.GetQdMethodFeatures(billItem.MethodItemId).Single().QdMethodFeature.Feature);
            Assert.Equal(2, library.GetQdMethodDeItem(wallItem).Count);
        }

        [Fact]
        public void DeletingABillMethodTakesItsQuotaItemsAndFeaturesWithIt()
        {
            var service = BillMethods();

            service.DeleteQdMethodTemplate(wallMethod);

            Assert.Empty(library.GetQdMethodTemplate(ComponentType.Qiang));
            Assert.Null(library.GetQdMethodQdItem(wallItem));
            Assert.Empty(library.GetQdMethodDeItem(wallItem));
            Assert.Empty(library.GetQdMethodFeature(wallItem));
        }

        [Fact]
        public void OnceTheModelHasItsOwnBillMethodsTheScreensKeepThoseUp()
        {
            model.AddQdMethodTemplate(new QdMethodTemplate { Name = "混凝土墙", ComponentName = "墙", Ids = new List<int>() });

            var service = BillMethods();

            Assert.Same(model, service.CurrentMethodTemplateMgr);
            Assert.Empty(service.GetMethodItems(ComponentType.Qiang, "砌体墙"));
        }

        [Fact]
        public void DuplicatingAColumnsQuotaMethodKeepsItsComponentAndMaterials()
        {
            var service = new DeMethodDataService(ruleDatabases.Object, models.Object);
            service.Initilize();

            var copy = service.DuplicateMethodTemplate(columnMethod, 3);

            Assert.Equal("矩形柱-副本3", copy.DeMethodTemplate.Name);
            Assert.Equal("柱", copy.DeMethodTemplate.ComponentName);
            Assert.Equal("C30", copy.DeMethodTemplate.Materials);
            var item = library.GetDeMethodDeItem(copy.DeMethodTemplate.Ids.Single());
            Assert.Equal("A4-5", item.NumberText);
            Assert.NotEqual(columnMethod.Ids.Single(), item.MethodItemId);
        }

        [Fact]
        public void ExportWritesTheLibrarysMethodsToAMethodDatabase()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mth");
            try
            {
                new ExportMethodService().ExportDbData(path, library);

                using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                {
                    var templates = db.ExecuteDataSet("SELECT [Name], [ComponentName], [Ids] FROM [QD_Method_Template]").Tables[0];
                    Assert.Equal(new object[] { "砌体墙", "墙", wallItem.ToString() }, templates.Rows.Cast<DataRow>().Single().ItemArray);
                    var quotaItems = db.ExecuteDataSet("SELECT [NumberText] FROM [QD_Method_QdDe] ORDER BY [NumberText]").Tables[0];
                    Assert.Equal(new object[] { "A3-1", "A3-2" }, quotaItems.Rows.Cast<DataRow>().Select(r => r[0]));
                    var columnMethod = db.ExecuteDataSet("SELECT [Name], [Materials] FROM [QD_Method_De_Template]").Tables[0];
                    Assert.Equal(new object[] { "矩形柱", "C30" }, columnMethod.Rows.Cast<DataRow>().Single().ItemArray);
                    var columnItem = db.ExecuteDataSet("SELECT [NumberText] FROM [QD_Method_De_Item]").Tables[0];
                    Assert.Equal("A4-5", columnItem.Rows.Cast<DataRow>().Single()[0]);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
