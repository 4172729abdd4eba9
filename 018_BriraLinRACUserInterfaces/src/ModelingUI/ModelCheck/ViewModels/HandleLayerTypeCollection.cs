using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The components a check runs over, by layer and type, and the run of one check item's rule.
    /// </summary>
    public static class HandleLayerTypeCollection
    {
        /// <summary>
        /// The components of each define of the project model (define id → components).
        /// </summary>
        private static IDictionary<Guid, IList<ModelInstance>> _relationShip = new Dictionary<Guid, IList<ModelInstance>>();

        public static void StoreRelationShip(IModelComponentManager components)
        {
            _relationShip = components.GetAllComponentDefines().ToDictionary(define => define.Id, define => components.GetComponentInstances(define));
        }

        /// <summary>
        /// The components of the given defines that stand on the given layers.
        /// </summary>
        public static IList<ModelInstance> GetModelInstance(IList<Layer> layers, IList<ComponentDefine> componentTypes)
        {
            var layerIds = new HashSet<Guid>(layers.Where(l => l != null).Select(l => l.Id));
            IList<ModelInstance> instances;
            return componentTypes.Where(define => define != null && layerIds.Contains(define.LayerId))
                .SelectMany(define => _relationShip.TryGetValue(define.Id, out instances) ? instances : new List<ModelInstance>())
                .ToList();
        }

        /// <summary>
        /// Runs the rule of the code over the components; a code without a rule finds nothing.
        /// progress: (index, count, component) before each component.
        /// </summary>
        public static IList<IrregularInformation> Check(IModelCheckerFactory factory, string code, IModelCheckOption option,
            IList<ModelInstance> components, Action<int, int, ModelInstance> progress)
        {
            IModelChecker checker;
            try
            {
                checker = factory.GetProduct(code);
            }
            catch (KeyNotFoundException)
            {
                return new List<IrregularInformation>();
            }
            var found = checker.Check(components, option);
            // The rule checks the components together (an overlap needs both): the item is done.
            if (components.Count > 0)
            {
                progress(components.Count, components.Count, components[components.Count - 1]);
            }
            return found;
        }
    }
}
