using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter.Option;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using Moq;

namespace BriraLin.RAC.IOServices.Tests
{
    /// <summary>
    /// A project model over 005's manager interfaces (009's managers are not in this build): layers, rules and
    /// work methods are held in plain lists the save reads and the load fills; every other manager is an empty
    /// double.
    /// </summary>
    internal class ProjectModelDouble
    {
        public readonly Mock<IRevitModel> Model = new Mock<IRevitModel> { DefaultValue = DefaultValue.Mock };
        public readonly List<Layer> Layers = new List<Layer>();
        public readonly List<ProjectLocalRule> LocalRules = new List<ProjectLocalRule>();
        public readonly Dictionary<Mode, IList<ProjectDeductionRule>> DeductionRules = new Dictionary<Mode, IList<ProjectDeductionRule>>
        {
            { Mode.Mode_De, new List<ProjectDeductionRule>() },
            { Mode.Mode_Qd, new List<ProjectDeductionRule>() },
            { Mode.Mode_Kc, new List<ProjectDeductionRule>() },
        };
        public readonly List<ProjectParameterRuleItem> QdParameterRules = new List<ProjectParameterRuleItem>();
        public readonly List<ProjectParameterRuleItem> DeParameterRules = new List<ProjectParameterRuleItem>();
        public readonly List<MethodDefine> QdDefines = new List<MethodDefine>();
        public readonly List<MethodInstance> DeInstances = new List<MethodInstance>();
        public readonly ModelMappingData MappingData = new ModelMappingData();
        public readonly List<QdMethodTemplate> QdTemplates = new List<QdMethodTemplate>();
        public readonly List<QdMethodQdItem> QdTemplateItems = new List<QdMethodQdItem>();
        public readonly List<QdMethodDeItem> QdTemplateDeItems = new List<QdMethodDeItem>();

        public ProjectModelDouble()
        {
            Model.Setup(m => m.Id).Returns(Guid.NewGuid());
            Model.Setup(m => m.LinkRevitModels).Returns(new List<ILinkRevitModel>());
            Model.Setup(m => m.ModelMappingData).Returns(MappingData);

            var layers = new Mock<IProjLayerManager> { DefaultValue = DefaultValue.Mock };
            layers.Setup(m => m.Layers).Returns(Layers);
            layers.Setup(m => m.GetLayer(It.IsAny<Guid>())).Returns((Guid id) => Layers.FirstOrDefault(l => l.Id == id));
            Model.Setup(m => m.ProjLayerMgr).Returns(layers.Object);

            var localRules = new Mock<IProjLocalRuleManager>();
            localRules.Setup(m => m.ProjectLocalRules).Returns(LocalRules);
            Model.Setup(m => m.ProjLocalRuleMgr).Returns(localRules.Object);

            var deductionRules = new Mock<IProjDeductionRuleManager>();
            deductionRules.Setup(m => m.GetRule(It.IsAny<Mode>())).Returns((Mode mode) => DeductionRules[mode]);
            Model.Setup(m => m.ProjDeductionRuleMgr).Returns(deductionRules.Object);

            var parameterRules = new Mock<IProjParameterRuleManager>();
            parameterRules.Setup(m => m.QdParameterRules).Returns(QdParameterRules);
            parameterRules.Setup(m => m.DeParameterRules).Returns(DeParameterRules);
            parameterRules.Setup(m => m.GetParameterRule(It.IsAny<bool>())).Returns((bool isQd) => isQd ? QdParameterRules : DeParameterRules);
            Model.Setup(m => m.ProjParameterRuleMgr).Returns(parameterRules.Object);

            var qdMethods = new Mock<IMethodManager> { DefaultValue = DefaultValue.Mock };
            qdMethods.Setup(m => m.GetAllMethodDefine(true)).Returns(QdDefines);
            qdMethods.Setup(m => m.GetAllMethodDefine(false)).Returns(new List<MethodDefine>());
            qdMethods.Setup(m => m.AddMethodDefine(It.IsAny<MethodDefine>(), true)).Callback((MethodDefine d, bool root) => QdDefines.Add(d));
            Model.Setup(m => m.QdMethodManager).Returns(qdMethods.Object);

            var deMethods = new Mock<IMethodManager> { DefaultValue = DefaultValue.Mock };
            deMethods.Setup(m => m.GetAllMethodInstance(true)).Returns(DeInstances);
            deMethods.Setup(m => m.GetAllMethodInstance(false)).Returns(new List<MethodInstance>());
            deMethods.Setup(m => m.AddMethodInstance(It.IsAny<MethodInstance>(), true)).Callback((MethodInstance i, bool root) => DeInstances.Add(i));
            Model.Setup(m => m.DeMethodManager).Returns(deMethods.Object);

            var templates = new Mock<IMethodTemplateManager> { DefaultValue = DefaultValue.Mock };
            templates.Setup(m => m.GetAllQdMethodTemplates()).Returns(QdTemplates);
            templates.Setup(m => m.AddQdMethodTemplate(It.IsAny<QdMethodTemplate>())).Callback((QdMethodTemplate t) => QdTemplates.Add(t));
            templates.Setup(m => m.GetQdMethodQdItem(It.IsAny<int>())).Returns((int id) => QdTemplateItems.FirstOrDefault(i => i.MethodItemId == id));
            templates.Setup(m => m.AddQdMethodQdItem(It.IsAny<QdMethodQdItem>())).Callback((QdMethodQdItem i) => QdTemplateItems.Add(i));
            templates.Setup(m => m.GetQdMethodDeItem(It.IsAny<int>())).Returns((int id) => QdTemplateDeItems.Where(i => i.MethodItemId == id).ToList());
            templates.Setup(m => m.AddQdMethodDeItem(It.IsAny<QdMethodDeItem>())).Callback((QdMethodDeItem i) => QdTemplateDeItems.Add(i));
            Model.Setup(m => m.MethodTemplateManager).Returns(templates.Object);

            var outputRules = new Mock<IProjOutputRuleManager> { DefaultValue = DefaultValue.Mock };
            outputRules.Setup(m => m.QdQuantitiesCombination).Returns(new QuantitiesCombination());
            outputRules.Setup(m => m.DeQuantitiesCombination).Returns(new QuantitiesCombination());
            outputRules.Setup(m => m.BasicConversion).Returns(new BasicConversion());
            Model.Setup(m => m.ProjOutputRuleMgr).Returns(outputRules.Object);

            var filters = new Mock<IStatisticsFilterManager> { DefaultValue = DefaultValue.Mock };
            filters.Setup(m => m.Option).Returns(new StatisticsFilterOption { TimeFilterOption = new TimeFilterOption() });
            filters.Setup(m => m.ComponentFilter).Returns(new BriraLin.RAC.Core.DB.Filter.ComponentFilter());
            Model.Setup(m => m.StatisticsFilterManager).Returns(filters.Object);
        }

        public IRevitModel Object
        {
            get { return Model.Object; }
        }

        /// <summary>
        /// A container over the IO services with the component group manager they import, also set as the
        /// program's MEF container.
        /// </summary>
        public static CompositionContainer Compose()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(ProjectService.ProjectDataService.ProjectDataService).Assembly));
            container.ComposeExportedValue(new Mock<IComponentGroupManager> { DefaultValue = DefaultValue.Mock }.Object);
            MefContainer.Container = container;
            return container;
        }
    }
}
