/*
 * Builds the Revit "可见性/图形" tree for the current view: one root with model, annotation,
 * analytical-model and CAD-drawings branches, each filled from elements collected in the active
 * view and grouped by category, with subcategories nested under a node for their parent category.
 * UpdateAllNodeStatus then marks category and element nodes as effective or not for the view.
 * ModifyNode reacts to document changes: each change first re-runs the status pass, additions and
 * deletions rebuild the drawings branch, and modifications forward changed ids to the view model
 * and raise invalidation and graphics events. Add and Delete find the drawings branch by position,
 * so the child order set in Initialize must be kept.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper;
using Effects = BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper.ElementChangedInfo.Effects;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RevitAPIUI = Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.ModelTree
{
    public class RevitModelTree : ModelTreeBase
    {
        public const string StrRootNode = "可见性/图形";
        public const string StrModelCategories = "模型类别";
        public const string StrAnnotationCategories = "注释类别";
        public const string StrAnalyticalModelCategories = "分析模型类别";

		/// <summary>
		/// Holds the same list as TreeCommon.LoadedRvtLinks, captured in Initialize after the link
		/// documents are gathered.
		/// </summary>
		public IList<Document> LoadedRvtLinks { get; private set; }

        public override void Initialize()
        {
            // Link documents are gathered first so that GetElements can include linked elements
            // while the branches below are built.
            TreeCommon.GetRvtLinksDocument();

			LoadedRvtLinks = TreeCommon.LoadedRvtLinks;

            CategoryTreeNode model = GetModelCategory();
            CategoryTreeNode annotation = GetAnnotationCategory();
            CategoryTreeNode analyticalModel = GetAnalyticalModelCategory();
            // The drawings branch is added fourth, which makes it Children[3] of the root; Add and
            // Delete rely on that index.
            CategoryTreeNode cdSheet = GetCadSheetCategory();
            CategoryTreeNode root = new CategoryTreeNode(StrRootNode);
            root.RelativeCategory = SubCategoryControlMode.SubCategory;
            root.AddChild(model);
            root.AddChild(annotation);
            root.AddChild(analyticalModel);
            root.AddChild(cdSheet);

			// A single root is added, so TreeItems[0] is always this root.
			TreeItems.Add(root);
			model.IsExpanded = true;
            annotation.IsExpanded = true;
            analyticalModel.IsExpanded = true;
			cdSheet.IsExpanded = true;			
        }

		public override void UpdateAllNodeStatus()
		{
			//为每个树节点添加Effects属性
			ModelTreeNode[] temp = new ModelTreeNode[TreeItems.Count];
			CategoryTreeNode cdSheetCategoryNode = null;

			// The branches under TreeItems are copied to an array so this loop is not affected if the collection
			// changes. This first pass only locates the drawings node among the branches under the top-level items.
			temp = TreeItems.SelectMany(t => t.Children.Cast<ModelTreeNode>()).ToArray();
			foreach (ModelTreeNode ele in temp)
			{
				CategoryTreeNode CTele = ele as CategoryTreeNode;
				// The drawings node is recognised by its name and a non-null TotalCategories; it
				// stays null if no branch matches.
				if (CTele != null && CTele.CategoryName == StrCadSheetCategories && CTele.TotalCategories != null)
				{
					cdSheetCategoryNode = CTele;
					break;
				}
			}

			temp = new ModelTreeNode[TreeItems.Count];
			// Second pass over the same branches, now setting effects.
			temp = TreeItems.SelectMany(t => t.Children.Cast<ModelTreeNode>()).ToArray();
			foreach (ModelTreeNode ele in temp)
			{
				CategoryTreeNode CTele = ele as CategoryTreeNode;
				// Only the model and annotation branches are processed; the analytical and
				// drawings branches keep their current status.
				if (CTele != null && (CTele.CategoryName == StrModelCategories || CTele.CategoryName == StrAnnotationCategories))
				{
					foreach (ModelTreeNode child in CTele.Children)
					{
						CategoryTreeNode CTchild = child as CategoryTreeNode;
						// A category is marked Visable when the current view allows it to be
						// hidden, otherwise UnVisable.
						bool valid = TreeCommon.CurrentView.CanCategoryBeHidden(CTchild.Category.Id);
						CTchild.CategoryEffectValid = valid ? Effects.Visable : Effects.UnVisable;
						// With a linked project active, categories that would be effective get
						// their CategoryEffects forced to UnVisable.
						if (TreeCommon.IsActivateLinkProject && CTchild.CategoryEffectValid == Effects.Visable)
							CTchild.CategoryEffects = Effects.UnVisable;
						foreach (ModelTreeNode sub in CTchild.Children)
						{
							// Only subnodes whose IsChecked.Name starts with "Revit链接" inherit the
							// category node's effects.
							if (!sub.IsChecked.Name.StartsWith("Revit链接"))
								continue;
							sub.TreeItemEffects = CTchild.Effects;
							sub.TreeItemEffectsValid = CTchild.EffectsValid;
						}
						// Because the drawings node is located by that exact name, the second
						// alternative holds whenever it was found. The per-element pass therefore
						// runs for every model and annotation category once the drawings node
						// exists.
						if ((CTchild.Category.IsVisibleInUI && cdSheetCategoryNode != null
							&& cdSheetCategoryNode.TotalCategories.Contains(CTchild.Category))
							|| (cdSheetCategoryNode != null && cdSheetCategoryNode.CategoryName.Contains("CAD图纸")))
							for (int i = CTchild.Children.Count - 1; i >= 0; --i)
							{
								// Walks children from last to first by index.
								ModelTreeNode child2 = CTchild.Children[i];
								Element ele2 = TreeCommon.CurrentDocument.GetElement(child2.ElementId);
								ElementId elementType = ele2.GetTypeId();
								BuiltInCategory g = ele2.Category.Id.CategoryId2BuiltInCategory();

								// An element is judged by its type's owner view against
								// RemoteAgent.WindowId, except for link and level categories.
								// Datum planes whose extents are visible along the view direction
								// become Visable; every other element becomes UnVisable.
								if (TreeCommon.CurrentDocument.GetElement(elementType).OwnerViewId.IntegerValue != TreeCommon.RemoteAgent.WindowId
									|| g == BuiltInCategory.OST_RvtLinks
									|| g == BuiltInCategory.OST_Levels
									)
								{
									if (ele2 is DatumPlane && (ele2 as DatumPlane).IsExtentsAlongViewDirVisible(TreeCommon.CurrentView))
									{
										(child2 as ViewModels.TreeNode.ModelTreeNode).TreeItemEffectsValid = Effects.Visable;
									}
									else
										(child2 as ViewModels.TreeNode.ModelTreeNode).TreeItemEffectsValid = Effects.UnVisable;
								}
								else
								{
									(child2 as ViewModels.TreeNode.ModelTreeNode).TreeItemEffectsValid = Effects.UnVisable;
								}
							}
					}
				}
			}
		}

		public override OperateCollection GetModelTreeNodeElements(IList<CheckableTreeNode> nodes)
        {
            OperateCollection list = new OperateCollection();
            foreach (ModelTreeNode node in nodes)
            {
                CategoryTreeNode nd = node as CategoryTreeNode;
                // Nodes that are not category nodes contribute their single element directly.
                if (nd == null)
                {
                    list.AddElement(new ViewModels.TreeNode.ModelTreeNode(node.ElementId, TreeCommon.CurrentDocument).Element);
                    continue;
                }
                ElementId id = nd.Category.Id;
                // Empty category nodes are skipped completely, including the wall handling below.
                if (nd.Children.Count == 0)
                    continue;
                if (id != ElementId.InvalidElementId)
                    list.Add(nd.Category, nd.GetVisibility());
                // In 3D views, wall category nodes also contribute each child element
                // individually, in addition to the category itself.
                if (id.CategoryId2BuiltInCategory() == BuiltInCategory.OST_Walls && TreeCommon.CurrentView is View3D)
                {
                    foreach (CheckableTreeNode child in node.Children)
                    {
                        list.AddElement(
                            new ViewModels.TreeNode.ModelTreeNode(child.ElementId, TreeCommon.CurrentDocument).Element);

                    }
                }
            }
            return list;
        }

        private CategoryTreeNode GetModelCategory()
        {
            ElementFilter modelCategoryFilter = RevitModelCategoriesFilter.GetFilter;
            IEnumerable<Element> elements = GetElements(modelCategoryFilter, FilterOption.ActiveView);
            // Stacked-wall members are removed so they do not appear as separate entries under the
            // model branch.
            List<Element> stackWallsMembers = TreeCommon.CurrentDocument.GetStackedWallMemberIds(false).Select(id => TreeCommon.CurrentDocument.GetElement(id)).ToList();

			foreach (Element ele in stackWallsMembers)
				(elements as List<Element>).Remove(ele);

			CategoryTreeNode root = new CategoryTreeNode(StrModelCategories);
            root.RelativeCategory = SubCategoryControlMode.SubCategory;
			root.Visibility = Visibility.Visible;

			foreach (Element ele in elements)
            {
                CategoryTreeNode categoryNode = new CategoryTreeNode(ele.Category);
				CategoryTreeNode subCategoryNode = null;
                // A new parent node is created for each element and appended straight to the root;
                // the element's own category node is then nested beneath it.
                if (ele.Category.Parent != null)
				{
					subCategoryNode = new CategoryTreeNode(ele.Category.Parent);
                    root.Children.Add(subCategoryNode);

					categoryNode.SetParentMark(subCategoryNode);
				}
				else
				{
					// Categories without a parent get a placeholder name and, having no parent
					// node, are collapsed further down and never attached to the tree.
					categoryNode.CategoryName = "别的什么名";
				}				

                if (categoryNode.Element is FamilyInstance)
                {
                    // Keyed by the category's integer id, so only one node per category can be
                    // recorded here.
                    TreeCommon.FamilyInstanceCategoryTreeNodes.Add(ele.Category.Id.IntegerValue, categoryNode);
                }
				
				if (subCategoryNode != null)
				{
					// Link instances get an extra child, built from the link type looked up in
					// TelecomLinkDocument, that lists every level instance in the linked document.
					if (ele is RevitLinkInstance)
					{
						CategoryTreeNode child = new CategoryTreeNode(TreeCommon.TelecomLinkDocument.GetElement(ele.GetTypeId()));
						RevitLinkInstance ins = ele as RevitLinkInstance;
						Document doc = ins.GetLinkDocument();
						FilteredElementCollector levelCollector = new FilteredElementCollector(doc);
						IEnumerable<Element> levels = levelCollector.OfCategory(BuiltInCategory.OST_Levels).WhereElementIsNotElementType();
						foreach (Element ele2 in levels)
						{
							child.AddChild(new ViewModels.TreeNode.ModelTreeNode(ele2));
						}
						categoryNode.AddChild(child);
					}
                    subCategoryNode.AddChild(categoryNode);
                    // Only categories that were attached under a parent node are registered in
                    // ObjectCategory.
                    TreeCommon.ObjectCategory.Add(ele.Category, categoryNode);
                }
				else
				{
					categoryNode.Visibility = Visibility.Collapse;
				}
            }
            return root;
        }

        /// <summary>
        /// Hides the base method within this class. The option and isExclude arguments are ignored,
        /// so every branch here is built from the active view with no exclusion.
        /// </summary>
        private IEnumerable<Element> GetElements(ElementFilter filter, FilterOption option, bool isExclude = false)
        {
            return base.GetElements(filter, FilterOption.ActiveView);
        }

        private CategoryTreeNode GetCadSheetCategory()
        {
            CategoryTreeNode cadSheet = new CategoryTreeNode(StrCadSheetCategories);
            cadSheet.RelativeCategory = SubCategoryControlMode.SubCategory;
            // The filter is reset to an empty OR list before CadSheetInitialize appends the
            // drawing parent categories.
            CadSheetCategoriesFilter = new LogicalOrFilter(new List<ElementFilter>());
            CadSheetInitialize(cadSheet);
            return cadSheet;
        }
        /// <summary>
        /// Unlike the model branch, categories without a parent are attached directly to the branch
        /// root.
        /// </summary>
        private CategoryTreeNode GetAnnotationCategory()
        {
            ElementFilter annotationCategoryFilter = RevitAnnotationElementCategoriesFilter.GetFilter;
            IEnumerable<Element> elements = GetElements(annotationCategoryFilter, FilterOption.ActiveView);
            CategoryTreeNode root = new CategoryTreeNode(StrAnnotationCategories);
            root.RelativeCategory = SubCategoryControlMode.SubCategory;

            foreach (Element ele in elements)
            {
                CategoryTreeNode categoryNode = new CategoryTreeNode(ele.Category);

                if (ele.Category.Parent != null)
                {
                    CategoryTreeNode subCategoryNode = new CategoryTreeNode(ele.Category.Parent);
                    root.Children.Add(subCategoryNode);
					categoryNode.SetParentMark(subCategoryNode);
					subCategoryNode.AddChild(categoryNode);

				}
                else
                {
                    root.AddChild(categoryNode);
                }
                TreeCommon.ObjectCategory.Add(ele.Category, categoryNode);
            }

            return root;
        }
        /// <summary>
        /// Same grouping rules as the annotation branch, applied to analytical-model categories.
        /// </summary>
        private CategoryTreeNode GetAnalyticalModelCategory()
        {
            ElementFilter analyticalMCategoryFilter = RevitAnalyticalModelCategoriesFilter.GetFilter;
            IEnumerable<Element> elements = GetElements(analyticalMCategoryFilter, FilterOption.ActiveView);
            CategoryTreeNode root = new CategoryTreeNode(StrAnalyticalModelCategories);
            root.RelativeCategory = SubCategoryControlMode.SubCategory;

            foreach (Element ele in elements)
            {
                CategoryTreeNode categoryNode = new CategoryTreeNode(ele.Category);

                if (ele.Category.Parent != null)
                {
                    CategoryTreeNode subCategoryNode = new CategoryTreeNode(ele.Category.Parent);
                    root.Children.Add(subCategoryNode);
					categoryNode.SetParentMark(subCategoryNode);
					subCategoryNode.AddChild(categoryNode);
                }
                else
                {
                    root.AddChild(categoryNode);
                }
                TreeCommon.ObjectCategory.Add(ele.Category, categoryNode);
            }
            return root;
        }

        /// <summary>
        /// Status is refreshed before any change is applied, so the drawings rebuild in Add and
        /// Delete refreshes it a second time.
        /// </summary>
        public override void ModifyNode(ElementChangedInfo changedInfo)
        {
			UpdateAllNodeStatus();
            switch (changedInfo.ElementActions)
            {
                case ElementActions.Add:
                    Add(changedInfo);
                    break;
                case ElementActions.Delete:
                    Delete(changedInfo);
                    break;
                case ElementActions.Modify:
                    Modify(changedInfo);
                    break;
                default:
                    break;
            }
        }

        private void Modify(ElementChangedInfo changedInfo)
        {
			UpdateAllNodeStatus();
            // The busy indicator is closed in the finally block whether the update completes or
            // throws.
            TreeCommon.ModelViewModel.StatusViewModel.ShowBusyIndicator(System.Windows.Media.Colors.White);
            try
            {
                switch (changedInfo.ElementActions)
                {
                    case ElementActions.Modify:
                        {
                            #region 模型更新处理
                            // 以当前视图与树中的视图不匹配即不是一个视图为前提条件
							object lck = new object();
							bool lockTaken = false;
							// NormalInfo changes run without the lock after validating the current
							// view. Other changes wait up to 100 ms for the lock on this tree and
							// are skipped if they cannot get it.
							if ((changedInfo is NormalInfo))
							{
								lck = this;
								TreeCommon.ModelViewModel.ValidateCurrentView();
							}
							else
							{
								lck = this;
								Monitor.TryEnter(lck, 100, ref lockTaken);
							}

							try
							{
								if (lockTaken || changedInfo is NormalInfo)
								{
									// Changes are ignored when the view the tree was built for is
									// not the view model's current view.
									if (!TreeCommon.CurrentRevitView.Equals(TreeCommon.CurrentDocument.GetElement(TreeCommon.ModelViewModel.CurrentView.Id)))
									{
										return;
									}


									#region Sketch Information

									IList<ElementId> sketchIds = TreeCommon.ModelViewModel.ActiveSketchModels.GetElementIds();
									if (sketchIds.Count > 0)
									{
										// With a linked project active, sketch ids found in the
										// SketchNavInfo link map are removed before processing.
										// Removal is done after the scan so the list is not
										// changed while it is enumerated.
										if (TreeCommon.IsActivateLinkProject)
										{
											IList<ElementId> fakeSketchIds = new List<ElementId>();
											foreach (ElementId sketchId in sketchIds)
											{
												if (sketchId.CategoryId2BuiltInCategory() == BuiltInCategory.OST_Sketches)
												{
													IEnumerable<Element> sketchNavInfos = TreeCommon.CurrentDocument.GetElements(TreeCommon.CurrentRevitView.Id, new ElementCategoryFilter(ExtensionServices.SketchNavInfo.SketchNavInfo.BuiltInCategory));
													Element sketchNavInfo = sketchNavInfos.FirstOrDefault();
													if (sketchNavInfo != null)
													{
														IDictionary<ElementId, int> linkElementIds = TreeCommon.GetLinkElementIdsForSketchNavInfo(TreeCommon.CurrentDocument, sketchNavInfo.Id);
														if (linkElementIds.ContainsKey(sketchId))
														{
															fakeSketchIds.Add(sketchId);
														}
													}
												}
											}
											foreach (ElementId id in fakeSketchIds)
												sketchIds.Remove(id);
										}

										// Remaining sketch ids are passed as additions, with empty
										// deleted and modified lists.
										TreeCommon.ModelViewModel.ProcessElementChanged(sketchIds, new List<ElementId>(), new List<ElementId>());
										Invalidate(sketchIds);
									}
									#endregion

									IList<ElementId> addIds = changedInfo.AddElementInfo.Ids;
									IList<ElementId> deleteIds = changedInfo.DeleteElementInfo.Ids;
									IList<ElementId> modifyIds = changedInfo.ModifyElementInfo.Ids;

									// The view model is only called when at least one id was
									// added, deleted or modified.
									if ((addIds.Count != 0 || deleteIds.Count != 0 || modifyIds.Count != 0))
									{
										TreeCommon.ModelViewModel.ProcessModelElementsChanged(addIds, deleteIds, modifyIds);
									}

									// Current elements that the view can hide, or that are spatial
									// elements, are added to the tree's selection.
									foreach (ElementId id in changedInfo.CurrentElementInfo.Ids.Where(e => TreeCommon.CurrentView.CanElementBeHidden(e) || (TreeCommon.CurrentDocument.GetElement(e) is SpatialElement)))
										TreeCommon.ModelViewModel.ViewCollectionModels.SelectedObjectsViewModels.TreeViewSelectedElements.Add(id);

									Invalidate(addIds);
									Invalidate(deleteIds);
									Invalidate(modifyIds);
									Invalidate(sketchIds);

									// Raises a graphics-modified event carrying the view model's
									// current ViewElements collection.
									ViewEventHandlerProvider.Instance.OnViewModelGraphicsModified(
										new ViewEventArgs(
											new CollectionPropertyChangedEventArgs(nameof(IViewEventArgs.ViewElements),
												TreeCommon.ModelViewModel.ViewCollectionModels.CommonViewModel.ViewElements)));
									#endregion
								}
							}
							finally
							{
								// The lock is released only when TryEnter actually acquired it.
								if (lockTaken)
									Monitor.Exit(lck);
							}

                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            { }
            finally
            {
                TreeCommon.ModelViewModel.StatusViewModel.CloseBusyIndicator();
            }
        }

        private void Invalidate(IList<ElementId> ids)
        {
            // Empty id lists raise no invalidation event.
            if (ids.Count <= 0)
                return;
            TreeCommon.OnElementsInvalidated(ids);
        }

        private void Add(ElementChangedInfo changedInfo)
        {
			// Children[3] is the drawings branch placed fourth by Initialize; any addition
			// triggers a full rebuild of that branch.
			UpdateCadSheetCategoriesNode(TreeItems[0].Children[3] as CategoryTreeNode);
        }

        private void Delete(ElementChangedInfo changedInfo)
        {
			// Deletions rebuild the drawings branch in the same way as additions.
			UpdateCadSheetCategoriesNode(TreeItems[0].Children[3] as CategoryTreeNode);
		}

        private enum CategoryKind : int
        {
            Annotation = 1,
        }
	}
}
