using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// Element checks the adapters make before reading an element's parameters.
    /// </summary>
    public static class ElemHelper
    {
        /// <summary>
        /// Whether the element is mapped to the component type whose code is given: "C" and the
        /// type's number (C50015 is a beam, C50017 a ring beam). False when the element belongs to
        /// no component of the open model.
        /// </summary>
        public static bool IsElementInRightCategory(IElement element, string componentTypeCode)
        {
            IRevitModelManager manager = element == null || MefContainer.Container == null
                ? null
                : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.GetRevitModel(element.Document);
            ModelInstance instance = model == null ? null : model.ModelComponentManager.GetModelInstance(element);
            return instance != null && "C" + (int)instance.ComponentType == componentTypeCode;
        }
    }
}
