/*
 * Declares a single factory surface that hands out wrapped objects of many kinds: geometry values,
 * element filters and filter rules, transactions, storage schemas, line patterns, and model, view
 * and building-services elements. The interface holds no state. Calls that work on a model take
 * the target IDocument each time, and the rest build standalone values. Results are often meant to
 * feed later calls on this same interface. For example, points become lines or arcs, those become
 * curve loops or arrays, and those are passed to the wall, floor, region and view creators. Filter
 * rules are built the same way, from a value provider and an evaluator.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB.Mechanical;
using BriraLin.RvtWrapper.Core.DB.Plumbing;
using BriraLin.RvtWrapper.Core.DB.Electrical;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
namespace BriraLin.RvtWrapper.Core.Creation {
	public interface ICreationApplication {
		/// <summary>
		/// Whether an element is one of the model elements the creation methods make: an element
		/// of a model category, not an element type and not drawn in one view only.
		/// </summary>
		bool IsCreationElement(IElement element);
		/// <summary>
		/// Resolves a reference from its string form against the given document, so the same string
		/// can be passed with different documents.
		/// </summary>
		IReference ParseFromStableRepresentation(IDocument doc, string referString);
		IOptions NewOptions();
		ISpatialElementBoundaryOptions NewSpatialElementBoundaryOptions();
		ICopyPasteOptions NewCopyPasteOptions();
		IIFCExportOptions NewIFCExportOptions();
		ICategorySet NewCategorySet();
		IInstanceBinding NewInstanceBinding(ICategorySet categorySet);
		IElementId NewElementId(int id);
		IElementId InvalidElementId();
		/// <summary>
		/// Identifies an element by its own id only, with no link instance, unlike the two-id
		/// overload below.
		/// </summary>
		ILinkElementId NewLinkElementId(IElementId elementId);
		/// <summary>
		/// Pairs the id of a link instance with the id of an element.
		/// </summary>
		ILinkElementId NewLinkElementId(IElementId linkInstanceId, IElementId elementId);
		IGroup NewGroup(IDocument document, ICollection<IElementId> elementIds);
		IColor NewColor(byte red, byte green, byte blue);
		IOverrideGraphicSettings NewOverrideGraphicSettings();
		IRevitLinkOptions NewRevitLinkOptions(bool relative);
		/// <summary>
		/// Places an instance of an existing link type and returns that instance.
		/// </summary>
		IRevitLinkInstance Create(IDocument document, IElementId revitLinkTypeId);
		/// <summary>
		/// Loads from a model path using options from NewRevitLinkOptions, where the flag selects a
		/// relative path, and returns a load result instead of an instance.
		/// </summary>
		IRevitLinkLoadResult Create(IDocument document, IModelPath path, IRevitLinkOptions options);
		ICompoundStructure CreateSimpleCompoundStructure(IList<ICompoundStructureLayer> layers);
		/// <summary>
		/// Builds a one-layer structure from a layer function, a width and a material id, without
		/// first building a layer list for the method above.
		/// </summary>
		ICompoundStructure CreateSingleLayerCompoundStructure(
			MaterialFunctionAssignment layerFunction, double width, IElementId materialId);
		ISATExportOptions NewSATExportOptions();
		IVertexPair NewVertexPair(int firstVertexIdx, int secondVertexIdx);
		/// <summary>
		/// Each transaction, sub-transaction and group is bound to the document passed in, and the
		/// overloads with a string give it a name.
		/// </summary>
		ITransaction NewTransaction(IDocument document);
		ITransaction NewTransaction(IDocument document, string name);
		ISubTransaction NewSubTransaction(IDocument document);
		ITransactionGroup NewTransactionGroup(IDocument document);
		ITransactionGroup NewTransactionGroup(IDocument document, string transGroupName);
		ISolidCurveIntersectionOptions NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode mode);
		IView3D CreateIsometric(IDocument document, IElementId viewFamilyTypeId);
		/// <summary>
		/// Builds a wall from a profile given as a curve list. The overload below takes one curve
		/// plus height, offset and flip instead.
		/// </summary>
		IWall Create(IDocument document, IList<ICurve> profile, IElementId wallTypeId, IElementId levelId, bool structural);
		IWall Create(IDocument document, ICurve curve, IElementId wallTypeId, IElementId levelId, double height, double offset, bool flip,
			bool structural);
		IFloor NewFloor(IDocument document, ICurveArray profile, IFloorType floorType, ILevel level, bool structural);
		IFloor NewSlab(IDocument document, ICurveArray profile, ILevel level, ILine slopedArrow, double slope, bool isStructural);
		IFreeFormElement Create(IDocument document, ISolid geometry);
		ITopographySurface Create(IDocument document, IList<XYZ> points);
		ISiteSubRegion Create(IDocument document, IList<ICurveLoop> curveLoops);
		ISiteSubRegion Create(IDocument document, IList<ICurveLoop> curveLoops, IElementId hostTopoSurfaceId);
		IExtrusionAnalyzer NewExtrusionAnalyzer(ISolid solid, IPlane plane, XYZ direction);
		double ShortCurveTolerance { get; }
		IViewPlan Create(IDocument document, IElementId viewFamilyTypeId, IElementId levelId);
		IViewPlan CreateAreaPlan(IDocument document, IElementId areaSchemeId, IElementId levelId);
		IReferenceIntersector NewReferenceIntersector(IElementId targetElementId, FindReferenceTarget targetType, IView3D view3D);
		/// <summary>
		/// Arguments run min u, min v, max u, max v. For example, (0, 0, 2, 1) spans 2 along u and
		/// 1 along v.
		/// </summary>
		IBoundingBoxUV NewBoundingBoxUV(double min_u, double min_v, double max_u, double max_v);
		IBoundingBoxXYZ NewBoundingBoxXYZ();
		IReferenceArray NewReferenceArray();
		/// <summary>
		/// Collector scopes are the whole document, the elements of one view (by view id), or only
		/// the given id set.
		/// </summary>
		IFilteredElementCollector NewCollector(IDocument document);
		IFilteredElementCollector NewCollector(IDocument document, IElementId viewId);
		IFilteredElementCollector NewCollector(IDocument document, ICollection<IElementId> elementIds);
		IElementIntersectsElementFilter NewIntersectsFilter(IElement element);
		/// <summary>
		/// The extra boolean on this and the other filter overloads sets the inverted flag; the
		/// single-argument forms omit it.
		/// </summary>
		IElementIntersectsElementFilter NewIntersectsFilter(IElement element, bool inverted);
		IElementClassFilter NewClassFilter(System.Type type);
		IElementClassFilter NewClassFilter(System.Type type, bool inverted);
		IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine outLine);
		/// <summary>
		/// The bounding-box overloads with a double add a tolerance to the outline test.
		/// </summary>
		IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine outLine, double tolerance);
		IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine outLine);
		IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine outLine, double tolerance);
		/// <summary>
		/// Or and And filters take either a list of filters or exactly two.
		/// </summary>
		ILogicalOrFilter NewOrFilter(IList<IElementFilter> elementFilters);
		ILogicalOrFilter NewOrFilter(IElementFilter filter1, IElementFilter filter2);
		ILogicalAndFilter NewAndFilter(IList<IElementFilter> elementFilters);
		ILogicalAndFilter NewAndFilter(IElementFilter filter1, IElementFilter filter2);
		IElementCategoryFilter NewCategoryFilter(BuiltInCategory builtInCategory);
		IAreaFilter NewAreaFilter();
		ICurveElementFilter NewCurveElementFilter(CurveElementType curveElementType);
		ICurveElementFilter NewCurveElementFilter(CurveElementType curveElementType, bool inverted);
		IUV NewUV(double u, double v);
		ILine NewLineBound(XYZ endpoint1, XYZ endpoint2);
		ILine NewLineUnbound(XYZ origin, XYZ direction);
		/// <summary>
		/// The arc overloads take three points (two ends and one on the arc), a center with radius,
		/// angles and two axes, or a plane with radius and angles.
		/// </summary>
		IArc NewArc(XYZ end0, XYZ end1, XYZ pointOnArc);
		IArc NewArc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis);
		IArc NewArc(IPlane plane, double radius, double startAngle, double endAngle);
		IEllipse NewEllipse(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis, double startParameter, double endParameter);
		IOutLine NewOutLine(XYZ minimumPoint, XYZ maximumPoint);
		IFrame NewFrame();
		IFrame NewFrame(XYZ origin, XYZ vec1, XYZ vec2, XYZ vec3);
		IPlane NewPlane(XYZ norm, XYZ origin);
		IPlane NewPlane(XYZ xVec, XYZ yVec, XYZ origin);
		ISketchPlane NewSketchPlane(IDocument document, IElementId datumId);
		ISketchPlane NewSketchPlane(IDocument document, IPlane plane);
		ISketchPlane NewSketchPlane(IDocument document, IReference planarFaceReference);
		ICurveLoop NewCurveLoop();
		ICurveLoop NewCurveLoop(IList<ICurve> curves);
		/// <summary>
		/// Builds a loop from one curve, a thickness and a normal, unlike the list overload, which
		/// takes the curves of the loop.
		/// </summary>
		ICurveLoop NewCurveLoop(ICurve pCurve, double thickness, XYZ normal);
		ICurveArray NewCurveArray();
		IFaceArray NewFaceArray();
		ITransform NewTransformReflection(IPlane plane);
		ITransform NewTransformRotation(XYZ axis, double angle);
		ITransform NewTransformRotationAtPoint(XYZ axis, double angle, XYZ origin);
		ITransform NewTransformTranslation(XYZ vector);
		IRevitLinkInstance CreateRevitLinkInstance(IDocument document, IElementId revitLinkTypeId);
		/// <summary>
		/// Schema flow runs through a Guid. SchemaBuilderGUIDIsValid checks it, NewSchemaBuilder
		/// starts from it, and NewFieldBuilder takes a field together with that builder.
		/// </summary>
		ISchemaBuilder NewSchemaBuilder(Guid guid);
		bool SchemaBuilderGUIDIsValid(Guid guid);
		IFieldBuilder NewFieldBuilder(IField field, ISchemaBuilder schemaBuilder);
		IList<ISchema> ListSchemas();
		/// <summary>
		/// Finds a schema by the Guid it was built with. NewEntity accepts either the schema or its
		/// Guid.
		/// </summary>
		ISchema Lookup(Guid guid);
		/// <summary>
		/// The boolean decides whether user permission overrides the schema's write access during
		/// the erase.
		/// </summary>
		void EraseSchemaAndAllEntities(ISchema schema, bool overrideWriteAccessWithUserPermission);
		IEntity NewEntity(ISchema schema);
		IEntity NewEntity(Guid schemaGUID);
		/// <summary>
		/// Turns a line pattern from NewLinePattern, filled with segments from
		/// NewLinePatternSegment, into an element of the document.
		/// </summary>
		ILinePatternElement Create(IDocument document, ILinePattern linePattern);
		ILinePattern GetLinePattern(IDocument document, IElementId elementId);
		ILinePatternElement GetLinePatternElementByName(IDocument document, string name);
		IElementId GetSolidPatternId();
		ILinePattern NewLinePattern();
		ILinePattern NewLinePattern(string name);
		ILinePatternSegment NewLinePatternSegment();
		ILinePatternSegment NewLinePatternSegment(LinePatternSegmentType type, double length);
		/// <summary>
		/// The two checks take the same category ids and rules as the Create overloads below.
		/// </summary>
		bool AllCategoriesFilterable(ICollection<IElementId> categories);
		bool AllRuleParametersApplicable(IDocument aDocument, ICollection<IElementId> categories, IList<IFilterRule> rules);
		/// <summary>
		/// Creates a parameter filter element from a name and category ids. The second overload
		/// also takes rules built by the NewFilter*Rule methods.
		/// </summary>
		IParameterFilterElement Create(IDocument aDocument, string name, ICollection<IElementId> categories);
		IParameterFilterElement Create(IDocument aDocument, string name, ICollection<IElementId> categories,
			IList<IFilterRule> rules);
		IParameterValueProvider NewParameterValueProvider(IElementId parameter);
		/// <summary>
		/// String evaluators go into NewFilterStringRule, and numeric evaluators go into the
		/// double, element-id and integer rules.
		/// </summary>
		IFilterStringContains NewFilterStringContains();
		IFilterStringEquals NewFilterStringEquals();
		IFilterStringBeginsWith NewFilterStringBeginsWith();
		IFilterStringEndsWith NewFilterStringEndsWith();
		IFilterStringGreater NewFilterStringGreater();
		IFilterStringGreaterOrEqual NewFilterStringGreaterOrEqual();
		IFilterStringLess NewFilterStringLess();
		IFilterStringLessOrEqual NewFilterStringLessOrEqual();
		IFilterNumericEquals NewFilterNumericEquals();
		IFilterNumericGreater NewFilterNumericGreater();
		IFilterNumericGreaterOrEqual NewFilterNumericGreaterOrEqual();
		IFilterNumericLess NewFilterNumericLess();
		IFilterNumericLessOrEqual NewFilterNumericLessOrEqual();
		/// <summary>
		/// Epsilon is the tolerance for comparing the double rule value.
		/// </summary>
		IFilterDoubleRule NewFilterDoubleRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator,
			double ruleValue, double epsilon);
		IFilterElementIdRule NewFilterElementIdRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator,
			IElementId ruleValue);
		IFilterIntegerRule NewFilterIntegerRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator,
			int ruleValue);
		/// <summary>
		/// Wraps another rule built here as its inner rule.
		/// </summary>
		IFilterInverseRule NewFilterInverseRule(IFilterRule innerRule);
		IFilterStringRule NewFilterStringRule(IFilterableValueProvider valueProvider, IFilterStringRuleEvaluator evaluator,
			string ruleString, bool caseSensitive);
		/// <summary>
		/// Takes a collection of category ids directly, with no value provider or evaluator.
		/// </summary>
		IFilterCategoryRule NewFilterCategoryRule(ICollection<IElementId> categories);
		/// <summary>
		/// The duct and placeholder creators take identical arguments. The IsDuct* checks below
		/// take one of those ids with the document, one argument each.
		/// </summary>
		IDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint);
		IDuct CreatePlaceholder(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint);
		bool IsDuctTypeId(IDocument document, IElementId ductTypeId);
		bool IsDuctHvacSystemTypeId(IDocument document, IElementId systemTypeId);
		bool IsDuctLevelId(IDocument document, IElementId levelId);
		/// <summary>
		/// The second overload adds start and end tangents before the point list.
		/// </summary>
		IFlexDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, IList<XYZ> points);
		IFlexDuct Create(IDocument document, IElementId systemTypeId, IElementId ductTypeId, IElementId levelId, XYZ startTangent, XYZ endTangent,
			IList<XYZ> points);
		bool IsFlexDuctTypeId(IDocument document, IElementId ductTypeId);
		bool IsFlexDuctHvacSystemTypeId(IDocument document, IElementId systemTypeId);
		bool IsFlexDuctLevelId(IDocument document, IElementId levelId);
		/// <summary>
		/// Flex pipes follow the flex duct overloads, with a piping system type and pipe type, and
		/// have their own IsFlexPipe* checks.
		/// </summary>
		IFlexPipe CreateFlexPipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, IList<XYZ> points);
		IFlexPipe CreateFlexPipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ startTangent, XYZ endTangent,
			IList<XYZ> points);
		bool IsFlexPipeTypeId(IDocument document, IElementId pipeTypeId);
		bool IsFlexPipeLevelId(IDocument document, IElementId levelId);
		bool IsFlexPipePipingSystemTypeId(IDocument document, IElementId systemTypeId);
		/// <summary>
		/// Groups a temperature with the viscosity and density given for it.
		/// </summary>
		IFluidTemperature NewFluidTemperature(double temperature, double viscosity, double density);
		IFluidType CreateFluidType(IDocument p0, string p1);
		/// <summary>
		/// Overload with a third argument, p2, an existing IFluidType.
		/// </summary>
		IFluidType CreateFluidType(IDocument p0, string p1, IFluidType p2);
		bool IsFluidInUse(IDocument document, IElementId fluidId);
		/// <summary>
		/// Pipes and their placeholders take the same arguments in the same order as the duct
		/// creators.
		/// </summary>
		IPipe CreatePipe(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ firstPoint, XYZ secondPoint);
		IPipe CreatePipePlaceholder(IDocument document, IElementId systemTypeId, IElementId pipeTypeId, IElementId levelId, XYZ firstPoint,
			XYZ secondPoint);
		bool IsPipeLevelId(IDocument document, IElementId levelId);
		bool IsPipeTypeId(IDocument document, IElementId pipeTypeId);
		bool IsPipingSystemTypeId(IDocument document, IElementId systemTypeId);
		/// <summary>
		/// Both lookups take a document and an element id and return a collection of ids, which can
		/// be empty.
		/// </summary>
		ICollection<IElementId> GetInsulationIds(IDocument document, IElementId elemId);
		ICollection<IElementId> GetLiningIds(IDocument document, IElementId elemId);
		bool IsInsulationValidThickness(double thickness);
		/// <summary>
		/// Piping and mechanical systems are created from a type id, with an optional name
		/// overload.
		/// </summary>
		IPipingSystem CreatePipingSystem(IDocument ADocument, IElementId typeId);
		IPipingSystem CreatePipingSystem(IDocument ADocument, IElementId typeId, string name);
		/// <summary>
		/// The level id comes last here, after the two points, unlike the duct and pipe creators,
		/// where it precedes them.
		/// </summary>
		IConduit CreateConduit(IDocument document, IElementId conduitType, XYZ startPoint, XYZ endPoint, IElementId levelId);
		IMechanicalSystem NewMechanicalSystem(IDocument document, IElementId typeId);
		IMechanicalSystem NewMechanicalSystem(IDocument document, IElementId typeId, string name);
		/// <summary>
		/// Builds a filled region of a given type in one view from boundary curve loops.
		/// </summary>
		IFilledRegion Create(IDocument document, IElementId typeId, IElementId viewId, IList<ICurveLoop> boundaries);
		INurbSpline Create(IList<XYZ> controlPoints, IList<double> weights);
		/// <summary>
		/// Extends the two-list overload with knots, degree and closed and rational flags.
		/// </summary>
		INurbSpline Create(IList<XYZ> controlPoints, IList<double> weights, IList<double> knots, int degree, bool closed, bool rational);
	}
}
