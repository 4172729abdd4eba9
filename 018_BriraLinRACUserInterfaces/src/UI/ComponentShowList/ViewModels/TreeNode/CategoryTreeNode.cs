/*
 * Category-level tree node that keeps its child nodes in a dictionary keyed by Revit category id
 * and ties them to element sets. AddChildrenFromElements creates one node per category found.
 * UpdateStatusFromElements and ClearUpChildrenFromElements switch nodes off when their category is
 * absent. GetFilter turns the stored ids back into a Revit category filter. GetViewerInfo and
 * GetRootCategory are static helpers that read element and category data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode

{
    using Autodesk.Revit.DB;
    using DataLogic.ModelHelpers;

    public class CategoryTreeNode : ModelTreeNode
    {
        private Dictionary<int, ModelTreeNode> _categories = new Dictionary<int, ModelTreeNode>();

        public Dictionary<int, ModelTreeNode> Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CategoryTreeNode()
            : base()
        {
        }

        /// <summary>
        /// 获取元素的显示信息
        /// </summary>
        public static ViewerInfo GetViewerInfo(Element element)
        {
            var result = new ViewerInfo();
            result.元素ID = element.Id.IntegerValue;
            result.元素Id2 = element.Category.Name;
            result.对象名称3 = element.Category.Name;
            // Reads UNIFORMAT_CODE from the element's type. The null-conditional chain leaves 对象类型
            // null when the element has no type or the type lacks that parameter.
            result.对象类型 = element.Document.GetElement(element.GetTypeId())?.get_Parameter(BuiltInParameter.UNIFORMAT_CODE)?.AsValueString();
            var level = element.Document.GetElement(element.LevelId);
            result.外部标高 = level != null ? level.Name : "";
            // Exact type comparison: a Level element gets its own name as 外部标高, replacing the
            // lookup above.
            if (element.GetType() == typeof(Level))
                result.外部标高 = element.Name;

            result.组构件名 = "";

            return result;
        }

        /// <summary>
        /// Revit分类过滤。用于过滤出符合现有过滤规则的子节点
        /// </summary>
        /// <param name="elements"></param>
        public void UpdateStatusFromElements(IEnumerable<Element> elements)
        {
            var categoryIds = new List<int>();
            foreach (var category in elements.Select(x => x.Category))
            {
                if (category != null)
                    categoryIds.Add(category.Id.IntegerValue);
            }
            foreach (var node in Children)
            {
                // Walks Children rather than _categories. Each assignment passes through the
                // IsEnable setter, so it only takes effect on editable nodes.
                node.IsEnable = categoryIds.Contains(node.CategoryId);
            }
        }

        private int GetBriraLinCategoryId(Element element)
        {
            var ccId = element.Category.Id.IntegerValue;

            return ccId;
        }

        /// <summary>
        /// 通过传入的元素集去筛选当前（和子节点）。
        /// </summary>
        /// <param name="elements">符合过滤规则的元素集</param>
        public void AddChildrenFromElements(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                if (element.Category == null)
                    continue;
                var node = new ModelTreeNode();

                var ccId = GetBriraLinCategoryId(element);

                node.CategoryId = ccId;
                node.lockState = element.Pinned;

                // Element types and categories already stored are skipped after the node is built.
                // Each category is therefore added once, and its lock state comes from the first
                // non-type element seen: three walls and a wall type yield one node.
                if ((element as ElementType) != null)
                    continue;
                if (_categories.ContainsKey(ccId))
                    continue;
                this.Add(node);
            }
        }

       
        public void ClearUpChildrenFromElements(IEnumerable<Element> elements, IList<int> otherFilterCategories = null)
        {
            var keys = _categories.Keys.ToArray();
            var categoryIds = new List<int>();
            foreach (var element in elements)
            {
                if (element.Category != null)
                    categoryIds.Add(element.Category.Id.IntegerValue);
            }
            if (otherFilterCategories != null)
                categoryIds.AddRange(otherFilterCategories);
            // This only disables. A key whose category appears in elements or
            // otherFilterCategories keeps its current state and is never re-enabled here.
            foreach (var key in keys)
            {
                // 只要不符合过滤规则的就把它设为不可用
                if (!categoryIds.Contains(key))
                {
                    _categories[key].IsEnable = false;
                }
            }
        }

        /// <summary>
        /// 添加分类节点
        /// </summary>
        public void Add(ModelTreeNode node)
        {
            // Dictionary.Add throws ArgumentException when a node with the same CategoryId is
            // already stored.
            _categories.Add((int)node.CategoryId, node);
        }

        public void Remove(int key)
        {
            // Removing an absent key does nothing.
            _categories.Remove(key);
        }

        /// <summary>
        /// 获取与当前节和子节点关联的Filter
        /// </summary>
        public LogicalOrFilter GetFilter()
        {
            var elementSet = new List<ElementFilter>();
            foreach (var category in _categories.Values)
            {
                elementSet.Add(new ElementCategoryFilter(new ElementId(category.CategoryId)));
            }
            // One ElementCategoryFilter per stored node, joined by OR, so elements of any stored
            // category pass.
            var res = new LogicalOrFilter(elementSet);
            return res;
        }

        /// <summary>
        /// 找到顶级节点
        /// </summary>
        public static Category GetRootCategory(Category category)
        {
            Category current = category;
            // Follows Parent links up to a category with no parent. A subcategory returns its top
            // category, and a top category returns itself.
            while (null != current.Parent)
                current = current.Parent;
            return current;
        }

        /// <summary>
        /// 启用或者禁止此节点和所有子节点的选择框。
        /// </summary>
        public void SetEnable(bool isEnable)
        {
            IsEnable = isEnable;
            foreach (var node in _categories.Values)
            {
                node.IsEnable = isEnable;
            }
        }
    }
}
