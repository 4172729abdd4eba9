using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A component of the method manager's tree: a component group (no code) or a component class of it (its
    /// type's number as code), with the method setting of its method templates.
    /// </summary>
    public class MethodComponent
    {
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// ComponentType.Model or ComponentType.Parameter: whether the component keeps model or parameter templates.
        /// </summary>
        public ComponentType ComponentType { get; set; }

        /// <summary>
        /// The component class's own type (the templates are kept under it).
        /// </summary>
        public ComponentType Type { get; set; }

        public MethodComponent Parent { get; set; }

        public IList<MethodComponent> Children { get; } = new List<MethodComponent>();

        /// <summary>
        /// The name of the bill database that upholds the component's templates.
        /// </summary>
        public string UpholdName { get; set; }

        internal ConstructMethod MethodSetting { get; set; }

        /// <summary>
        /// Whether the component's methods were changed since the tree was built.
        /// </summary>
        public bool IsModified { get; set; }

        public MethodComponent GetAbstractComponent()
        {
            return this;
        }

        /// <summary>
        /// The component's topmost ancestor (its group).
        /// </summary>
        public MethodComponent GetRootNode()
        {
            var node = this;
            while (node.Parent != null)
                node = node.Parent;
            return node;
        }
    }
}
