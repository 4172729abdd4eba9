/*
 * Finds the elements and component instances whose bounding boxes overlap a given element, and is
 * exported through MEF as a single shared IIntersect. The element overload does the geometric
 * query. The ModelInstance overload maps an instance to a Revit element (directly or through its
 * parent group), runs that query, and turns each hit back into model instances, expanding groups
 * into their members. Every typed, list and single-result overload is a thin wrapper that filters,
 * materialises or takes the first item of these two base queries.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Common.RevitUtilities
{
    /// <summary>
    /// 交集工具类
    /// </summary>
    [Export(typeof(IIntersect))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class Intersect : IIntersect
    {
        /// <summary>
        /// 创建API对象
        /// </summary>
        [Import]
        internal ICreationApplication CreationApplication { get; set; }

        /// <summary>
        /// Revit模型管理器
        /// </summary>
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Result is lazy: the collector query runs only when the caller enumerates it.
        /// </summary>
        public IEnumerable<IElement> GetIntersectsEnumerable(IDocument doc, IElement elem)
        {
            //获取模型单元的包围盒
            var geometry = elem.get_Geometry();
            // Elements with no geometry have no box to test, so they yield an empty list instead
            // of reaching GetBoundingBox.
            if (geometry == null)
            {
                return new List<IElement>();
            }
            var outline = geometry.GetBoundingBox();
            // The outline is built from the box's Min and Max corners, so the match is by box
            // overlap rather than by the element's exact shape.
            var outLinefilter = CreationApplication.NewOutLine(outline.Min, outline.Max);

            //构造与包围盒相交的过滤器
            var filter = CreationApplication.NewBoundingBoxIntersectsFilter(outLinefilter);

            //搜集指定单元相交的元素
            var coll = CreationApplication.NewCollector(doc);
            // The element's own id goes to Excluding so the source element does not report itself
            // as its own neighbour.
            return coll.Excluding(new List<IElementId>() { elem.Id }).WherePasses(filter)
                 .ToElements();
        }

        public IEnumerable<IElement> GetIntersectsEnumerable<T>(IDocument doc, IElement elem) where T : IElement
        {
            // The type test runs after the geometric query on each returned element, so T narrows
            // the result but does not make the query cheaper.
            return GetIntersectsEnumerable(doc, elem).Where(e => e is T);
        }

        public IEnumerable<ModelInstance> GetIntersectsEnumerable(IDocument doc, ModelInstance ins)
        {
            var modelInstances = new List<ModelInstance>();

            var componentManager = RevitModelManager.ActiveRevitModel.ModelComponentManager;

            // An instance with a non-empty RvtId is backed by its own Revit element; otherwise it
            // is reached through the group named by its ParentId.
            if (!ins.RvtId.Equals(string.Empty))
            {
                var element = doc.GetElement(ins.RvtId);
                // A stale RvtId with no element in doc yields an empty result rather than an
                // exception.
                if (element == null)
                {
                    return modelInstances;
                }
                var elements = GetIntersectsEnumerable(doc, element);
                foreach (var elem in elements)
                {
                    var modelInstance = componentManager.GetModelInstance(elem);
                    if (modelInstance != null)
                    {
                        modelInstances.Add(modelInstance);
                    }
                    else
                    {
                        // A hit that is not a model instance may be a group; its member ids are
                        // then expanded into component instances, and members that resolve to null
                        // are skipped.
                        var groupInstance = componentManager.GetGroupInstance(elem);
                        if (groupInstance != null)
                        {
                            foreach (var id in groupInstance.Members)
                            {
                                modelInstance = componentManager.GetComponentInstance(id);
                                if (modelInstance != null)
                                {
                                    modelInstances.Add(modelInstance);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                var groupInstance = componentManager.GetGroupInstance(ins.ParentId);
                if (groupInstance == null)
                {
                    return modelInstances;
                }
                var element = doc.GetElement(groupInstance.RvtId);
                if (element == null)
                {
                    return modelInstances;
                }
                // The query uses the whole group's element, so the neighbours found are those of
                // the group and not of this member alone.
                var elements = GetIntersectsEnumerable(doc, element);

                foreach (var elem in elements)
                {
                    var modelInstance = componentManager.GetModelInstance(elem);
                    if (modelInstance != null)
                    {
                        modelInstances.Add(modelInstance);
                    }
                    else
                    {
                        var subGroupInstance = componentManager.GetGroupInstance(elem);
                        if (subGroupInstance != null)
                        {
                            foreach (var id in subGroupInstance.Members)
                            {
                                modelInstance = componentManager.GetComponentInstance(id);
                                if (modelInstance != null)
                                {
                                    modelInstances.Add(modelInstance);
                                }
                            }
                        }
                    }
                }
                // The other members of the same group are also counted as intersecting; only the
                // member whose Id equals ins.Id is skipped.
                foreach (var id in groupInstance.Members)
                {
                    if (id.Equals(ins.Id))
                    {
                        continue;
                    }
                    var modelInstance = componentManager.GetComponentInstance(id);
                    if (modelInstance != null)
                    {
                        modelInstances.Add(modelInstance);
                    }
                }
            }

            return modelInstances;
        }

        public IEnumerable<ModelInstance> GetIntersectsEnumerable<T>(IDocument doc, ModelInstance ins) where T : IElement
        {
            IModelComponentManager componentManager = RevitModelManager.ActiveRevitModel.ModelComponentManager;
            // The type test is applied to the Revit element behind each instance, fetched again
            // through GetRevitElement.
            return GetIntersectsEnumerable(doc, ins).Where(ci => componentManager.GetRevitElement(ci) is T);
        }

        public IList<IElement> GetIntersects(IDocument doc, IElement elem)
        {
            // ToList runs the lazy query once and fixes the result, so later model changes are not
            // reflected in it.
            return GetIntersectsEnumerable(doc, elem).ToList();
        }

        public IList<IElement> GetIntersects<T>(IDocument doc, IElement elem) where T : IElement
        {
            return GetIntersectsEnumerable<T>(doc, elem).ToList();
        }

        public IList<ModelInstance> GetIntersects(IDocument doc, ModelInstance ins)
        {
            return GetIntersectsEnumerable(doc, ins).ToList();
        }

        public IList<ModelInstance> GetIntersects<T>(IDocument doc, ModelInstance ins) where T : IElement
        {
            return GetIntersectsEnumerable<T>(doc, ins).ToList();
        }

        public IElement GetIntersectOne(IDocument doc, IElement elem)
        {
            // FirstOrDefault returns null when nothing overlaps, and the collector's order decides
            // which element comes first.
            return GetIntersectsEnumerable(doc, elem).FirstOrDefault();
        }

        public IElement GetIntersectOne<T>(IDocument doc, IElement elem) where T : IElement
        {
            return GetIntersectsEnumerable<T>(doc, elem).FirstOrDefault();
        }

        public ModelInstance GetIntersectOne(IDocument doc, ModelInstance ins)
        {
            return GetIntersectsEnumerable(doc, ins).FirstOrDefault();
        }

        public ModelInstance GetIntersectOne<T>(IDocument doc, ModelInstance ins) where T : IElement
        {
            return GetIntersectsEnumerable<T>(doc, ins).FirstOrDefault();
        }

        /// <summary>
        /// Whether the second component is among those meeting the first in the first's document.
        /// </summary>
        public bool IsIntersect(ModelInstance first, ModelInstance second)
        {
            // Only first's neighbours are gathered, so swapping the arguments can give a different
            // answer, for example when second is grouped and first is not.
            return GetIntersectsEnumerable(first.Document, first).Contains(second);
        }
    }
}
