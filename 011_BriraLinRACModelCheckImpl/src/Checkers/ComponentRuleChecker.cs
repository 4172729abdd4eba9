using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.ModelCheck.Impl.Checkers
{
    /// <summary>
    /// A rule each component of some types keeps on its own: every component of those types with a
    /// Revit element is checked against the item's limit.
    /// </summary>
    public abstract class ComponentRuleChecker : BaseImport, IModelChecker
    {
        /// <summary>
        /// The component types the rule applies to.
        /// </summary>
        protected abstract IList<ComponentType> CheckedTypes { get; }

        /// <summary>
        /// What is wrong with the component, or null when it keeps the rule.
        /// </summary>
        protected abstract string CheckComponent(ModelInstance instance, double accuracy);

        public IList<IrregularInformation> Check(IList<ModelInstance> instances, IModelCheckOption option)
        {
            var accuracy = GetAccuracy(option);
            return (from instance in instances
                    where instance.Element != null && this.CheckedTypes.Contains(instance.ComponentType)
                    let message = this.CheckComponent(instance, accuracy)
                    where message != null
                    select new IrregularInformation
                    {
                        ModelInstance = instance,
                        CheckedComponent = instance,
                        OtherComponents = new List<ModelInstance>(),
                        ComponentTypeName = instance.ComponentDefine.Name,
                        ComponentInstanceParam = instance.Element.Name,
                        Message = message
                    }).ToList();
        }
    }
}
