using System;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ExternalEvents
{
    /// <summary>
    /// The add-in's services, as the property pane's events look them up from the host application.
    /// </summary>
    public static class ServiceLookups
    {
        /// <summary>
        /// The add-in's service of the given contract (its container's export); null when there is none.
        /// </summary>
        public static object GetInstanceOf(this Autodesk.Revit.ApplicationServices.Application application, Type name)
        {
            var container = MefContainer.Container;
            if (container == null)
            {
                return null;
            }
            var contract = System.ComponentModel.Composition.AttributedModelServices.GetContractName(name);
            foreach (var export in container.GetExports(name, null, contract))
            {
                return export.Value;
            }
            return null;
        }

        /// <summary>
        /// The creation application the wrappers implement (the container's export is it).
        /// </summary>
        public static ICreationApplication NewCreationAppImpl(this ICreationApplication creation)
        {
            return creation;
        }
    }
}
