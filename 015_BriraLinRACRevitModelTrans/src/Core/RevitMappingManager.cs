/*
 * Gathers the Revit elements that the active model maps to components. MEF injects the shared
 * model manager, and GetRvtElements walks each component instance, looks up its Revit element and
 * keeps the element once if it is not a type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Modeling.Core.RevitModelTrans.Core
{
    /// <summary>
    /// Revit元素到构件的映射管理：映射所涉及的Revit元素是当前文档中已映射为构件的模型元素
    /// （活动模型的构件管理器里有构件实例的元素）。
    /// </summary>
    [Export(typeof(IRevitMappingManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RevitMappingManager : IRevitMappingManager
    {
        private readonly IRevitModelManager _revitModelManager;

        [ImportingConstructor]
        public RevitMappingManager(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
        }

        /// <summary>
        /// 当前文档中映射为构件的元素，每个元素一次，按构件实例的顺序；没有活动模型时为空
        /// </summary>
        public IList<IElement> GetRvtElements()
        {
            var revitModel = _revitModelManager.ActiveRevitModel;
            // A missing model, document or component manager gives an empty list rather than null,
            // so callers can enumerate the result without checking.
            if (revitModel == null || revitModel.ModelDoc == null || revitModel.ModelComponentManager == null)
            {
                return new List<IElement>();
            }
            var componentManager = revitModel.ModelComponentManager;
            var elements = new List<IElement>();
            foreach (var instance in componentManager.GetAllComponentInstances())
            {
                var element = componentManager.GetRevitElement(instance);
                // Elements are matched by their integer id, not by reference, so two instances
                // that resolve to the same element give one entry. Type elements are dropped.
                if (element != null && !(element is IElementType) && !elements.Any(e => e.Id.IntegerValue == element.Id.IntegerValue))
                {
                    elements.Add(element);
                }
            }
            return elements;
        }
    }
}
