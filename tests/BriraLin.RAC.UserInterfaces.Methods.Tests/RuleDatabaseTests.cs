using System;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The shipped rule databases (Rules/DazaoDatas_全国_*.xml) as the add-in's software data loads them, and a new
    /// project of a column that takes its method by 自动套做法 from them.
    /// </summary>
    public class RuleDatabaseTests
    {
        [Fact]
        public void TheRuleDatabasesOfTheQuotaAndTheBillCarryTheBillTemplatesMethodsANewProjectsColumnTakes()
        {
            using (var addIn = new TheAddIn())
            {
                var databases = addIn.Get<ICalDbDataManager>();
                // The wizard's lists: a rule database of each mode, in use.
                Assert.Equal("GB50500-2013", databases.GetActiveDbData(Mode.De).DbName);
                Assert.Equal("GB50500-2013", databases.GetActiveDbData(Mode.Qd).DbName);
                Assert.IsType<QdDbData>(databases.CalDbDict[Mode.Qd].Single().Value);
                Assert.Equal(ProvinceId.Pvc_QuanGuo, databases.GetCalDbData(Mode.De, "全国").ProvinceId);
                // The working one's method templates are those of Rules/Method/MethodOfWork_GB50500-2013.db.
                Assert.Equal("混凝土柱", databases.MethodTemplateManager.GetAllQdMethodTemplates().Single().Name);

                addIn.Open(@"<model title='Column' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='2000,2000'/>
</model>");
                // The new project's own templates are its bill template's.
                Assert.Equal("混凝土柱", addIn.Model.MethodTemplateManager.GetAllQdMethodTemplates().Single().Name);
                var column = addIn.Map(Tuple.Create("柱", ComponentType.Zhu)).Single();
                addIn.Calculate();

                var service = new AutoMethodService(addIn.Get<IRevitModelManager>(), databases, addIn.Get<IComponentGroupManager>());
                service.Initialize(null, new AutoMethodOption { Mode = AutoMethodMode.CoverAutoMethod }, null, null);
                service.ApplyMethod();

                Assert.Equal("010502001", addIn.Model.QdMethodManager.GetMethodInstance(column.Guid, true).SubjectItem.Single().NumberText);
            }
        }
    }
}
