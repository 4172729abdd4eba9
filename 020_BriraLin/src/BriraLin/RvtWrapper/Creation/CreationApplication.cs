#region Header

using System.ComponentModel.Composition;
using System.Linq;
using System;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB.Mechanical;
using BriraLin.RvtWrapper.Core.DB.Plumbing;
using BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.DB.Architecture;
using BriraLin.RvtWrapper.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.DB.Mechanical;
using BriraLin.RvtWrapper.DB.Plumbing;
using Application = BriraLin.RvtWrapper.ApplicationServices.Application;

#endregion

namespace BriraLin.RvtWrapper.Creation
{
    /// <summary>
    /// Represents the creation tools of the application.
    /// </summary>
    [Export(typeof(ICreationApplication))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class CreationApplication : ICreationApplication
    {
        /// <summary>
        ///Gets the instance of the wrapped Autodesk.Revit.Creation.Application object.
        ///</summary>
        internal Autodesk.Revit.Creation.Application RvtApplication { get; private set; }

        /// <summary>
        /// This constructor leaves RvtApplication null. None of the members shown here read
        /// RvtApplication, so every method below also works on an instance built this way.
        /// </summary>
        internal CreationApplication() {}

        /// <summary>
        /// Keeps the host creation object for callers that need the wrapped instance. The mapping
        /// methods below do not go through it; they call static host factories or wrapper
        /// constructors.
        /// </summary>
        internal CreationApplication(Autodesk.Revit.Creation.Application application)
        {
            this.RvtApplication = application;
        }

        /// <summary>
        ///Get the command minimum service for short curve length limit for the API procedures.Return value: The minimum curve length limit, in six decimal places.
        ///</summary>
        ///
        /// <remarks>
        ///Get the command minimum service for short curve length limit for the API software procedures.Return value: The minimum curve length limit, if the API application encounters constructing curve length less than the minimum curve length limit, it will return error.
        /// </remarks>
        /// 
        /// <summary>
        /// Model elements the creation methods make: of a model category, not element types and
        /// not drawn in one view only.
        /// </summary>
        public bool IsCreationElement(IElement element)
        {
            var rvtElement = element.ToRvtDb_Element();
            return rvtElement != null && !(rvtElement is Autodesk.Revit.DB.ElementType) && rvtElement.Category != null
                && rvtElement.Category.CategoryType == Autodesk.Revit.DB.CategoryType.Model && rvtElement.OwnerViewId == Autodesk.Revit.DB.ElementId.InvalidElementId;
        }

        public double ShortCurveTolerance
        {
            // This reads a static on the wrapper Application rather than RvtApplication, so it
            // also works when the instance came from the parameterless constructor.
            get { return Application.ShortCurveTolerance; }
        }

        #region 映射方法(Mapping Methods)

        /// <summary>
        /// 创建平面视图。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.Create(Autodesk.Revit.Creation.Document document, Autodesk.Revit.DB.ElementId viewFamilyTypeId, Level level) 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IViewPlan Create(IDocument document, IElementId viewFamilyTypeId, IElementId levelId)
        {
            // These are direct casts, so a document or id from another IDocument or IElementId
            // implementation throws InvalidCastException. A null argument throws
            // NullReferenceException when RvtDocument or RvtElementId is read. Other methods in
            // this class use "as" and return null in those cases instead.
            return new ViewPlan(Autodesk.Revit.DB.ViewPlan.Create(((Document)document).RvtDocument, ((ElementId)viewFamilyTypeId).RvtElementId, ((ElementId)levelId).RvtElementId));
        }

        /// <summary>
        /// Create area plan view
        /// </summary>
        /// 
        /// <remarks>
        /// See Autodesk.Revit.Creation.Application.CreateAreaPlan(Autodesk.Revit.Creation.Document document, Autodesk.Revit.DB.ElementId areaSchemeId, Level level ) method.
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IViewPlan CreateAreaPlan(IDocument document, IElementId areaSchemeId, IElementId levelId)
        {
            // This follows the same direct-cast rules as Create above: foreign implementations
            // throw instead of returning null.
            return new ViewPlan(Autodesk.Revit.DB.ViewPlan.CreateAreaPlan(((Document)document).RvtDocument,
                ((ElementId)areaSchemeId).RvtElementId, ((ElementId)levelId).RvtElementId));
        }

        /// <summary>
        /// 创建一个对象的实例（ Options 的需用于检索作为模型几何参数的对象的几何）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewGeometryOptions() 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IOptions NewOptions()
        {
            // These defaults are fixed for every caller. With ComputeReferences set to true, the
            // geometry read with these options carries references that can be passed back into the
            // host API. Callers who need another detail level must change the returned object.
            return new Options()
            {
                DetailLevel = ViewDetailLevel.Medium,
                ComputeReferences = true
            };
        }

        /// <summary>
        /// 创建一个对象的实例（ Reference类的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.ParseFromStableRepresentation(Document document, string referString )方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IReference ParseFromStableRepresentation(IDocument doc, string referString)
        {
            // A document from any other IDocument implementation yields null rather than an
            // exception. A null referString still goes to the host parser.
            Document docInner = doc as Document;
            if (docInner != null)
            {
                Autodesk.Revit.DB.Reference revitReference = Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(
                    docInner.RvtDocument, referString);
                return new Reference(revitReference);
            }

            return null;
        }

        /// <summary>
        /// 创建一个对象的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSpatialElementBoundaryOptions() 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISpatialElementBoundaryOptions NewSpatialElementBoundaryOptions()
        {
            return new SpatialElementBoundaryOptions();
        }

        /// <summary>
        /// 创建一个 CopyPasteOptions 对象的实例（ 由于复制粘贴选项没有公开构造函数，通过此方法创建）
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCopyPasteOptions() 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICopyPasteOptions NewCopyPasteOptions()
        {
            return new CopyPasteOptions();
        }

        /// <summary>
        /// 创建一个 IFCExportOptions 对象的实例（ 由于 IFCExportOptions 没有公开构造函数，通过此方法创建）
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewIFCExportOptions() 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IIFCExportOptions NewIFCExportOptions()
        {
            return new IFCExportOptions();
        }

        /// <summary>
        /// 创建一个组。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewGroup(Document doc, ICollection＜ElementId＞ elementIds)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IGroup NewGroup(IDocument document, ICollection<IElementId> elementIds)
        {
            // The wrapper ids are unwrapped into a collection of host ids because the host call
            // takes host types. An empty elementIds passes an empty collection straight to the
            // host.
            System.Collections.ObjectModel.Collection<Autodesk.Revit.DB.ElementId> Ids =
                new System.Collections.ObjectModel.Collection<Autodesk.Revit.DB.ElementId>();
            foreach (IElementId temp in elementIds)
            {
                // This is a direct cast, so one foreign IElementId anywhere in the collection
                // throws InvalidCastException before any group is created.
                Ids.Add(((ElementId)temp).RvtElementId);
            }

            // The group is created through the host document's Create object. Any transaction the
            // host requires is the caller's responsibility.
            return new Group(((Document) document).RvtDocument.Create.NewGroup(Ids));
        }

        /// <summary>
        /// 创建一个对象的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewColor(byte red, byte green, byte blue )方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IColor NewColor(byte red, byte green, byte blue)
        {
            return new Color(new Autodesk.Revit.DB.Color(red, green, blue));
        }

        /// <summary>
        /// 创建一个对象的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewOverrideGraphicSettings()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IOverrideGraphicSettings NewOverrideGraphicSettings()
        {
            return new OverrideGraphicSettings(new Autodesk.Revit.DB.OverrideGraphicSettings());
        }

        /// <summary>
        /// 创建某元素
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewRevitLinkOptions(bool relative)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IRevitLinkOptions NewRevitLinkOptions(bool relative)
        {
            return new RevitLinkOptions(relative);
        }

        /// <summary>
        /// 基于Revit链接类型对象创建一个 Autodesk.Revit.DB.RevitLinkInstance 实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.Create(Document document, ElementId revitLinkTypeId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IRevitLinkInstance Create(IDocument document, IElementId revitLinkTypeId)
        {
            // These are "as" casts, so a null or foreign argument returns null here, unlike
            // CreateRevitLinkInstance further down, which casts directly.
            Document docInner = document as Document;
            ElementId idInner = revitLinkTypeId as ElementId;

            if(docInner != null && idInner != null)
            {
                return new RevitLinkInstance(Autodesk.Revit.DB.RevitLinkInstance.Create(docInner.RvtDocument, idInner.RvtElementId));
            }

            return null;
        }

        /// <summary>
        /// 通过指定模型路径和链接选项创建链接类型。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.Create(Document document, ElementId revitLinkTypeId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IRevitLinkLoadResult Create(IDocument document, IModelPath path, IRevitLinkOptions options)
        {
            // All three arguments must be this library's own implementations; if any one is not,
            // the method returns null and the host is not called.
            Document docInner = document as Document;
            ModelPath pathInner = path as ModelPath;
            RevitLinkOptions optionsInner = options as RevitLinkOptions;

            if(docInner != null && pathInner != null && optionsInner != null)
            {
                return new RevitLinkLoadResult(Autodesk.Revit.DB.RevitLinkType.Create(
                    docInner.RvtDocument, pathInner.RvtModelPath, optionsInner.RvtLinkOptions));
            }

            return null;
        }

        /// <summary>
        /// 用一些垂直单层组合结构构造方法。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.CreateSimpleCompoundStructure(IList＜CompoundStructureLayer＞ layers)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICompoundStructure CreateSimpleCompoundStructure(IList<ICompoundStructureLayer> layers)
        {
            IList<ICompoundStructureLayer> inLayers = layers;
            // The direct cast inside the query throws InvalidCastException for any layer of
            // another implementation. Layer order is kept, so the first list item becomes the
            // first layer passed to the host.
            List<Autodesk.Revit.DB.CompoundStructureLayer> rvtLayers =
                (from layer in inLayers select ((CompoundStructureLayer) layer).RvtCompoundStructureLayer).ToList();

            return
                new CompoundStructure(
                    Autodesk.Revit.DB.CompoundStructure.CreateSimpleCompoundStructure(rvtLayers));
        }

        /// <summary>
        /// 建立一个单层组合结构的工厂的方法。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.CompoundStructure.CreateSingleLayerCompoundStructure(MaterialFunctionAssignment layerFunction, double width, ElementId materialId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICompoundStructure CreateSingleLayerCompoundStructure(MaterialFunctionAssignment layerFunction,
            double width, IElementId materialId)
        {
            // A foreign or null materialId fails at the cast or the property read, before the host
            // sees the width.
            return new CompoundStructure(Autodesk.Revit.DB.CompoundStructure.CreateSingleLayerCompoundStructure((Autodesk.Revit.DB.MaterialFunctionAssignment)layerFunction, width, ((ElementId)materialId).RvtElementId));
        }

        /// <summary>
        /// 创建一个对象的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSATExportOptions()。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISATExportOptions NewSATExportOptions()
        {
            return new SATExportOptions();
        }

        /// <summary>
        /// 创建一个对象的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewVertexPair(int firstVertexIdx, int secondVertexIdx)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IVertexPair NewVertexPair(int firstVertexIdx, int secondVertexIdx)
        {
            return new VertexPair(firstVertexIdx, secondVertexIdx);
        }

        /// <summary>
        /// 创建元素过滤解释器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewIntersectsFilter(Element element)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementIntersectsElementFilter NewIntersectsFilter(IElement element)
        {
            // The element is passed through unchanged; the filter wrapper does the unwrapping.
            return new ElementIntersectsElementFilter(element);
        }

        /// <summary>
        /// 创建相交过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewIntersectsFilter(Element element, bool inverted)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementIntersectsElementFilter NewIntersectsFilter(IElement element, bool inverted)
        {
            return new ElementIntersectsElementFilter(element, inverted);
        }

        /// <summary>
        /// 建立一个收集元素的新的实例,以供使用。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCollector(Document document)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilteredElementCollector NewCollector(IDocument document)
        {
            Document docInner = document as Document;

            if(docInner != null)
            {
                return new FilteredElementCollector(docInner.RvtDocument);
            }

            return null;
        }

        /// <summary>
        /// 创建收藏的元素。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考  Autodesk.Revit.Creation.Application.NewCollector(Document document, ElementId viewId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilteredElementCollector NewCollector(IDocument document, IElementId viewId)
        {
            Document docInner = document as Document;
            ElementId idInner = viewId as ElementId;

            if(docInner != null && idInner != null)
            {
                return new FilteredElementCollector(docInner.RvtDocument, idInner.RvtElementId);
            }

            return null;
        }

        /// <summary>
        /// 获取匹配类型的类型过滤器的新实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewClassFilter(Type type)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementClassFilter NewClassFilter(Type type)
        {
            // The wrapper type is translated to its host counterpart first, because the host
            // filter only matches host element classes. What happens for an unmapped type depends
            // on BimTypesAndRevitTypesMatcher.
            var revitType = BimTypesAndRevitTypesMatcher.GetRevitType(type);
            return new ElementClassFilter(revitType);
        }

        /// <summary>
        /// 参考NewClassFilter(Type type)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewClassFilter(Type type)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementClassFilter NewClassFilter(Type type, bool inverted)
        {
            // This uses the same type translation as the overload above; inverted only flips the
            // match.
            var revitType = BimTypesAndRevitTypesMatcher.GetRevitType(type);
            return new ElementClassFilter(revitType, inverted);
        }

        /// <summary>
        /// 创建元素的分类筛选。
        /// </summary>
        /// 
        /// <remarks>
        ///  请参考 Autodesk.Revit.Creation.Application.NewCategoryFilter(BuiltInCategory builtInCategory)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementCategoryFilter NewCategoryFilter(BuiltInCategory builtInCategory)
        {
            return new ElementCategoryFilter(builtInCategory);
        }

        /// <summary>
        /// 创建“或”的筛选。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewOrFilter(IList＜ElementFilter＞ elementFilters)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILogicalOrFilter NewOrFilter(IList<IElementFilter> elementFilters)
        {
            // OfType silently drops nulls and filters of other implementations, so the OR can end
            // up with fewer operands than the caller passed. If every item is dropped, an empty
            // list reaches LogicalOrFilter.
            IEnumerable<ElementFilter> filters = elementFilters.OfType<ElementFilter>();
            IList<Autodesk.Revit.DB.ElementFilter> rvtFilters =
                (from filter in filters select filter.RevitElementFilter).ToList();

            return new LogicalOrFilter(rvtFilters);
        }

        /// <summary>
        /// 或过滤。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewOrFilter(ElementFilter filter1, ElementFilter filter2)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILogicalOrFilter NewOrFilter(IElementFilter filter1, IElementFilter filter2)
        {
            // Unlike the list overload, which drops unusable items, this pair overload returns
            // null if either filter is null or foreign.
            ElementFilter filterTemp1 = filter1 as ElementFilter;
            ElementFilter filterTemp2 = filter2 as ElementFilter;

            if (filterTemp1 == null || filterTemp2 == null)
            {
                return null;
            }

            return new LogicalOrFilter(filterTemp1.RevitElementFilter, filterTemp2.RevitElementFilter);
        }

        /// <summary>
        /// 创建一个和过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewAndFilter(IList＜ElementFilter＞ elementFilters)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILogicalAndFilter NewAndFilter(IList<IElementFilter> elementFilters)
        {
            // This has the same dropping behaviour as NewOrFilter: unusable filters vanish without
            // an error, and an AND over fewer operands matches more elements than intended.
            IEnumerable<ElementFilter> filters = elementFilters.OfType<ElementFilter>();
            IList<Autodesk.Revit.DB.ElementFilter> rvtFilters =
                (from filter in filters select filter.RevitElementFilter).ToList();
            return new LogicalAndFilter(rvtFilters);
        }

        /// <summary>
        /// 参考Autodesk.Revit.Creation.Application.NewAndFilter(ElementFilter filter1, ElementFilter filter2)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewAndFilter(ElementFilter filter1, ElementFilter filter2)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILogicalAndFilter NewAndFilter(IElementFilter filter1, IElementFilter filter2)
        {
            // This returns null rather than building an AND from a single usable operand.
            ElementFilter filterTemp1 = filter1 as ElementFilter;
            ElementFilter filterTemp2 = filter2 as ElementFilter;

            if (filterTemp1 == null || filterTemp2 == null)
            {
                return null;
            }

            return new LogicalAndFilter(filterTemp1.RevitElementFilter, filterTemp2.RevitElementFilter);
        }

        /// <summary>
        /// 创建元素面积的筛选（创建适合面积元素的方法）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewAreaFilter()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IAreaFilter NewAreaFilter()
        {
            return new AreaFilter(new Autodesk.Revit.DB.AreaFilter());
        }

        /// <summary>
        /// 创建要使用的类型的元素类型滤波器的新实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考  Autodesk.Revit.Creation.Application.NewCurveElementFilter(CurveElementType curveElementType)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveElementFilter NewCurveElementFilter(CurveElementType curveElementType)
        {
            return new CurveElementFilter(curveElementType);
        }

        /// <summary>
        /// 创建类型的元素类型筛选操作器的一个新实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCurveElementFilter(CurveElementType curveElementType, bool inverted)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveElementFilter NewCurveElementFilter(CurveElementType curveElementType, bool inverted)
        {
            return new CurveElementFilter(curveElementType, inverted);
        }

        /// <summary>
        /// 创建一个新的事务。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考  Autodesk.Revit.Creation.Application.NewTransaction(Document document)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransaction NewTransaction(IDocument document)
        {
            // The transaction is only constructed here. Starting, committing and disposing it stay
            // with the caller.
            return new Transaction(document);
        }

        /// <summary>
        /// 创建一个新的事务和赋予它一个指定的名称。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransaction(Document document, string name)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransaction NewTransaction(IDocument document, string name)
        {
            return new Transaction(document, name);
        }

        /// <summary>
        /// 创建一个新的子事务。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSubTransaction(Document document)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISubTransaction NewSubTransaction(IDocument document)
        {
            return new SubTransaction(document);
        }

        /// <summary>
        /// 创建一个新的事务组。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransactionGroup(Document document)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransactionGroup NewTransactionGroup(IDocument document)
        {
            return new TransactionGroup(document);
        }

        /// <summary>
        /// 创建一个新的事务组，并赋予它一个指定的名称。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransactionGroup(Document document, string transGroupName)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransactionGroup NewTransactionGroup(IDocument document, string transGroupName)
        {
            return new TransactionGroup(document, transGroupName);
        }

        /// <summary>
        /// 创建一个对象的新实例（ UV 类的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewUV(double u, double v) 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IUV NewUV(double u, double v)
        {
            return new DB.UV(u, v);
        }

        /// <summary>
        /// 创建一个对象的新实例（ ElementId构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewElementId(int id) 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementId NewElementId(int id)
        {
            return new ElementId(id);
        }

        /// <summary>
        /// 返回一个无效的 ElementId 对象（ ElementId构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewElementId(int id) 方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementId InvalidElementId()
        {
            // This wraps the host's own invalid id, so comparisons against it match the host
            // sentinel rather than a number chosen here.
            return new ElementId(Autodesk.Revit.DB.ElementId.InvalidElementId);
        }

        /// <summary>
        /// 创建链接元素ID（LinkElementId没有公开的构造函数，所以用NewLinkElementId创建）。
        /// </summary>
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinkElementId(LinkElementId linkInstanceId, ElementId elementId)方法。
        /// </remarks> 
        /// <since>2015</since>
        /// 
        public ILinkElementId NewLinkElementId(IElementId elementId)
        {
            // The direct cast means a null or foreign id throws here rather than producing an
            // empty link id.
            return new LinkElementId(((ElementId) elementId).RvtElementId);
        }

        /// <summary>
        /// 创建链接元素ID。
        /// </summary>
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinkElementId(LinkElementId linkInstanceId, ElementId elementId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinkElementId NewLinkElementId(IElementId linkInstanceId, IElementId elementId)
        {
            // The first argument is the link instance and the second is the element inside it;
            // swapping them still compiles because both have the same type.
            return new LinkElementId(((ElementId) linkInstanceId).RvtElementId, ((ElementId) elementId).RvtElementId);
        }

        /// <summary>
        /// 建立一个新的曲线环（曲线循环类没有公共构造,不能创建CurveLoop的实例）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCurveLoop()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveLoop NewCurveLoop()
        {
            return new CurveLoop();
        }

        /// <summary>
        /// 通过一个曲线IList对象生成它的一个循环实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCurveLoop(IList＜Curve＞ curves)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveLoop NewCurveLoop(IList<ICurve> curves)
        {
            return new CurveLoop(curves);
        }

        /// <summary>
        /// 建立一个环曲线。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCurveLoop(Curve pCurve, double thickness, XYZ normal)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveLoop NewCurveLoop(ICurve pCurve, double thickness, XYZ normal)
        {
            return new CurveLoop(pCurve, thickness, normal);
        }

        /// <summary>
        /// 创建一个新的 CurveArray 的实例（ CurveArray构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewCurveArray()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ICurveArray NewCurveArray()
        {
            return new CurveArray(new Autodesk.Revit.DB.CurveArray());
        }

        /// <summary>
        /// 创建一个新的约束行（线构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLineBound(XYZ endpoint1, XYZ endpoint2)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILine NewLineBound(XYZ endpoint1, XYZ endpoint2)
        {
            // This returns the wrapper Line factory result directly; no conversion happens in this
            // class.
            return Line.CreateBound(endpoint1, endpoint2);
        }

        /// <summary>
        /// 创建一个新的无约束的行（线构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLineUnbound(XYZ origin, XYZ direction)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILine NewLineUnbound(XYZ origin, XYZ direction)
        {
            return Line.CreateUnbound(origin, direction);
        }

        /// <summary>
        /// 创建一个弧线的实例（弧构造函数是私有的，不可访问，只能通过这种方法来构造）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewArc(XYZ end0, XYZ end1, XYZ pointOnArc)。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IArc NewArc(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            return Arc.Create(end0, end1, pointOnArc);
        }

        /// <summary>
        /// 创建一个弧线的实例（弧构造函数是私有的，不可访问，只能通过这种方法来构造）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewArc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IArc NewArc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            return Arc.Create(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        /// <summary>
        /// 创建一个弧线的实例（弧构造函数是私有的，不可访问，只能通过这种方法来构造）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewArc(Plane plane, double radius, double startAngle, double endAngle)。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IArc NewArc(IPlane plane, double radius, double startAngle, double endAngle)
        {
            return Arc.Create(plane, radius, startAngle, endAngle);
        }

        /// <summary>
        /// 创建一个带有中心点，半径，以及边界参数椭圆实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewEllipse(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis, double startParameter, double endParameter)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IEllipse NewEllipse(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis,
            double startParameter, double endParameter)
        {
            // Each point and vector is converted to the host XYZ before the call; the radii and
            // parameters pass through unchanged.
            return
                new Ellipse(
                    Autodesk.Revit.DB.Ellipse.Create(XYZExtern.ToRevitXYZ(center), xRadius, yRadius,
                        XYZExtern.ToRevitXYZ(xAxis), XYZExtern.ToRevitXYZ(yAxis), startParameter,
                        endParameter));
        }

        /// <summary>
        /// 创建一个概要（OutLine的构造函数是私有的，不可访问，只能通过这种方法来构造）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewOutLine(XYZ minimumPoint, XYZ maximumPoint)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IOutLine NewOutLine(XYZ minimumPoint, XYZ maximumPoint)
        {
            return new OutLine(minimumPoint, maximumPoint);
        }

        /// <summary>
        /// 创建的一个对象的实例（构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewBoundingBoxIntersectsFilter(Outline outline)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine outLine)
        {
            return new BoundingBoxIntersectsFilter(outLine);
        }

        /// <summary>
        /// 用定义的公差，在命令API创建应用程序的边界框相交过滤器的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewBoundingBoxIntersectsFilter(Outline outline, double tolerance)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine outLine, double tolerance)
        {
            return new BoundingBoxIntersectsFilter(outLine, tolerance);
        }

        /// <summary>
        /// 创建一个Frame实例(框架没有公共构造，所以用NewFrame创建一个实例)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewFrame()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFrame NewFrame()
        {
            return new Frame();
        }

        /// <summary>
        /// 创建一个Frame实例(框架没有公共构造，所以用NewFrame创建一个实例)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewFrame(XYZ origin, XYZ vec1, XYZ vec2, XYZ vec3)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFrame NewFrame(XYZ origin, XYZ vec1, XYZ vec2, XYZ vec3)
        {
            return new Frame(origin, vec1, vec2, vec3);
        }

        /// <summary>
        /// 返回一个旋转对称于变换的平面。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransformReflection(Plane plane)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransform NewTransformReflection(IPlane plane)
        {
            // The direct cast requires this library's Plane; any other IPlane throws
            // InvalidCastException.
            return new Transform(Autodesk.Revit.DB.Transform.CreateReflection(((Plane) plane).RvtPlane));
        }

        /// <summary>
        /// 返回一个旋转变换（转换构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransformRotation(XYZ axis, double angle)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransform NewTransformRotation(XYZ axis, double angle)
        {
            // The axis is converted to the host XYZ. The angle is handed over as given, without
            // any unit conversion.
            return new Transform(Autodesk.Revit.DB.Transform.CreateRotation(XYZExtern.ToRevitXYZ(axis), angle));
        }

        /// <summary>
        /// 返回一个绕着某点的旋转变换（转换构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewTransformRotationAtPoint(XYZ axis, double angle, XYZ origin)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITransform NewTransformRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            return
                new Transform(Autodesk.Revit.DB.Transform.CreateRotationAtPoint(XYZExtern.ToRevitXYZ(axis), angle,
                    XYZExtern.ToRevitXYZ(origin)));
        }

        /// <summary>
        /// 返回一个平移转换（转换构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// <since>2015</since>
        /// 
        public ITransform NewTransformTranslation(XYZ vector)
        {
            return new Transform(Autodesk.Revit.DB.Transform.CreateTranslation(XYZExtern.ToRevitXYZ(vector)));
        }

        /// <summary>
        /// 建立一个通过原点并垂直于法向量的新平面。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewPlane(XYZ norm, XYZ origin)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IPlane NewPlane(XYZ norm, XYZ origin)
        {
            return new Plane(norm, origin);
        }

        /// <summary>
        /// 构建一个通过原点它创建的两个向量和法向量 XYZ计算方法。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考  Autodesk.Revit.Creation.Application.NewPlane(XYZ xVec, XYZ yVec, XYZ origin)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IPlane NewPlane(XYZ xVec, XYZ yVec, XYZ origin)
        {
            return new Plane(xVec, yVec, origin);
        }

        /// <summary>
        /// 创建一个 SketchPlane（此构造函数是private，无法创建，我们只映射一个静态方法Create）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSketchPlane(Document document, Reference planarFaceReference）方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISketchPlane NewSketchPlane(IDocument document, IReference planarFaceReference)
        {
            return SketchPlane.Create(document, planarFaceReference);
        }

        /// <summary>
        /// 创建一个 SketchPlane（此构造函数是private，无法创建，我们只映射一个静态方法Create）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSketchPlane(Document document, ElementId datumId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISketchPlane NewSketchPlane(IDocument document, IElementId datumId)
        {
            return SketchPlane.Create(document, datumId);
        }

        /// <summary>
        /// 创建一个 SketchPlane（此构造函数是private，无法创建，我们只映射一个静态方法Create）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSketchPlane(IPlane plane)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISketchPlane NewSketchPlane(IDocument document, IPlane plane)
        {
            return SketchPlane.Create(document, plane);
        }

        /// <summary>
        /// 创建一个新的对象的实例（ FaceArray 的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewFaceArray()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFaceArray NewFaceArray()
        {
            return new FaceArray();
        }

        /// <summary>
        /// 创建一个对象的实例(Options的构造函数是公开的，但要映射为只能通过此方法创建)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode mode)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISolidCurveIntersectionOptions NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode mode)
        {
            // The mode is set on a fresh host options object, which is then wrapped. Later changes
            // to the host object through the wrapper affect what is used in intersection calls.
            var solidCurveIntersectionOptions = new Autodesk.Revit.DB.SolidCurveIntersectionOptions {ResultType = (Autodesk.Revit.DB.SolidCurveIntersectionMode)mode};
            return new SolidCurveIntersectionOptions(solidCurveIntersectionOptions);
        }

        /// <summary>
        ///在实例文档中创建一个轴测的3D视图(View3D 类内部的构造函数是私有的不可访问的,所以只能通过此方法创建)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.CreateIsometric(Document document, ElementId viewFamilyTypeId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IView3D CreateIsometric(IDocument document, IElementId viewFamilyTypeId)
        {
            // A null or foreign document or view-family-type id returns null before any host call.
            Document docInner = document as Document;
            ElementId idInner = viewFamilyTypeId as ElementId;

            if(docInner == null || idInner == null)
            {
                return null;
            }

            return new View3D(Autodesk.Revit.DB.View3D.CreateIsometric(docInner.RvtDocument, idInner.RvtElementId));
        }

        /// <summary>
        /// 使用指定的参考水平和墙壁类类型，创建一个新的矩形轮廓的墙。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.Create(Document document, IList＜Curve＞ profile, ElementId wallTypeId, ElementId levelId, bool structural)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IWall Create(IDocument document, IList<ICurve> profile, IElementId wallTypeId,
            IElementId levelId, bool structural)
        {
            Document docInner = document as Document;
            // OfType drops null and foreign curves without error, so the wall profile may contain
            // fewer curves than the caller supplied. The order of the remaining curves is kept.
            IEnumerable<Curve> curves = profile.OfType<Curve>();
            List<Autodesk.Revit.DB.Curve> rvtCurves = (from i in curves select i.RvtCurve).ToList();
            ElementId wallTypeIdTemp = wallTypeId as ElementId;
            ElementId levelIdTemp = levelId as ElementId;

            // Only an empty remainder is rejected here; a profile that lost some curves is still
            // sent to the host.
            if (docInner == null || wallTypeIdTemp == null || levelIdTemp == null || rvtCurves.Count == 0)
            {
                return null;
            }

            Autodesk.Revit.DB.Wall rvtWall = Autodesk.Revit.DB.Wall.Create(
                docInner.RvtDocument, rvtCurves, wallTypeIdTemp.RvtElementId, levelIdTemp.RvtElementId, structural);

            // The host result is checked for null so that callers get null rather than a wrapper
            // around nothing.
            if (rvtWall != null)
            {
                return new Wall(rvtWall);
            }

            return null;
        }

        /// <summary>
        /// 使用给定的定位曲线，指定的参考平面，指定的高度，指定的水平，指定的底部偏移量和指定墙壁类类型，创建一个新的墙面。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考  Autodesk.Revit.Creation.Application.Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset,bool flip, bool structural)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IWall Create(IDocument document, ICurve curve, IElementId wallTypeId, IElementId levelId,
            double height, double offset, bool flip, bool structural)
        {
            Document docInner = document as Document;
            Curve curveTemp = curve as Curve;
            ElementId wallTypeIdTemp = wallTypeId as ElementId;
            ElementId levelIdTemp = levelId as ElementId;

            // All four inputs are required; a missing one returns null without creating anything.
            if (docInner == null || curveTemp == null || wallTypeIdTemp == null || levelIdTemp == null)
            {
                return null;
            }

            Autodesk.Revit.DB.Wall rvtWall = Autodesk.Revit.DB.Wall.Create(
                docInner.RvtDocument, curveTemp.RvtCurve,
                wallTypeIdTemp.RvtElementId, levelIdTemp.RvtElementId, height, offset, flip, structural);

            if(rvtWall != null)
            {
                return new Wall(rvtWall);
            }

            return null;
        }

        /// <summary>
        /// 使用指定的参考水平和类型，创建一个新的地板。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewFloor(Document doc, CurveArray profile, FloorType floorType, Level level, bool structural)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFloor NewFloor(IDocument document, ICurveArray profile, IFloorType floorType,
            ILevel level, bool structural)
        {
            // This delegates to the document wrapper's Create, so any null handling is decided
            // there rather than here.
            return document.Create.NewFloor(profile, floorType, level, structural);
        }

        /// <summary>
        /// 创建一个新的地板具有指定的层次，高度和斜坡。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSlab(Document doc, CurveArray profile, Level level, Line slopedArrow, double slope, bool isStructural)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFloor NewSlab(IDocument document, ICurveArray profile, ILevel level, ILine slopedArrow,
            double slope, bool isStructural)
        {
            return document.Create.NewSlab(profile, level, slopedArrow, slope, isStructural);
        }

        /// <summary>
        /// 创建一个新的拓扑表面（要求文档至少有一个地势类型，否则抛出异常；至少有三个点，否则抛出异常；Revit默认创建；一个以上拓扑表面的文件是不允许的）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.Architecture.TopographySurface.Create(Document document, IList＜XYZ＞ points)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ITopographySurface Create(IDocument document, IList<XYZ> points)
        {
        	return TopographySurface.Create(document, points);
        }

        /// <summary>
        /// 在有指定曲线环的一个拓扑层面上创建了子区域（要求文档至少有一个地势类型，否则抛出异常；如果文档有多个拓扑层面，那么抛出异常）
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.DB.Architecture.SiteSubRegion.Create(Document document, IList＜CurveLoop＞ curveLoops)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISiteSubRegion Create(IDocument document, IList<ICurveLoop> curveLoops)
        {
            return SiteSubRegion.Create(document, curveLoops);
        }

        /// <summary>
        /// 在有指定曲线环和宿主表面元素的ID一个拓扑层面上创建了子区域（要求文档至少有一个地势类型，否则抛出异常；如果文档有多个拓扑层面，那么抛出异常）
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.Architecture.SiteSubRegion.Create(Document document, IList＜CurveLoop＞ curveLoops, ElementId hostTopoSurfaceId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISiteSubRegion Create(IDocument document, IList<ICurveLoop> curveLoops, IElementId hostTopoSurfaceId)
        {
            return SiteSubRegion.Create(document, curveLoops, hostTopoSurfaceId);
        }

        /// <summary>
        /// 创建一个新的分析实体挤压。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtrusionAnalyzer.Create(Solid solid, Plane plane, XYZ direction)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IExtrusionAnalyzer NewExtrusionAnalyzer(ISolid solid, IPlane plane, XYZ direction)
        {
            // A null or foreign solid or plane returns null. The direction is not checked and
            // throws NullReferenceException at the next conversion if it is null.
            Solid solidTemp = solid as Solid;
            Plane planeTemp = plane as Plane;

            if (solidTemp == null || planeTemp == null)
            {
                return null;
            }

            // The direction is copied component by component into a host XYZ instead of going
            // through XYZExtern as other methods do.
            var rvtDirection = new Autodesk.Revit.DB.XYZ(direction.X, direction.Y, direction.Z);
            Autodesk.Revit.DB.ExtrusionAnalyzer result = Autodesk.Revit.DB.ExtrusionAnalyzer.Create(
                    solidTemp.RvtSolid, planeTemp.RvtPlane, rvtDirection);

            // A null host result becomes null rather than an empty analyzer wrapper.
            if (result != null)
            {
                return new ExtrusionAnalyzer(result);
            }

            return null;
        }

        /// <summary>
        /// 创建一个基于一个实体体，并且包含实体的几何形状的自由形状元素。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FreeFormElement.Create(Document document, Solid geometry)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFreeFormElement Create(IDocument document, ISolid geometry)
        {
            Document docInner = document as Document;
            Solid solidTemp = geometry as Solid;

            // Both the document and the solid must be this library's types; otherwise nothing is
            // created and null is returned.
            if (docInner == null || solidTemp == null)
            {
                return null;
            }

            return new FreeFormElement(Autodesk.Revit.DB.FreeFormElement.Create(docInner.RvtDocument, solidTemp.RvtSolid));
        }

        #region ExtensibleStorage

        /// <summary>
        /// SchemaBuilder类没有公开的构造函数，所以用NewSchemaBuilder创建一个SchemaBuilder。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewSchemaBuilder(Guid guid)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISchemaBuilder NewSchemaBuilder(Guid guid)
        {
            // The GUID is passed through as given. SchemaBuilderGUIDIsValid below can be used to
            // check it first.
            return new global::ExtensibleStorage.Builders.SchemaBuilderWrapper(guid);
        }

        /// <summary>
        /// 一个静态工具方法。用来检测你提供的GUID是否合法。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder.GUIDIsValid(Guid guid)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public bool SchemaBuilderGUIDIsValid(Guid guid)
        {
            return global::ExtensibleStorage.Builders.SchemaBuilderWrapper.IsSchemaGuidValid(guid);
        }

        /// <summary>
        /// FieldBuilder没有公开的构造函数，所以用NewFieldBuilder创建FieldBuilder。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.Creation.Application.NewFieldBuilder(Field field, SchemaBuilder schemaBuilder)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFieldBuilder NewFieldBuilder(IField field, ISchemaBuilder schemaBuilder)
        {
            return new global::ExtensibleStorage.Fields.FieldBuilderWrapper(field, schemaBuilder);
        }

        /// <summary>
        /// 返回一个当前已经发布在文档模式的列表。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtensibleStorage.Schema.ListSchemas()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IList<ISchema> ListSchemas()
        {
            return Schema.ListSchemas();
        }

        /// <summary>
        /// 返回与指定GUID相关的当前架构。
        /// </summary>
        /// 
        /// <remarks>
        /// Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup( Guid guid)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ISchema Lookup(Guid guid)
        {
            return Schema.Lookup(guid);
        }

        /// <summary>
        /// 删除指定的架构和使用它的所有实体。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(Schema schema, bool overrideWriteAccessWithUserPermission)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public void EraseSchemaAndAllEntities(ISchema schema, bool overrideWriteAccessWithUserPermission)
        {
            // This erases the schema together with every entity stored under it, across the whole
            // session's documents as the host defines. No confirmation or check happens here.
            Schema.EraseSchemaAndAllEntities(schema, overrideWriteAccessWithUserPermission);
        }

        /// <summary>
        /// 构建一个给定的模式对象的新实体。 这种方法是公共的可访问，但创建的实体和值类型与架构指定的数据类型不匹配的情况下，将无法从该方法返回的实体。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtensibleStorage.Entity.Entity(Schema schema)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IEntity NewEntity(ISchema schema)
        {
            return new Entity(schema);
        }

        /// <summary>
        /// 构建一个通过指定架构GUID创建的架构对象的新实体。这种方法是公共的可访问，但创建的实体和值类型与架构指定的数据类型不匹配的情况下，将无法从该方法返回的实体。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ExtensibleStorage.Entity.Entity(Guid schemaGUID)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IEntity NewEntity(Guid schemaGUID)
        {
            // The lookup by GUID is left to the Entity wrapper; an unknown GUID is handled there.
            return new Entity(schemaGUID);
        }

        #endregion

        #region GeometryObjects

        /// <summary>
        /// 建立一个新的相交元素的指定类型的视图3D（没有公开的构造函数ReferenceIntersector，所以NewReferenceIntersector用于创建ReferenceIntersector）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.DB.Creation.Application.NewReferenceIntersector(ElementId targetElementId, FindReferenceTarget targetType, View3D view3D)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IReferenceIntersector NewReferenceIntersector(IElementId targetElementId, FindReferenceTarget targetType,
            IView3D view3D)
        {
            return new ReferenceIntersector(targetElementId, targetType, view3D);
        }

        /// <summary>
        /// 创建一个对象的实例(BoundingBoxUV没有公开的构造函数，所以NewBoundingBoxUV用于创建BoundingBoxUV类的实例)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.DB.Creation.Application.NewBoundingBoxUV(double min_u, double min_v, double max_u, double max_v)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IBoundingBoxUV NewBoundingBoxUV(double min_u, double min_v, double max_u, double max_v)
        {
            return new BoundingBoxUV(min_u, min_v, max_u, max_v);
        }

        /// <summary>
        /// 创建一个对象的实例(BoundingBoxXYZ没有公开的构造函数，所以NewBoundingBoxXYZ用于创建BoundingBoxXYZ类的实例)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.DB.Creation.Application.NewBoundingBoxXYZ()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IBoundingBoxXYZ NewBoundingBoxXYZ()
        {
            return new BoundingBoxXYZ(new Autodesk.Revit.DB.BoundingBoxXYZ());
        }

        /// <summary>
        /// 创建一个对象的实例(ReferenceArray没有公开的构造函数，所以NewReferenceArray用于创建ReferenceArray类的实例)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.DB.Creation.Application.NewReferenceArray()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IReferenceArray NewReferenceArray()
        {
            return new ReferenceArray(new Autodesk.Revit.DB.ReferenceArray());
        }

        #endregion

        /// <summary>
        ///该文件的类型及标识指定链接创建的RevitLinkInstance中的link文档.RevitLinkInstance  
        /// no publie constructors so the method creats RevitLinkInstance instance through document and elementId of  revitLinkTypeId.
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewRevitLinkInstance(Document document, ElementId revitLinkTypeId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IRevitLinkInstance CreateRevitLinkInstance(IDocument document, IElementId revitLinkTypeId)
        {
            // Unlike Create(IDocument, IElementId) above, these direct casts throw on null or
            // foreign arguments instead of returning null.
            Autodesk.Revit.DB.Document doc = ((Document)document).RvtDocument;
            Autodesk.Revit.DB.ElementId id = ((ElementId)revitLinkTypeId).RvtElementId;

            var revitLinkInstance = Autodesk.Revit.DB.RevitLinkInstance.Create(doc,id);

            // The host result is wrapped without a null check.
            return new RevitLinkInstance(revitLinkInstance);
        }

        #region 线型创建

        /// <summary>
        /// 创建一个线条模式元素为给定的行中的模式，并添加到视图中。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.Create(Document document, LinePattern linePattern)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePatternElement Create(IDocument document, ILinePattern linePattern)
        {
            return LinePatternElement.Create(document, linePattern);
        }

        /// <summary>
        /// 获取从线型模式元素线图案。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.GetLinePattern(ElementId elementId)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePattern GetLinePattern(IDocument document, IElementId elementId)
        {
            return LinePatternElement.GetLinePattern(document, elementId);
        }

        /// <summary>
        /// 搜索一个元素和退货名称的字符串。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.GetLinePatternElementByName(Document document, string name)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePatternElement GetLinePatternElementByName(IDocument document, string name)
        {
            return LinePatternElement.GetLinePatternElementByName(document, name);
        }

        /// <summary>
        /// 回固体模式的行模式元素的Id。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.GetSolidPatternId()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IElementId GetSolidPatternId()
        {
            return LinePatternElement.GetSolidPatternId();
        }

        /// <summary>
        /// 创建一个空的线条模式的类的一个新的实例（LinePattern的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinePattern()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePattern NewLinePattern()
        {
            return new LinePattern();
        }

        /// <summary>
        /// 创建一个空的线条模式的类的一个新的实例（LinePattern的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinePattern(string name)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePattern NewLinePattern(string name)
        {
            return new LinePattern(name);
        }

        /// <summary>
        /// 创建一个新的类的PatternSegment的实例（PatternSegment的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinePatternSegment()方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePatternSegment NewLinePatternSegment()
        {
            return new LinePatternSegment();
        }

        /// <summary>
        /// 创建一个新的类的PatternSegment的实例（PatternSegment的构造函数是私有的，不可访问，只能通过此方法创建）。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.Creation.Application.NewLinePatternSegment(LinePatternSegmentType type, double length)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public ILinePatternSegment NewLinePatternSegment(LinePatternSegmentType type, double length)
        {
            return new LinePatternSegment(type, length);
        }

        #endregion

        #region 参数过滤

        /// <summary>
        /// 建议使用AllRuleParametersApplicable(Document document, ICollection＜IElementId＞ categories, IList＜IFilterRule＞ rules)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterCategoryRule.AllCategoriesFilterable(ICollection＜IElementId＞ categories方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public bool AllCategoriesFilterable(ICollection<IElementId> categories)
        {
            // This checks categories only. Whether the rule parameters apply is a separate check
            // in AllRuleParametersApplicable.
            return FilterCategoryRule.AllCategoriesFilterable(categories);
        }

        /// <summary>
        /// 执行后的任何现有ParameterFilterElement更新已更改的类别参数集。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterFilterElement.AllRuleParametersApplicable (Document document, ICollection＜ElementId＞ categories, IList＜FilterRule＞ rules)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public bool AllRuleParametersApplicable(IDocument aDocument, ICollection<IElementId> categories,
            IList<IFilterRule> rules)
        {
            return ParameterFilterElement.AllRuleParametersApplicable(aDocument, categories, rules);
        }

        /// <summary>
        /// 创建一个新的参数过滤器元素，用于按给定名称指定的类别的元素进行过滤。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterFilterElement.Create(Document document, string name, ICollection＜ElementId＞ categories方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IParameterFilterElement Create(IDocument aDocument, string name, ICollection<IElementId> categories)
        {
            return ParameterFilterElement.Create(aDocument, name, categories);
        }

        /// <summary>
        ///创建一个新的参数过滤器元素，用于按给定名称指定的类别的元素进行过滤。 新的滤波器元素将由规则集中定义，用于确定哪些元素被程式化。 该规则集必须是各个适用的滤波器规则的择一串组合在一起。 如果类属性集改变，这些规则中使用的参数可能不再都可用。 创建过滤器元素后，可以在重新生成文档后发现并更新无效的过滤器元素。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterFilterElement.Create(Document document, string name, ICollection＜ElementId＞ categories方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IParameterFilterElement Create(IDocument aDocument, string name, ICollection<IElementId> categories,
            IList<IFilterRule> rules)
        {
            // The rules are passed as one list; the host treats it as one combined rule set for
            // the new filter element.
            return ParameterFilterElement.Create(aDocument, name, categories, rules);
        }

        /// <summary>
        /// 没有构造方法所以要通过一个新的产品价值提供来创建对象。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IParameterValueProvider NewParameterValueProvider(IElementId parameter)
        {
            return new ParameterValueProvider(parameter);
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringContains做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringContains NewFilterStringContains()
        {
            return new FilterStringContains();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringEquals做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringEquals NewFilterStringEquals()
        {
            return new FilterStringEquals();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringBeginsWith做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringBeginsWith NewFilterStringBeginsWith()
        {
            return new FilterStringBeginsWith();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringEndsWith做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringEndsWith NewFilterStringEndsWith()
        {
            return new FilterStringEndsWith();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringGreater做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringGreater NewFilterStringGreater()
        {
            return new FilterStringGreater();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringGreaterOrEqual做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringGreaterOrEqual NewFilterStringGreaterOrEqual()
        {
            return new FilterStringGreaterOrEqual();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringLess做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringLess NewFilterStringLess()
        {
            return new FilterStringLess();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterStringLessOrEqual做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringLessOrEqual NewFilterStringLessOrEqual()
        {
            return new FilterStringLessOrEqual();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterNumericEquals做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterNumericEquals NewFilterNumericEquals()
        {
            return new FilterNumericEquals();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterNumericGreater做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterNumericGreater NewFilterNumericGreater()
        {
            return new FilterNumericGreater();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterNumericGreaterOrEqual做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterNumericGreaterOrEqual NewFilterNumericGreaterOrEqual()
        {
            return new FilterNumericGreaterOrEqual();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterNumericLess做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterNumericLess NewFilterNumericLess()
        {
            return new FilterNumericLess();
        }

        /// <summary>
        /// 没有构造方法所以ElementFilter只能通过NewFilterNumericLessOrEqual做创建。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.ParameterValueProvider.ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)))方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterNumericLessOrEqual NewFilterNumericLessOrEqual()
        {
            return new FilterNumericLessOrEqual();
        }

        /// <summary>
        /// 创建一个新的双精浮点型规则（没有构造方法），可以使用某个规则对，以一定的精度比较有两个参数的元素过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterDoubleRule.FilterDoubleRule(new Element().new ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)), new Element().new FilterNumericEquals(), 0,00.001)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterDoubleRule NewFilterDoubleRule(IFilterableValueProvider valueProvider,
            IFilterNumericRuleEvaluator evaluator, double ruleValue, double epsilon)
        {
            // The epsilon sets the tolerance for double comparison. For example, with ruleValue 10
            // and epsilon 0.001, a parameter value of 10.0005 counts as equal.
            return new FilterDoubleRule(valueProvider, evaluator, ruleValue, epsilon);
        }

        /// <summary>
        /// 创建一个新的元素ID的数字规则（没有构造方法），可以使用某个规则对，比较有2没有元素ID的元素of元素ID类型过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterElementIdRule.FilterElementIdRule(new Element().new ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)), new Element().new FilterNumericEquals(), 0,00.001)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterElementIdRule NewFilterElementIdRule(IFilterableValueProvider valueProvider,
            IFilterNumericRuleEvaluator evaluator, IElementId ruleValue)
        {
            return new FilterElementIdRule(valueProvider, evaluator, ruleValue);
        }

        /// <summary>
        /// 创建一个新的整数规则（没有构造方法），可以使用某个规则对，比较有两个参数的元素整数型过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterIntegerRule.FilterIntegerRule(new Element().new ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)), new Element().new FilterNumericEquals(), 0,00.001)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterIntegerRule NewFilterIntegerRule(IFilterableValueProvider valueProvider,
            IFilterNumericRuleEvaluator evaluator, int ruleValue)
        {
            return new FilterIntegerRule(valueProvider, evaluator, ruleValue);
        }

        /// <summary>
        /// 创建一个新的相反的规则（没有构造方法），这与其他规则的结果相反，可以与一个元素过滤器一起使用。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterInverseRule.FilterInverseRule(new Element().new ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)), new Element().new FilterNumericEquals(), 0,00.001)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterInverseRule NewFilterInverseRule(IFilterRule innerRule)
        {
            return new FilterInverseRule(innerRule);
        }

        /// <summary>
        /// 创建一个新的String型字符串规则（没有构造方法），可以使用某个规则对，以一定的精度比较有两个参数的元素过滤器。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterStringRule.FilterStringRule(new Element().new ParameterValueProvider(new Element().new ElementId(new Element().InvalidElementId)), new Element().new FilterStringEquals(), "","", 0,00.001)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterStringRule NewFilterStringRule(IFilterableValueProvider valueProvider,
            IFilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
        {
            // The caseSensitive flag is forwarded unchanged, so "Wall" and "wall" match only when
            // it is false.
            return new FilterStringRule(valueProvider, evaluator, ruleString, caseSensitive);
        }

        /// <summary>
        /// 创建一个新的类的元素的防治过滤解释器基于一个类别的列表。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考 Autodesk.Revit.DB.FilterCategoryRule.FilterCategoryRule(ICollection＜ ElementId＞ categories)方法。
        /// </remarks>
        /// 
        /// <since>2015</since>
        /// 
        public IFilterCategoryRule NewFilterCategoryRule(ICollection<IElementId> categories)
        {
            return new FilterCategoryRule(categories);
        }

        #endregion

        #region 机械

        /// <summary>
        /// 创建一个包含组流的入口实例。
        /// </summary>
        /// <since>2015</since>
        ///
        public IDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint)
        {
            // All id and point arguments are forwarded as wrapper types; validation is left to
            // Duct.Create. The IsDuct* methods below can be used to check the ids beforehand.
            return Duct.Create(document, systemTypeId, ductTypeId, levelId, firstPoint, secondPoint);
        }

        /// <summary>
        /// 建立一个基于ID类型和ID级组合的实例风道。
        /// </summary>
        /// <since>2015</since>
        /// 
        public IDuct CreatePlaceholder(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint)
        {
            // This creates a placeholder duct rather than a real duct, with the same arguments as
            // Create.
            return Duct.CreatePlaceholder(document, systemTypeId, ductTypeId, levelId, firstPoint, secondPoint);
        }

        /// <summary>
        /// 测试所提供的元素ID是否有一个有效的风道类型元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsDuctTypeId(IDocument document, IElementId ductTypeId)
        {
            return Duct.IsDuctTypeId(document, ductTypeId);
        }

        /// <summary>
        /// 测试是否提供的ID是一个有效的水平类型元素的风道。
        /// </summary>
        /// <since>2015</since>
        /// 
        public bool IsDuctHvacSystemTypeId(IDocument document, IElementId systemTypeId)
        {
            return Duct.IsHvacSystemTypeId(document, systemTypeId);
        }

        /// <summary>
        /// 测试所提供的元素ID是否有效的风道备案元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsDuctLevelId(IDocument document, IElementId levelId)
        {
            return Duct.IsLevelId(document, levelId);
        }

        /// <summary>
        /// 建立一个新的柔性风道组的实例与所提供的元素类型，元素类型的风道和风道水平的立场列表提供的ID元素ID类型的参考。
        /// </summary>
        /// <since>2015</since>
        ///
        public IFlexDuct Create(IDocument document,IElementId systemTypeId,IElementId ductTypeId,IElementId levelId,IList<XYZ> points)
        {
            return FlexDuct.Create(document, systemTypeId, ductTypeId, levelId, points);
        }

        /// <summary>
        /// 使用提供的元素类型，元素ID类型的风道一个新的柔性风道组的实例，类和风道水平的立场开始和结束点和切线，提供立场列表。
        /// </summary>
        /// <since>2015</since>
        ///
        public IFlexDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId,XYZ startTangent, XYZ endTangent, IList<XYZ> points)
        {
            // This overload also fixes the start and end tangents; the points list is still
            // required.
            return FlexDuct.Create(document, systemTypeId, ductTypeId,
                levelId, startTangent, endTangent, points);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含一个ID柔性风道组的元素类型。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexDuctTypeId(IDocument document, IElementId ductTypeId)
        {
            return FlexDuct.IsFlexDuctTypeId(document, ductTypeId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含田间的ID柔性风道组的元素类型。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexDuctHvacSystemTypeId(IDocument document, IElementId systemTypeId)
        {
            return FlexDuct.IsHvacSystemTypeId(document, systemTypeId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含一个元素类型ID柔性风道水平登记。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexDuctLevelId(IDocument document, IElementId levelId)
        {
            return FlexDuct.IsLevelId(document, levelId);
        }

        #endregion

        #region 管道

        /// <summary>
        /// 使用提供的元素类型，电力系统类型元素类型管道和风道水平的立场列表提供的ID ID创建一个弯管的新实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreateFlexPipe(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, IList＜XYZ＞ points)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IFlexPipe CreateFlexPipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, IList<XYZ> points)
        {
            return FlexPipe.Create(document, systemTypeId, pipeTypeId,
                levelId, points);
        }

        /// <summary>
        /// 使用提供的元素类型，系统类型元素ID管道和风道水平的立场开始和结束点和切线，提供立场列表创建一个弯管的新实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreateFlexPipe(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startTangent, XYZ endTangent, IList＜XYZ＞ points)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IFlexPipe CreateFlexPipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ startTangent, XYZ endTangent, IList<XYZ> points)
        {
            // This is the tangent overload of CreateFlexPipe above; the other arguments are the
            // same.
            return FlexPipe.Create(document, systemTypeId, pipeTypeId,
                levelId, startTangent, endTangent, points);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含一个柔性管ID的元素类型。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexPipeTypeId(IDocument document, IElementId pipeTypeId)
        {
            return FlexPipe.IsFlexPipeTypeId(document, pipeTypeId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含类型ID弯管水平登记。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexPipeLevelId(IDocument document, IElementId levelId)
        {
            return FlexPipe.IsLevelId(document, levelId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含类型ID弯管管道系统类型的元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFlexPipePipingSystemTypeId(IDocument document, IElementId systemTypeId)
        {
            return FlexPipe.IsPipingSystemTypeId(document, systemTypeId);
        }

        /// <summary>
        /// 创建一个对象的实例(构造函数是公共的，但要映射为只能通过此方法创建)。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.NewFluidTemperature(double temperature, double viscosity, double density)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IFluidTemperature NewFluidTemperature(double temperature, double viscosity, double density)
        {
            return new FluidTemperature(temperature, viscosity, density);
        }

        /// <summary>
        /// 创建该组件的新类别给定名称的实例，在文档中。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreateFluidType(Document document, String fluidTypeName)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IFluidType CreateFluidType(IDocument document, String fluidTypeName)
        {
            return FluidType.Create(document, fluidTypeName);
        }

        /// <summary>
        /// 基于一个给定的类型和名称创建一个新的类别。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreateFluidType(Document document, String fluidTypeName, FluidType basedOnFluidType)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IFluidType CreateFluidType(IDocument document, String fluidTypeName, IFluidType basedOnFluidType)
        {
            return  FluidType.Create(document, fluidTypeName, basedOnFluidType);
        }

        /// <summary>
        /// 告诉提供的元素类型标识系统是否使用流体类型的实例来定义系统的特性。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsFluidInUse(IDocument document, IElementId fluidId)
        {
            return FluidType.IsFluidInUse(document, fluidId);
        }

        /// <summary>
        /// 使用提供的元素类型，系统类型元素ID是IL管道和水平的立场4可选 第一个和第二个点提供的XYZ创建一个新的管道实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreatePipe(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ firstPoint, XYZ secondPoint)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IPipe CreatePipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint)
        {
            // Ids can be checked first with IsPipeTypeId, IsPipingSystemTypeId and IsPipeLevelId.
            return Pipe.Create(document, systemTypeId, pipeTypeId,
                levelId, firstPoint, secondPoint);
        }

        /// <summary>
        /// 使用提供的元素类型来ID，系统类型元素ID管道和级4可选的第一个和第二个点提供的XYZ创建一个新的占位符管实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreatePlaceholderPipe(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ firstPoint, XYZ secondPoint)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IPipe CreatePipePlaceholder(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint)
        {
            return Pipe.CreatePlaceholder(document, systemTypeId, pipeTypeId, levelId, firstPoint, secondPoint);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含类型ID管道视图注册的元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsPipeLevelId(IDocument document, IElementId levelId)
        {
            return Pipe.IsLevelId(document, levelId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含类型ID管道的元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsPipeTypeId(IDocument document, IElementId pipeTypeId)
        {
            return Pipe.IsPipeTypeId(document, pipeTypeId);
        }

        /// <summary>
        /// 告诉提供的元素类型标识包含类型ID管道管道系统类型ID的元素。
        /// </summary>
        /// <since>2015</since>
        ///
        public bool IsPipingSystemTypeId(IDocument document, IElementId systemTypeId)
        {
            return Pipe.IsPipingSystemTypeId(document, systemTypeId);
        }
        
        /// <summary>
        /// 权利要求列表隔热连接到元素。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.GetInsulationIds(Document, ElementId)方法。
        /// </remarks>
        public ICollection<IElementId> GetInsulationIds(IDocument document, IElementId elemId)
        {
            return InsulationLiningBase.GetInsulationIds(document, elemId);
        }

        /// <summary>
        /// 给定的元素权利的系列衬里流体元素的依赖。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.GetLiningIds(Document, ElementId)方法。
        /// </remarks>
        public ICollection<IElementId> GetLiningIds(IDocument document, IElementId elemId)
        {
            return InsulationLiningBase.GetLiningIds(document, elemId);
        }

        /// <summary>
        /// 告诉你任何一个给定的厚度是一个有效的隔热厚度。 结果取决于隔热厚度尚未反映工厂默认值，但任何时间设置显示修改问题的目标属性厚度。 厚度值必须介于0.05和4.99英寸之间。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.IsValidThickness(double thickness)方法。
        /// </remarks>
        public bool IsInsulationValidThickness(double thickness)
        {
            // The range rule for thickness is applied by InsulationLiningBase, not here; this
            // method adds no check of its own.
            return InsulationLiningBase.IsValidThickness(thickness);
        }

        /// <summary>
        /// 在文档中创建的管道系统提供的类型类型一个新的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreatePipingSystem(Document document, ElementId typeId)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IPipingSystem CreatePipingSystem(IDocument ADocument, IElementId typeId)
        {
            return PipingSystem.Create(ADocument, typeId);
        }

        /// <summary>
        /// 奠定了管道系统指定的名称文档中提供的类型的一个新的实例。
        /// </summary>
        /// 
        /// <remarks>
        /// 请参考Autodesk.Revit.Creation.Application.CreatePipingSystem(Document document, ElementId typeId, string name)方法。
        /// </remarks>
        /// <since>2015</since>
        ///
        public IPipingSystem CreatePipingSystem(IDocument ADocument, IElementId typeId, string name)
        {
            // This is the same as the overload above, but it also gives the new system the
            // supplied name.
            return PipingSystem.Create(ADocument, typeId, name);
        }

        public Core.DB.Electrical.IConduit CreateConduit(IDocument document, IElementId conduitType, XYZ startPoint, XYZ endPoint, IElementId levelId)
        {
            return Utils.Wrap<Core.DB.Electrical.IConduit>(Autodesk.Revit.DB.Electrical.Conduit.Create(document.ToRvtDb_Document(), conduitType.ToRvtDb_ElementId(), startPoint.ToRevitXYZ(), endPoint.ToRevitXYZ(), levelId.ToRvtDb_ElementId()));
        }

        public IMechanicalSystem NewMechanicalSystem(IDocument document, IElementId typeId)
        {
            return Utils.Wrap<IMechanicalSystem>(Autodesk.Revit.DB.Mechanical.MechanicalSystem.Create(document.ToRvtDb_Document(), typeId.ToRvtDb_ElementId()));
        }

        public IMechanicalSystem NewMechanicalSystem(IDocument document, IElementId typeId, string name)
        {
            return Utils.Wrap<IMechanicalSystem>(Autodesk.Revit.DB.Mechanical.MechanicalSystem.Create(document.ToRvtDb_Document(), typeId.ToRvtDb_ElementId(), name));
        }

        public IFilledRegion Create(IDocument document, IElementId typeId, IElementId viewId, IList<ICurveLoop> boundaries)
        {
            return Utils.Wrap<IFilledRegion>(Autodesk.Revit.DB.FilledRegion.Create(document.ToRvtDb_Document(), typeId.ToRvtDb_ElementId(), viewId.ToRvtDb_ElementId(),
                boundaries.Select(loop => (Autodesk.Revit.DB.CurveLoop)Convert.getRevitObject(loop)).ToList()));
        }

        public INurbSpline Create(IList<XYZ> controlPoints, IList<double> weights)
        {
            return Utils.Wrap<INurbSpline>(Autodesk.Revit.DB.NurbSpline.Create(controlPoints.Select(p => p.ToRevitXYZ()).ToList(), weights));
        }

        public INurbSpline Create(IList<XYZ> controlPoints, IList<double> weights, IList<double> knots, int degree, bool closed, bool rational)
        {
            return Utils.Wrap<INurbSpline>(Autodesk.Revit.DB.NurbSpline.Create(controlPoints.Select(p => p.ToRevitXYZ()).ToList(), weights, knots, degree, closed, rational));
        }

        public IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine outLine)
        {
            return new BoundingBoxIsInsideFilter(outLine);
        }

        public IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine outLine, double tolerance)
        {
            return new BoundingBoxIsInsideFilter(outLine, tolerance);
        }

        public ICategorySet NewCategorySet()
        {
            return Utils.Wrap<ICategorySet>(new Autodesk.Revit.DB.CategorySet());
        }

        public IInstanceBinding NewInstanceBinding(ICategorySet categorySet)
        {
            return Utils.Wrap<IInstanceBinding>(new Autodesk.Revit.DB.InstanceBinding((Autodesk.Revit.DB.CategorySet)Convert.getRevitObject(categorySet)));
        }

        public IFilteredElementCollector NewCollector(IDocument document, ICollection<IElementId> elementIds)
        {
            return new FilteredElementCollector(new Autodesk.Revit.DB.FilteredElementCollector(document.ToRvtDb_Document(), elementIds.Select(id => id.ToRvtDb_ElementId()).ToList()));
        }

        #endregion

        #endregion
    }
}
