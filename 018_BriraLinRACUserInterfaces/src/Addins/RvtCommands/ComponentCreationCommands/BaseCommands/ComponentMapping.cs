using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands
{
    /// <summary>
    /// Turns picked model elements into components of one type: each element gets an instance
    /// of the define of that type and name on its level's layer (the define is made once per
    /// layer). An element that already is a component of that type is left as it is.
    /// </summary>
    internal static class ComponentMapping
    {
        internal static IList<ModelInstance> MapElements(Document document, IEnumerable<ElementId> elementIds, ComponentType componentType, string defineName)
        {
            var revitModel = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            var componentManager = revitModel.ModelComponentManager;
            var instances = new List<ModelInstance>();
            foreach (var elementId in elementIds)
            {
                Element element = document.GetElement(elementId);
                if (element == null)
                {
                    continue;
                }
                // A component belongs to the layer made from its element's level; an element on
                // no known level is skipped.
                string levelId = element.LevelId.IntegerValue.ToString();
                var layer = revitModel.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == levelId);
                if (layer == null || componentManager.GetModelInstances(element.UniqueId).Any(i => i.ComponentType == componentType))
                {
                    continue;
                }
                ModelDefine define = componentManager.GetComponentDefine(layer.Id, defineName);
                if (define == null)
                {
                    define = componentManager.CreateComponentDefine(defineName, layer.Id, componentType);
                    componentManager.AddComponentDefine(define);
                }
                ModelInstance instance = componentManager.CreateComponentInstance(element.UniqueId, define);
                componentManager.AddComponentInstance(instance);
                instances.Add(instance);
            }
            return instances;
        }
    }
}
