/*
 * Helpers for model checking that query a document for elements in the static check-category list,
 * narrow them to elements whose type name matches a selection, and tell from stored records
 * whether an element has only a type record.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Common.Common;
using BriraLin.RAC.Common.Revit;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Modeling.Core.ModelCheck;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Models
{
    public static class ModelCheckManager
    {
        private static IList<BuiltInCategory> _modelCheckCategoryList;

        /// <summary>
        /// 获取需要查找的构件的集合同时执行分属构件的过滤器
        /// </summary>
        /// <returns></returns>
        public static IList<IElement> GetElementsByFilter(IDocument document)
        {
            // The filter covers the categories in _modelCheckCategoryList and is built with a
            // multi-layer query.
            var safeFilter = new SafeFilter(document.Settings);
            var filter = safeFilter.GenerateFilter(_modelCheckCategoryList,
                new QueryClass() { IsMultiLayer = true });
            return document.GetElements(filter);
        }

        /// <summary>
        /// 获取绑定构件选中元素的符合检验构件的构件族
        /// </summary>
        /// <param name="baseModelElementList">选中的构件</param>
        /// <returns>构建块无重名相同检验构件的构件族</returns>
        public static IList<IElement> GetElementsWithoutModelInstance(IList<IElement> baseModelElementList)
        {
            // All candidates come from the first selected element's document, so the list must not
            // be empty.
            var elementsByFilter = GetElementsByFilter(baseModelElementList[0].Document);
            var fileters = new List<IElement>();
            foreach (var baseModelElement in baseModelElementList)
            {
                foreach (var item in elementsByFilter)
                {
                    // Skipping ids already collected keeps each element once; e.g. two selected
                    // elements whose type is named A add each type-A element a single time.
                    if (fileters.Any(x => x.Id == item.Id))
                    {
                        continue;
                    }
                    // Types are matched by name, not by id.
                    if (item.ElementType.Name == baseModelElement.ElementType.Name)
                    {
                        fileters.Add(item);
                    }
                }
            }
            return fileters;
        }

        /// <summary>
        /// 判断是否需要创建实例，如果不需要则仅需要创建Type实例
        /// </summary>
        /// <returns></returns>  
        public static bool IsCreateInstance(IRevitModel revitModel, IElement baseModelElement)
        {
            using (var component = new ComponentGroupManager())
            {
                // The record is looked up by the element's id first; only if none exists is the
                // record for its type id checked.
                var modelInstance = component.ModelInstanceManager.GetByRevitModelAndRevitInsId(revitModel, baseModelElement.Id.ToString());
                if (modelInstance == null)
                {
                    var typeInstance = component.ModelInstanceManager.GetByRevitModelAndRevitInsId(revitModel,
                        baseModelElement.ElementType.Id.ToString());
                    //判断此对象数据库中是否存在数类型
                    if (typeInstance != null && typeInstance.ComponentType != null)
                    {
                        // True only when the element has no instance record but its type has a
                        // record with a ComponentType; every other case falls through to false.
                        return true;
                    }

                }
            }
            return false;
        }
    }
}
