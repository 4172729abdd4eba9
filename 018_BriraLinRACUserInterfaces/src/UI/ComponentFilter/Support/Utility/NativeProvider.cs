using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The native (Revit) side of the filter's components: an instance's element as the transfer
    /// stores take it; the project's elements come from the document set here (none before).
    /// </summary>
    public static class NativeProvider
    {
        public static IDocument Document { get; set; }

        public static IRevitElement GetElementFromInstance(ModelInstance instance)
        {
            return new TransferElement(instance.UniqueId, instance.ComponentType);
        }

        public static IEnumerable<IElement> Elements()
        {
            return Document == null ? Enumerable.Empty<IElement>() : Document.GetAllElements();
        }
    }
}
