/*
 * Builds the Revit component tree shown in the component list: a root node whose children are
 * category nodes, each standing for one element category found in the active document under a
 * given set of collector filters. Initialize resolves services from Container, subscribes to
 * document changes and creates the root once. CreateFilterCategoryNode and the other Create*Node
 * builders each run a FilteredElementCollector over Document, group the elements by Category,
 * order the groups, and turn each group into a labeled CategoryTreeNode. The static filters are
 * built once in the static constructor and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Entities;
using BriraLin.RAC.UserInterfaces.Helper;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.Command;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Views.TreeNode;
using BriraLin.Services.GclVersion0.GclVersion0Impl;
using BriraLin.Services.GclSource.GclSourceImpl;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.ModelTree
{
    /// <summary>
    /// BIM模型树
    /// </summary>
    public partial class BimModelTree : ModelTreeBase
    {
        /// <summary>
        /// Used as the text of the node built by CreateComponentViewNode.
        /// </summary>
        public const string RootNodeName = "构件视图";
        public const string BimcNodeName = "算量构件";
        public const string NotTransNodeName = "未识别的构件";
        public const string StrAnnotationCategories = "注释类别";
        public const string StrAnalyticalModelCategories = "分析模型类别";

        /// <summary>
        /// Resolved on every Initialize call, so builders that call GetTransforModel through
        /// RevitModelManager need Initialize to have run first.
        /// </summary>
        private BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager revitModelManager;

        /// <summary>
        /// Applied through WherePasses in CreateFilterCategoryNode when option.ahdu is false, so
        /// the collector then keeps only elements matching one of its alternatives.
        /// </summary>
        private static LogicalOrFilter ExcludedElementFilter { get; set; }

        /// <summary>
        /// Applied the same way when option.ahdv is false.
        /// </summary>
        private static LogicalOrFilter ExcludedSystemFilter { get; set; }

        public BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager RevitModelManager { get { return revitModelManager; } }
        #region 构造函数
        static BimModelTree()
        {
            ExcludedElementFilter = new LogicalOrFilter(new ElementFilter[] { new ElementCategoryFilter(BuiltInCategory.INVALID), new ElementClassFilter(typeof(RevitLinkInstance)) });
            // Matches element types in the OST_ModelText category.
            LogicalAndFilter interest = new LogicalAndFilter(new ElementFilter[] { new ElementIsElementTypeFilter(true), new ElementCategoryFilter(BuiltInCategory.OST_ModelText) });
            LogicalAndFilter filter2 = new LogicalAndFilter(new ElementFilter[] { new LogicalOrFilter(interest, new ElementClassFilter(typeof(ViewNotePreview))) });
            // Matches non-type curve-driven elements, CurveElement, TextElement or
            // ViewNotePreview.
            LogicalOrFilter filter3 = new LogicalOrFilter(new ElementFilter[] { new LogicalAndFilter(new ElementFilter[] { new ElementIsElementTypeFilter(false), new ElementIsCurveDrivenFilter() }), new ElementClassFilter(typeof(CurveElement)), new ElementClassFilter(typeof(TextElement)), new ElementClassFilter(typeof(ViewNotePreview)) });
            // Matches views, sheets, property, parameter and spatial elements, schedule sheet
            // instances, any element type, and the OST_ModelText category.
            LogicalOrFilter filter4 = new LogicalOrFilter(new ElementFilter[] { new ElementClassFilter(typeof(View)), new ElementClassFilter(typeof(ViewSheet)), new ElementClassFilter(typeof(PropertyElement)), new ElementClassFilter(typeof(PropertySetElement)), new ElementClassFilter(typeof(ParameterElement)), new ElementClassFilter(typeof(SpatialElement)), new ElementClassFilter(typeof(ScheduleSheetInstance)), new ElementIsElementTypeFilter(), new ElementCategoryFilter(BuiltInCategory.OST_ModelText) });
            ExcludedElementFilter = new LogicalOrFilter(new ElementFilter[] { ExcludedElementFilter, filter2, filter3 });
            // Also matches ElementType objects in the OST_Constraints category.
            ExcludedSystemFilter = new LogicalOrFilter(new ElementFilter[] { new ElementClassFilter(typeof(RevitLinkInstance)), filter4, new LogicalAndFilter(new ElementFilter[] { new ElementCategoryFilter(BuiltInCategory.OST_Constraints), new ElementClassFilter(typeof(ElementType)) }) });
        }
        #endregion

        public override void Initialize()
        {
            // Runs before the ModelTreeInitialized guard, so the manager is re-resolved even on
            // repeat calls.
            revitModelManager = Container.Resolve<IRevitModelManager>();
            // The guard keeps repeat calls from subscribing OnRevitDocumentChanged twice or
            // rebuilding the root.
            if (!ModelTreeInitialized)
            {
                DocumentManager = Container.Resolve<IDocumentManager>();
                EvHandler = Container.Resolve<IEventHandler>();
                EvHandler.DocumentChanged += OnRevitDocumentChanged;
                TreeNodeView = Container.Resolve<CTreeNodeView>();
                BimModelTreeNode treeNode = new BimModelTreeNode();//算量模型节点
                treeNode.Text = this.BimModelRootName;
                treeNode.AllowElementSelect = false;
                treeNode.CheckState = CheckState.Checked;
                treeNode.IsRootNode = true;
                base._rootNode = treeNode;
                // When a "RACCommand" view model is registered, the root gets the single node from
                // CreateBriraLinNode; otherwise it gets four filter-category nodes, one per option
                // built from afog, afoh, afoi and afoj, added in that order.
                if (ActionManager.Instance.ViewModels["RACCommand"] != null)
                {
                    treeNode.ChildNodeCollection.Add(this.CreateBriraLinNode());
                }
                else
                {
                    treeNode.ChildNodeCollection.Add(this.CreateFilterCategoryNode(new ur(afog)));
                    treeNode.ChildNodeCollection.Add(this.CreateFilterCategoryNode(new ur(afoh)));
                    treeNode.ChildNodeCollection.Add(this.CreateFilterCategoryNode(new ur(afoi)));
                    treeNode.ChildNodeCollection.Add(this.CreateFilterCategoryNode(new ur(afoj)));
                }
                // Set only after the root and its children exist, so an exception while building
                // leaves the flag false and a later call retries.
                ModelTreeInitialized = true;
            }
        }

        /// <summary>
        /// 计算是否过滤remove状态的构件
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        private CategoryTreeNode CreateFilterCategoryNode(ur option)
        {
            BriraLinTreeNode treeNode = new BriraLinTreeNode();
            FilteredElementCollector elementsCollector = new FilteredElementCollector(Document);
            // The option supplies the node text through ahdp; the flags ahdq to ahdv below decide
            // which filters narrow the collector.
            treeNode.Text = option.ahdp;
            treeNode.CheckState = CheckState.Checked;
            treeNode.IsRootNode = true;
            // Matches RevitLinkType elements in the OST_RvtLinks category; applied only when
            // option.ahdt is false.
            LogicalAndFilter filter = new LogicalAndFilter(new ElementFilter[] { new ElementCategoryFilter(BuiltInCategory.OST_RvtLinks), new ElementClassFilter(typeof(RevitLinkType)) });
            // Matches the INVALID category, ReferencePlane or RevitLinkInstance; applied only when
            // option.ahds is false.
            LogicalOrFilter filter2 = new LogicalOrFilter(new ElementFilter[] { new ElementCategoryFilter(BuiltInCategory.INVALID), new ElementClassFilter(typeof(ReferencePlane)), new ElementClassFilter(typeof(RevitLinkInstance)) });
            // Type elements are always dropped first; ahdq then picks AllElementTypeFilters or
            // ElementTypeFilters, and ahdr picks RvtLinkFilters or NotRvtLinkFilters.
            elementsCollector.WhereElementIsNotElementType().WherePasses(option.ahdq ? ElementLevelFilterCollection.AllElementTypeFilters : ElementLevelFilterCollection.ElementTypeFilters).WherePasses(option.ahdr ? ElementLevelFilterCollection.RvtLinkFilters : ElementLevelFilterCollection.NotRvtLinkFilters);
            // Each WherePasses call narrows the same collector, so every filter applied here must
            // also be passed.
            if (!option.ahds) elementsCollector.WherePasses(filter2);
            if (!option.ahdt) elementsCollector.WherePasses(filter);
            if (!option.ahdu) elementsCollector.WherePasses(ExcludedElementFilter);
            if (!option.ahdv) elementsCollector.WherePasses(ExcludedSystemFilter);
            // Elements are pre-sorted by category name; the grouping below keeps that order until
            // OrderBy re-sorts the groups.
            var source = from ele in elementsCollector.ToElements() orderby ele.Category.Name select ele;
            foreach (var category in (from element in source
                                     group element by element.Category).OrderBy(delegate (IGrouping<Category, Element> x)
                                     {
                                         // The sort key: category id -2001300 gives "A_分析模型类别"; a
                                         // null, non-annotation or id-less category gives its name
                                         // or ""; an annotation category gives "A_注释类别" for id
                                         // -2000044 and "" for any other id. Empty keys sort ahead
                                         // of all others, so other annotation groups come first.
                                         if (((x.Key != null) && (x.Key.Id != null)) && (x.Key.Id.IntegerValue == -2001300))
                                         {
                                             return "A_分析模型类别";
                                         }
                                         if (((x.Key == null) || (x.Key.CategoryType != CategoryType.Annotation)) || (x.Key.Id == null))
                                         {
                                             return ((x.Key == null) || (x.Key.Name == null)) ? "" : x.Key.Name;
                                         }
                                         if (x.Key.Id.IntegerValue == -2000044)
                                         {
                                             return "A_注释类别";
                                         }
                                         if (x.Key.Id.IntegerValue != -2001300)
                                         {
                                             return "";
                                         }
                                         return "A_分析模型类别";
                                     }))
            {
                
                CategoryTreeNode node2 = new CategoryTreeNode()
                {
                    CheckState = CheckState.Checked,
                    Text = category.Key.Name
                };
                // The label follows the same special ids: -2000044 becomes "注释类别" and -2001300
                // becomes "分析模型类别". An Internal category gets its id appended, e.g. name "Foo"
                // with id 12 gives "Foo:<12>"; any other category keeps its plain name.
                if ((category.Key.Id != null) && (category.Key.Id.IntegerValue == -2000044))
                {
                    node2.Text = "注释类别";
                }
                else if ((category.Key.Id != null) && (category.Key.Id.IntegerValue == -2001300))
                {
                    node2.Text = "分析模型类别";
                }
                else if (category.Key.CategoryType == CategoryType.Internal)
                {
                    node2.Text = category.Key.Name + ":<" + category.Key.Id.IntegerValue + ">";
                }
                else
                {
                    node2.Text = category.Key.Name;
                }
                // Category nodes are added in the group order from OrderBy.
                treeNode.ChildrenNodes.Add(node2);
            }
            return treeNode;
        }

        private BriraLinTreeNode CreateBriraLinNode()
        {
            BriraLinTreeNode node = new BriraLinTreeNode();
            node.Text = "BIM云构件视图";
            node.CheckState = CheckState.Checked;
            node.IsRootNode = true;
            // Elements come from the model that RevitModelManager returns for
            // ElementTypeEnums.RevitEnginnering, read through a fresh collector over Document.
            var sql = this.RevitModelManager.GetTransforModel(ElementTypeEnums.RevitEnginnering);
            var elqry = sql.GetElements(new FilteredElementCollector(Document)).OrderBy(e => e.Category.Name);
            foreach (var category in from element in elqry

                                     group element by element.Category into t

                                     let orderby1 = (t.Key != null) && (t.Key.Id != null) && (t.Key.Id.IntegerValue == -2001300) ? "A_分析模型类别" :
                                     (((t.Key.CategoryType == CategoryType.Annotation) && (t.Key != null) && (t.Key.Id != null)) ? (t.Key.Id.IntegerValue == -2000044) ? "A_注释类别" : (t.Key.Id.IntegerValue == -2001300) ? "A_分析模型类别" : "" : (t.Key == null || t.Key.Name == null) ? "" : t.Key.Name)
                                     orderby orderby1 ascending

                                     select t)
            {

                CategoryTreeNode node2 = null;
                node2 = new CategoryTreeNode() { CheckState = CheckState.Checked, Text = category.Key.Name };//算量模型
                if (category.Key.Id != null && category.Key.Id.IntegerValue == -2000044)
                {
                    node2.Text = "注释类别";
                }
                else if (category.Key.Id != null && category.Key.Id.IntegerValue == -2001300)
                {
                    node2.Text = "分析模型类别";
                }
                else if (category.Key.CategoryType == CategoryType.Annotation)
                {
                    node2.Text = category.Key.Name + ":<" + category.Key.Id.IntegerValue + ">";
                }
                else
                {
                    node2.Text = category.Key.Name;
                }
                node.ChildrenNodes.Add(node2);
            }
            return node;
        }

        /// <summary>
        /// 检查是否可视
        /// </summary>
        /// <param name="element"></param>
        private bool IsElementVisible(Element element)
        {
            try
            {
                // With no View every element counts as visible; otherwise the view needs a
                // CropBox, the element must be visible in it, and GeometryHelper must find bounds
                // for it. Any exception thrown along the way gives false.
                return ((this.View == null) || (((this.View.CropBox != null) && element.IsVisibleInView(this.View)) && (GeometryHelper.GetElementMaxMinPoints(element) != null)));
            }
            catch (Exception)
            {
                return false;
            }
        }




        private ModelTreeNode CreateBuildingNode()
        {
            ModelTreeNode node = new ModelTreeNode();
            // Elements come from the model returned for ElementTypeEnums.Buildings and are
            // pre-sorted by category name before grouping.
            var elements = from ele in this.RevitModelManager.GetTransforModel(ElementTypeEnums.Buildings).GetElements(new FilteredElementCollector(Document)) orderby ele.Category.Name select ele;
            foreach (var category in
                                       from element in elements
                                       group element by element.Category into t
                                       let orderby1 = (t.Key != null) && (t.Key.Id != null) && (t.Key.Id.IntegerValue == BuiltInCategory.OST_AnalyticalPipeConnections.GetHashCode()) ? "A_分析模型类别" :
                                       (((t.Key.CategoryType == CategoryType.Annotation) && (t.Key != null) && (t.Key.Id != null)) ? (t.Key.Id.IntegerValue == -2000044) ? "A_注释类别" : (t.Key.Id.IntegerValue == -2001300) ? "A_分析模型类别" : "" : (t.Key == null || t.Key.Name == null) ? "" : t.Key.Name)
                                       orderby orderby1 ascending
                                       select t)
            {
                CategoryTreeNode node2 = new CategoryTreeNode() { CheckState = CheckState.Checked, Text = category.Key.Name };
                if (category.Key.Id != null && category.Key.Id.IntegerValue == -2000044)
                {
                    node2.Text = "注释类别";
                }
                else if (category.Key.Id != null && category.Key.Id.IntegerValue == -2001300)
                {
                    node2.Text = "分析模型类别";
                }
                else if (category.Key.CategoryType == CategoryType.Annotation)
                {
                    node2.Text = category.Key.Name + ":<" + category.Key.Id.IntegerValue + ">";
                }
                else
                {
                    node2.Text = category.Key.Name;
                }
                // Categories without material quantities stay in the tree but are hidden and
                // cannot be used to select elements.
                if (!category.Key.HasMaterialQuantities)
                {
                    node2.AllowElementSelect = false;
                    node2.IsHiddenNode = true;
                }
                node.ChildrenNodes.Add(node2);
            }
            return node;
        }

        private ModelTreeNode CreateMaterialQuantityNode()
        {
            ModelTreeNode node = new ModelTreeNode();
            // Keeps only elements whose category is non-null, of CategoryType.Model and
            // HasMaterialQuantities, so every group below has a usable key.
            var elements = from e in this.RevitModelManager.GetTransforModel(ElementTypeEnums.MaterialQuantities).GetElements(new FilteredElementCollector(Document)) where ((e.Category != null) && (e.Category.CategoryType == CategoryType.Model)) && e.Category.HasMaterialQuantities select e;
            // The groups are not sorted; LINQ GroupBy yields them in the order each category first
            // appears.
            foreach (var category in from e in elements group e by e.Category)
            {
                CategoryTreeNode node2 = new CategoryTreeNode() { CheckState = CheckState.Checked, Text = category.Key.Name };
                node.ChildrenNodes.Add(node2);
            }
            return node;
        }

        private CategoryTreeNode CreateLevelNode()
        {
            CategoryTreeNode node = new CategoryTreeNode();
            var elements = from ele in this.RevitModelManager.GetTransforModel(ElementTypeEnums.Level).GetElements(new FilteredElementCollector(Document)) select ele;
            // Only the first element returned for ElementTypeEnums.Level is read, and only if it
            // is a Level; with none, the node text stays unset.
            Level e = elements.FirstOrDefault() as Level;
            if (e != null)
            {
                Parameter r = ElementExtend.GetParameter(e, ParameterName.Level);
                // Reads "默认按楼层" only when the parameter is an integer with a value of 0; a
                // missing, non-integer, unset or non-zero parameter gives "默认按标高".
                if ((((r != null) && (r.Definition != null)) && ((r.Definition.ParameterType == ParameterType.Integer) && (r.HasValue))) && r.AsInteger() == 0)
                {
                    node.Text = "默认按楼层";
                }
                else
                {
                    node.Text = "默认按标高";
                }
            }
            // Starts Indeterminate, unlike the other builders, which start Checked.
            node.CheckState = CheckState.Indeterminate;
            node.IsRootNode = true;
            return node;
        }

        private CategoryTreeNode CreateComponentViewNode()
        {
            CategoryTreeNode node = new CategoryTreeNode();//构件视图
            // Each option gives a pair: one node from the single-argument option and one from the
            // same option with the extra arguments true, false, false, false.
            CategoryTreeNode typeNode = this.CreateFilterCategoryNode(new ur(afod));
            CategoryTreeNode typeNodeAll = this.CreateFilterCategoryNode(new ur(afod, true, false, false, false));
            CategoryTreeNode linkNode = this.CreateFilterCategoryNode(new ur(afoe));
            CategoryTreeNode linkNodeAll = this.CreateFilterCategoryNode(new ur(afoe, true, false, false, false));
            CategoryTreeNode inPlaceNode = this.CreateFilterCategoryNode(new ur(afof));
            CategoryTreeNode inPlaceNodeAll = this.CreateFilterCategoryNode(new ur(afof, true, false, false, false));
            // The children end up in this order: the six filter nodes, then three group nodes
            // holding clones of each pair, All first, then "未过滤构件视图" with the material, building
            // and level nodes, ten in all.
            Enumerable.Concat<CategoryTreeNode>(Enumerable.Concat<CategoryTreeNode>(Enumerable.Concat<CategoryTreeNode>(Enumerable.Concat<CategoryTreeNode>(new CategoryTreeNode[]
            {
                typeNode,
                typeNodeAll
            }, new CategoryTreeNode[]
            {
                linkNode,
                linkNodeAll
            }), new CategoryTreeNode[]
            {
                inPlaceNode,
                inPlaceNodeAll
            }), new CategoryTreeNode[]
            {
                new CategoryTreeNode
                {
                    Text = "模型内建构件",
                    CheckState = CheckState.Checked,
                    ChildrenNodes = new ObservableCollection<CategoryTreeNode>
                    {
                        inPlaceNodeAll.Clone() as CategoryTreeNode,
                        inPlaceNode.Clone() as CategoryTreeNode
                    }
                },
                new CategoryTreeNode
                {
                    Text = "链接模型",
                    CheckState = CheckState.Checked,
                    ChildrenNodes = new ObservableCollection<CategoryTreeNode>
                    {
                        linkNodeAll.Clone() as CategoryTreeNode,
                        linkNode.Clone() as CategoryTreeNode
                    }
                },
                new CategoryTreeNode
                {
                    Text = "类型构件",
                    CheckState = CheckState.Checked,
                    ChildrenNodes = new ObservableCollection<CategoryTreeNode>
                    {
                        typeNodeAll.Clone() as CategoryTreeNode,
                        typeNode.Clone() as CategoryTreeNode
                    }
                }
            }), new CategoryTreeNode[]
            {
                new CategoryTreeNode
                {
                    Text = "未过滤构件视图",
                    CheckState = CheckState.Checked,
                    ChildrenNodes = new ObservableCollection<CategoryTreeNode>
                    {
                        this.CreateMaterialQuantityNode(),
                        this.CreateBuildingNode(),
                        this.CreateLevelNode()
                    }
                }
            }).ToList<CategoryTreeNode>().ForEach(delegate (CategoryTreeNode n)
            {
                node.ChildrenNodes.Add(n);
            });
            node.CheckState = CheckState.Checked;
            node.IsRootNode = true;
            node.Text = RootNodeName;
            return node;
        }

        /// <summary>
        /// 修改模型节点
        /// </summary>
        /// <param name="changes"></param>
        public override void ModifyNode(ElementChangedInfo changes)
        {
        }

        private void HideFilteredElements()
        {
        }

        private void AddNotTransNode()
        {
        }

        public void RefreshNotTransNode()
        {
            this.AddNotTransNode();
        }

        public void UpdateBriraLineNode()
        {
            this.CreateBriraLinNode();
        }

        public void UpdateBriraLinAndNotTransNode()
        {
            this.AddNotTransNode();
            this.UpdateBriraLineNode();
        }

        public override void UpdateAllNodeStatus()
        {
            // Before Initialize has built a root there is nothing to update; otherwise the status
            // update starts at the root with a null argument.
            if (base.RootNode != null)
            {
                base.RootNode.UpdateBimModelNodeStatus(null);
            }
        }

        public override OperateCollection GetModelTreeNodeElements(IList<CheckableTreeNode> checkableTreeNodes)
        {
            OperateCollection collection = new OperateCollection();
            return collection;
        }
    }
}
