/*
 * Builds and refreshes the "CAD图纸" (drawings) branch of a Revit visibility tree. It collects
 * import instances and Revit link instances from the active view, wraps them in tree nodes, and
 * records their categories in the shared tree state held by TreeCommon. GetElements is the common
 * collector. When a linked project is active, it also pulls matching elements from each loaded
 * link document, gives them fake ids and stores fragments carrying the link transform. Subclasses
 * override Initialize, UpdateAllNodeStatus, ModifyNode and GetModelTreeNodeElements. TreeCommon
 * must be set before any collecting method runs, and CadSheetCategoriesFilter must exist before
 * CadSheetInitialize appends to it.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;
using Effects = BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper.ElementChangedInfo.Effects;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper;
using RevitAPIUI = Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.ModelTree
{
    public class ModelTreeBase
    {
        /// <summary>
        /// Same text as StrCadSheetCategories; RevitModelTree locates the drawings branch by
        /// comparing node names with that text.
        /// </summary>
        public const string CadNodeName = "CAD图纸";

		//树节点一些公用数据
		private ModelTreesViewModel _treeCommon;
		/// <summary>
		/// Top-level nodes shown by the tree. This class never creates the collection, so it must
		/// be assigned before a subclass's Initialize adds to it.
		/// </summary>
		private ObservableCollection<ModelTreeNode> _treeItems;
		private Effects _categoryValid;

		public ModelTreesViewModel TreeCommon 
		{
			get { return _treeCommon; } 
			set
			{
				_treeCommon = value;
			}
		}
		public ObservableCollection<ModelTreeNode> TreeItems
		{
			get { return _treeItems; }
			set { _treeItems = value; }
		}
		public Effects CategoryValid 
		{
			get { return _categoryValid; }
			set { _categoryValid = value; }
		}

        /// <summary> 
        /// 添加CAD图纸节点新代码 
        /// </summary>
        public const string StrCadSheetCategories = "CAD图纸";
		public const string StrRvtLinksCategories = "Revit链接";
        /// <summary>
        /// OR filter that CadSheetInitialize grows with one ElementCategoryFilter per parent
        /// category found above an import instance's category; it is created empty by
        /// RevitModelTree.GetCadSheetCategory.
        /// </summary>
        private LogicalOrFilter _cdSheetCategoriesFilter;
        public LogicalOrFilter CadSheetCategoriesFilter
        {
            get { return _cdSheetCategoriesFilter; }
            set { _cdSheetCategoriesFilter = value; }
        }

        /// <summary>
        /// 筛选CAD图纸，无需修改
        /// </summary>
        protected readonly ElementFilter CADSheetFilter = new ElementClassFilter(typeof(ImportInstance), false);

		/// <summary>
		/// 筛选Revit链接文件，无需修改
		/// </summary>
		protected readonly ElementFilter RvtLinksFilter = new ElementClassFilter(typeof(RevitLinkInstance), false);

        /// <summary>
        /// 该方法初始化CAD图纸节点
        /// </summary>
        protected void CadSheetInitialize(CategoryTreeNode cdSheetCategoryNode)
        {
            #region 添加CAD图纸节点新代码
            
            // Only drawings collected for the current view (plus its callout in section views) are
            // listed, not every import in the document.
            IEnumerable<Element> elements = GetElements(CADSheetFilter, FilterOption.ActiveView, false);
            foreach (Element ele in elements)
            {
                // Each import instance gets its own category node holding a single element node
                // for that instance.
                CategoryTreeNode cdSheetTreeNode = new CategoryTreeNode(ele.Category);
                cdSheetTreeNode.AddChild(ViewModels.TreeNode.ModelTreeNode.CreateTreeNode(ele.Id, ele.Document));
                _treeCommon.ObjectCategory.Add(ele.Category, cdSheetTreeNode);

                cdSheetCategoryNode.AddChild(cdSheetTreeNode);

                //更新CAD节点图层Category
                Category category = ele.Category;
                // Walks the whole parent chain. For a category C with parent P and grandparent G,
                // both P and G are added once each to TotalCategories and to the OR filter. The
                // Contains check stops duplicates when several imports share an ancestor.
                Category parent = category.Parent;
                while (parent != null)
                {
                    if (!cdSheetCategoryNode.TotalCategories.Contains(parent))
                    {
                        cdSheetCategoryNode.TotalCategories.Add(parent);
                        _cdSheetCategoriesFilter.Append(new ElementCategoryFilter(parent.Id));
                    }
                    parent = parent.Parent;
                }
            }

			// Link instances from the active view are collected here. Only instances whose type is
			// a RevitLinkType end up in the links branch.
			AddRvtLinksFromElements(cdSheetCategoryNode, GetElements(RvtLinksFilter, FilterOption.ActiveView, false));
            #endregion
        }

		/// <summary>
		/// Builds the "Revit链接" node by grouping link instances by their link type, with one
		/// child per link type. UncheckedSubElements is keyed by link document title and maps each
		/// instance id to true.
		/// </summary>
		protected void AddRvtLinksFromElements(CategoryTreeNode cdSheetCategoryNode, IEnumerable<Element> elements)
		{
			//添加链接图纸的导入实例Category
			CategoryTreeNode linkRoot = new CategoryTreeNode(StrRvtLinksCategories);
			// LinkFiles marks this node as the link-file branch rather than an ordinary
			// subcategory node.
			linkRoot.RelativeCategory = SubCategoryControlMode.LinkFiles;

			// Groups instance ids per link type, so three instances of one link type end up as one
			// list of three ids under one child node.
			Dictionary<RevitLinkType, ICollection<ElementId>> dic = new Dictionary<RevitLinkType, ICollection<ElementId>>();
			foreach (Element ele in elements)
			{
				// Resolves the instance's type through its type id. Instances whose type is not a
				// RevitLinkType are skipped entirely.
				Element link = ele.Document.GetElement(ele.Document.GetElement(ele.Id).GetTypeId());
				if (link is RevitLinkType)
				{

					Document doc = (ele as RevitLinkInstance).GetLinkDocument();
					// Links whose document is not loaded (null) or whose type has no category are
					// left out of the branch.
					if (doc != null && link.Category != null)
					{
						// The link document is recorded in LoadedRvtLinks unless the drawings node
						// already lists this link category id in UncheckedSubElements.
						if (!cdSheetCategoryNode.UncheckedSubElements.ContainsKey(link.Category.Id))
						{
							_treeCommon.LoadedRvtLinks.Add((link as RevitLinkType).GetLinkDocument());
						}

						//建立rvtLinks ICollection<ElementId> 的树
						if (dic.Keys.Contains(link as RevitLinkType))
						{
							dic[link as RevitLinkType].Add(ele.Id);
						}
						else
						{
							dic.Add(link as RevitLinkType, new List<ElementId>());
							dic[link as RevitLinkType].Add(ele.Id);
						}
					}
				}
			}
			//Revit链接中按链接文档名组织树结构
			foreach (KeyValuePair<RevitLinkType, ICollection<ElementId>> de in dic)
			{
				// One child node per link type, built from all of that type's instance ids.
				linkRoot.AddChild(ViewModels.TreeNode.ModelTreeNode.CreateTreeNode(de.Value, de.Key));
				linkRoot.UncheckedSubElements.Add((de.Key as RevitLinkType).GetLinkDocument().Title, null);
				linkRoot.UncheckedSubElements[(de.Key as RevitLinkType).GetLinkDocument().Title] = new Dictionary<ElementId, bool>();

				ICollection<ElementId> s = de.Value as ICollection<ElementId>;
				foreach (ElementId ele in s)
				{
					// Every instance id starts mapped to true in the per-document map keyed by the
					// link document title.
					linkRoot.UncheckedSubElements[(de.Key as RevitLinkType).GetLinkDocument().Title].Add(ele, true);
				}
			}
			cdSheetCategoryNode.AddChild(linkRoot);
		}

		/// <summary>
		/// Finds the first child whose Element is a RevitLinkType and the first whose Element is a
		/// CategoryTreeNode. For each child of the latter, it collects the first link child whose
		/// Children contain it, then removes those collected nodes from the category node's
		/// children.
		/// </summary>
		protected void ClearUpRvtLinks(CategoryTreeNode cdSheetCategoryNode)
		{
			List<ModelTreeNode> liknNodes = new List<ModelTreeNode>();
			ModelTreeNode linkNode = null;
			ModelTreeNode cdNode = null;
			foreach (ModelTreeNode ele in cdSheetCategoryNode.Children)
			{
				if (ele.Element != null && ele.Element is RevitLinkType)
				{
					linkNode = ele;
					break;
				}
			}
			foreach (ModelTreeNode ele in cdSheetCategoryNode.Children)
			{
				if (ele.Element != null && ele.Element is CategoryTreeNode)
				{
					cdNode = ele;
					break;
				}
			}
			// Nothing is removed unless both kinds of child were found.
			if (linkNode == null || cdNode == null)
				return;
			foreach (ModelTreeNode ele in cdNode.Children)
			{
				foreach (ModelTreeNode ele2 in linkNode.Children)
				{
					if (ele2.Children.Contains(ele))
					{
						liknNodes.Add(ele2);
						break;
					}
				}
			}
			// Removal happens after the scans so the collections are not changed while they are
			// being enumerated.
			foreach (ModelTreeNode ele in liknNodes)
				cdNode.Children.Remove(ele);
		}

		#region 抽象方法

        /// <summary>
        /// 整理当前操作的目标Category
        /// </summary>
        public virtual OperateCollection GetModelTreeNodeElements(IList<CheckableTreeNode> nodes)
        {
            // The base version returns an empty collection; RevitModelTree supplies the real
            // grouping.
            return new OperateCollection();
        }

        /// <summary>
        /// 初始化ModelTreeViewModel基础数据
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual void UpdateAllNodeStatus()
        {
        }

        /// <summary>
        /// The base reaction to a change is only a status refresh; RevitModelTree also dispatches
        /// on the kind of change.
        /// </summary>
        public virtual void ModifyNode(ElementChangedInfo elementchangedInfo)
        {
            UpdateAllNodeStatus();
        }

		/// <summary>
		/// 对Revit双击选中树节点提供被选中树节点方法
		/// </summary>
		private CheckableTreeNode GetSelectedNodeByElementName(string Name, CheckableTreeNode root)
		{
			// Depth-first, pre-order search that returns the first node whose Text equals Name. It
			// returns null for a null root or when no node matches.
			if (root != null)
			{
				if (root.Text == Name)
				{
					return root;
				}
				else
				{
					CheckableTreeNode node = null;
					if (root.Children != null)
					{
						foreach (CheckableTreeNode nd in root.Children)
						{
							node = GetSelectedNodeByElementName(Name, nd);
							if (node != null)
							{
								return node;
							}
						}
					}
				}
			}
			return null;
		}

		#endregion

        #region 公共方法

        /// <summary>
        /// isExclude only affects the query run against linked documents; the host document is
        /// always queried with the filter as given.
        /// </summary>
        protected IEnumerable<Element> GetElements(ElementFilter filter, FilterOption option, bool isExclude = false)
        {
            IEnumerable<Element> elements;
            switch (option)
            {
                case FilterOption.ActiveView:
                    // Collects elements for the current Revit view's id rather than the whole
                    // document.
                    ElementId stackedWallOwnerViewId = TreeCommon.CurrentRevitView.Id;
                    List<Element> filteredElements = TreeCommon.CurrentDocument.GetElements(stackedWallOwnerViewId, filter).ToList();
                    // add curve elements in section view
                    if (TreeCommon.CurrentRevitView is ViewSection)
                    {
                        // In a section view that has a callout, the callout's elements are
                        // appended to the section's own elements.
                        View callout = ((ViewSection)TreeCommon.CurrentRevitView).GetCallout();
                        if (callout != null)
                            filteredElements.AddRange(TreeCommon.CurrentDocument.GetElements(callout.Id, filter));
                    }
                    elements = filteredElements;
                    break;
                default:
                    elements = TreeCommon.CurrentDocument.GetElements(filter);
                    break;
            }

            // Returns early when the host yields nothing, so no linked elements are gathered in
            // that case either.
            if (elements == null || !elements.Any())
            {
				return new List<Element>();
            }

            List<ElementId> ids = new List<ElementId>();
            foreach (Element element in elements)
                ids.Add(element.Id);
            // Link instances are never searched for inside linked documents, which keeps the links
            // branch limited to the host's own instances.
            if (TreeCommon.IsActivateLinkProject && filter != RvtLinksFilter)
            {
                IList<Document> loadedLinks = TreeCommon.LoadedRvtLinks;
                foreach (Document doc in loadedLinks)
                {
                    // Finds the host instance whose linked document is this document, and uses its
                    // transform to place the linked elements.
                    Element link = new FilteredElementCollector(TreeCommon.CurrentDocument).OfClass(typeof(RevitLinkInstance)).FirstOrDefault(e => doc.Equals(((RevitLinkInstance)e).GetLinkDocument()));
                    RevitLinkInstance Instance = link as RevitLinkInstance;
                    Transform transform = Instance.GetTransform();
                    foreach (Element element in (isExclude) ? doc.GetElements(option, new ElementFilterCollection(filter, true)) : doc.GetElements(option, filter))
                    {
                        // The fake id comes from the element's integer id together with the linked
                        // document's hash code, so it is tied to both the element and the
                        // document.
                        ElementId fakeId = TreeCommon.FakeIdAssigner.Assign(element.Id.IntegerValue, doc.GetHashCode());
                        ElementFragment fragment = ElementFragment.CreateFragment(doc, element.Id, fakeId, transform);
                        ((Dictionary<ElementId, ElementFragment>)(TreeCommon.RvtLinkElements)).Add(fakeId, fragment);
                        ids.Add(fakeId);
                    }
                }
            }
            // The final list mixes real host ids and fake ids and is resolved in one call on the
            // current document.
            return TreeCommon.CurrentDocument.GetElements(ids);
        }

        /// <summary>
        /// 返回树节点
        /// </summary>
        public ReadOnlyObservableCollection<ModelTreeNode> GetTreeItems()
        {
            // Callers can observe the tree items but cannot add or remove them through this
            // wrapper.
            return new ReadOnlyObservableCollection<ModelTreeNode>(TreeItems);
        }

        /// <summary>
        /// 判断传入的Element是否属于其他视图
        /// </summary>
        /// <param name="element" type="Element">Element类型的对象</param>
        /// <returns type="bool">返回true、false</returns>
        public bool IsOtherViewOwner(Element element)
        {
            // True only when the element has a valid owner view that differs from the current
            // view. Model elements, whose owner view id is InvalidElementId, return false.
            if (element.OwnerViewId != null && element.OwnerViewId != ElementId.InvalidElementId && element.OwnerViewId != TreeCommon.CurrentView.Id)
                return true;
            else
                return false;

        }

		/// <summary>
		/// The order matters: link nodes are pruned and children cleared first, then the branch is
		/// rebuilt, node status is recomputed on the fresh nodes, and finally the selection list is
		/// refreshed.
		/// </summary>
		protected void UpdateCadSheetCategoriesNode(CategoryTreeNode cadSheetCategoryNode)
		{
			ClearUpRvtLinks(cadSheetCategoryNode);
			cadSheetCategoryNode.DeleteAllChild();
			if (cadSheetCategoryNode != null)
			{
				(cadSheetCategoryNode as CheckableTreeNode).Children.Clear();
			}

			CadSheetInitialize(cadSheetCategoryNode);
			this.UpdateAllNodeStatus();


			TreeCommon.ModelViewModel.ViewCollectionModels.SelectedObjectsViewModels.RefreshSelectedObjects(null);
		}

        /// <summary>
        /// 判断传入的Category是否在树控件中被隐藏
        /// </summary>
        public bool IsCategoryHide(Category category)
        {
            // A category counts as hidden only when its parent is the Walls category and the
            // current view's stacked-wall entry contains it; the StackWalls lookup is by current
            // view id.
            bool Hidden = category.Parent != null
                          && category.Parent.Id.IntegerValue == (int)BuiltInCategory.OST_Walls
                          && TreeCommon.StackWalls[TreeCommon.CurrentRevitView.Id].Contains(category.Id);
            return Hidden;
        }

        /// <summary>
        /// 获取堆叠墙的WallId
        /// </summary>
        /// <param name="stacked">返回：是否为堆迭墙</param>
        public ICollection<ElementId> GetStackedWallIds(bool stacked = true)
        {
            // This is an exact type comparison, so only View3D itself takes the document-wide
            // path.
            if (TreeCommon.CurrentRevitView.GetType() == typeof(View3D))
                return TreeCommon.CurrentDocument.GetStackedWallMemberIds(stacked);
            else
            {
                IDictionary<ElementId, ICollection<ElementId>> stackedWallsMap = TreeCommon.CurrentDocument.GetStackedWallsMap(TreeCommon.CurrentRevitView, stacked);
                ICollection<ElementId> ids = new List<ElementId>();
                // Other views flatten the per-wall map into one list, skipping null member lists.
                foreach (ICollection<ElementId> tempIds in stackedWallsMap.Values)
                {
                    if (tempIds != null)
                    {
                        foreach (ElementId id in tempIds)
                            ids.Add(id);

                    }
                }
                return ids;
            }

        }

        #endregion
    }
}
