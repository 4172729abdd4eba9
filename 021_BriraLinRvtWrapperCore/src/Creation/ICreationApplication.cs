using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB.Mechanical;
using BriraLin.RvtWrapper.Core.DB.Plumbing;
using BriraLin.RvtWrapper.Core.DB.Electrical;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
namespace BriraLin.RvtWrapper.Core.Creation {
	/// <summary>
	/// Implementations of this contract let callers build model objects without referring to the
	/// tool's own types. Many members share the name Create and differ only by parameter types. C#
	/// cannot overload on return type, so a new Create taking the same parameters as an existing
	/// one will not compile, even if it returns something else.
	/// </summary>
	public interface ICreationApplication {
		/// <summary>
		/// Whether an element is one of the model elements the creation methods make: an element
		/// of a model category, not an element type and not drawn in one view only.
		/// </summary>
		bool IsCreationElement(IElement element);
		IReference ParseFromStableRepresentation(IDocument p0, string p1);
		IOptions NewOptions();
		ISpatialElementBoundaryOptions NewSpatialElementBoundaryOptions();
		ICopyPasteOptions NewCopyPasteOptions();
		IIFCExportOptions NewIFCExportOptions();
		ICategorySet NewCategorySet();
		IInstanceBinding NewInstanceBinding(ICategorySet p0);
		/// <summary>
		/// Any int is accepted by the signature. InvalidElementId is a separate member, so callers
		/// should not rely on a particular int to stand for an invalid id.
		/// </summary>
		IElementId NewElementId(int p0);
		IElementId InvalidElementId();
		ILinkElementId NewLinkElementId(IElementId p0);
		ILinkElementId NewLinkElementId(IElementId p0, IElementId p1);
		IGroup NewGroup(IDocument p0, ICollection<IElementId> p1);
		/// <summary>
		/// Each channel is a byte, so values are limited to 0 through 255 by the type.
		/// </summary>
		IColor NewColor(byte p0, byte p1, byte p2);
		IOverrideGraphicSettings NewOverrideGraphicSettings();
		IRevitLinkOptions NewRevitLinkOptions(bool p0);
		/// <summary>
		/// This has the same parameter list as CreateRevitLinkInstance, so both can coexist only
		/// because their names differ.
		/// </summary>
		IRevitLinkInstance Create(IDocument p0, IElementId p1);
		IRevitLinkLoadResult Create(IDocument p0, IModelPath p1, IRevitLinkOptions p2);
		ICompoundStructure CreateSimpleCompoundStructure(IList<ICompoundStructureLayer> p0);
		ICompoundStructure CreateSingleLayerCompoundStructure(
			MaterialFunctionAssignment p0, double p1, IElementId p2);
		ISATExportOptions NewSATExportOptions();
		IVertexPair NewVertexPair(int p0, int p1);
		ITransaction NewTransaction(IDocument p0);
		ITransaction NewTransaction(IDocument p0, string p1);
		ISubTransaction NewSubTransaction(IDocument p0);
		ITransactionGroup NewTransactionGroup(IDocument p0);
		ITransactionGroup NewTransactionGroup(IDocument p0, string p1);
		ISolidCurveIntersectionOptions NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode p0);
		IView3D CreateIsometric(IDocument p0, IElementId p1);
		/// <summary>
		/// This and the next overload differ in whether they take a list of curves or a single
		/// curve plus two doubles and a second bool. Reordering the trailing bool or double
		/// parameters would silently change meaning for positional callers, because the types still
		/// match.
		/// </summary>
		IWall Create(IDocument p0, IList<ICurve> p1, IElementId p2, IElementId p3, bool p4);
		IWall Create(IDocument p0, ICurve p1, IElementId p2, IElementId p3, double p4, double p5, bool p6,
			bool p7);
		IFloor NewFloor(IDocument p0, ICurveArray p1, IFloorType p2, ILevel p3, bool p4);
		IFloor NewSlab(IDocument p0, ICurveArray p1, ILevel p2, ILine p3, double p4, bool p5);
		IFreeFormElement Create(IDocument p0, ISolid p1);
		/// <summary>
		/// A bare null second argument is ambiguous between this overload and the
		/// IList&lt;ICurveLoop&gt; one below, so callers must give it a type.
		/// </summary>
		ITopographySurface Create(IDocument p0, IList<XYZ> p1);
		/// <summary>
		/// The overload with a trailing IElementId takes the same loops. Removing either one moves
		/// two-argument callers onto the other or breaks them.
		/// </summary>
		ISiteSubRegion Create(IDocument p0, IList<ICurveLoop> p1);
		ISiteSubRegion Create(IDocument p0, IList<ICurveLoop> p1, IElementId p2);
		IExtrusionAnalyzer NewExtrusionAnalyzer(ISolid p0, IPlane p1, XYZ p2);
		/// <summary>
		/// This is the only property on the contract. Every other member is a method that returns a
		/// new or looked-up object.
		/// </summary>
		double ShortCurveTolerance { get; }
		IViewPlan Create(IDocument p0, IElementId p1, IElementId p2);
		IViewPlan CreateAreaPlan(IDocument p0, IElementId p1, IElementId p2);
		IReferenceIntersector NewReferenceIntersector(IElementId p0, FindReferenceTarget p1, IView3D p2);
		/// <summary>
		/// These are four positional doubles of the same type, so swapping their order in an
		/// implementation compiles without error.
		/// </summary>
		IBoundingBoxUV NewBoundingBoxUV(double p0, double p1, double p2, double p3);
		IBoundingBoxXYZ NewBoundingBoxXYZ();
		IReferenceArray NewReferenceArray();
		IFilteredElementCollector NewCollector(IDocument p0);
		IFilteredElementCollector NewCollector(IDocument p0, IElementId p1);
		IFilteredElementCollector NewCollector(IDocument p0, ICollection<IElementId> p1);
		IElementIntersectsElementFilter NewIntersectsFilter(IElement p0);
		IElementIntersectsElementFilter NewIntersectsFilter(IElement p0, bool p1);
		IElementClassFilter NewClassFilter(System.Type p0);
		IElementClassFilter NewClassFilter(System.Type p0, bool p1);
		IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine p0);
		IBoundingBoxIntersectsFilter NewBoundingBoxIntersectsFilter(IOutLine p0, double p1);
		IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine p0);
		IBoundingBoxIsInsideFilter NewBoundingBoxIsInsideFilter(IOutLine p0, double p1);
		ILogicalOrFilter NewOrFilter(IList<IElementFilter> p0);
		ILogicalOrFilter NewOrFilter(IElementFilter p0, IElementFilter p1);
		ILogicalAndFilter NewAndFilter(IList<IElementFilter> p0);
		ILogicalAndFilter NewAndFilter(IElementFilter p0, IElementFilter p1);
		IElementCategoryFilter NewCategoryFilter(BuiltInCategory p0);
		IAreaFilter NewAreaFilter();
		ICurveElementFilter NewCurveElementFilter(CurveElementType p0);
		ICurveElementFilter NewCurveElementFilter(CurveElementType p0, bool p1);
		IUV NewUV(double p0, double p1);
		ILine NewLineBound(XYZ p0, XYZ p1);
		ILine NewLineUnbound(XYZ p0, XYZ p1);
		IArc NewArc(XYZ p0, XYZ p1, XYZ p2);
		IArc NewArc(XYZ p0, double p1, double p2, double p3, XYZ p4, XYZ p5);
		IArc NewArc(IPlane p0, double p1, double p2, double p3);
		IEllipse NewEllipse(XYZ p0, double p1, double p2, XYZ p3, XYZ p4, double p5, double p6);
		IOutLine NewOutLine(XYZ p0, XYZ p1);
		IFrame NewFrame();
		IFrame NewFrame(XYZ p0, XYZ p1, XYZ p2, XYZ p3);
		IPlane NewPlane(XYZ p0, XYZ p1);
		IPlane NewPlane(XYZ p0, XYZ p1, XYZ p2);
		ISketchPlane NewSketchPlane(IDocument p0, IElementId p1);
		ISketchPlane NewSketchPlane(IDocument p0, IPlane p1);
		ISketchPlane NewSketchPlane(IDocument p0, IReference p1);
		ICurveLoop NewCurveLoop();
		ICurveLoop NewCurveLoop(IList<ICurve> p0);
		ICurveLoop NewCurveLoop(ICurve p0, double p1, XYZ p2);
		ICurveArray NewCurveArray();
		IFaceArray NewFaceArray();
		ITransform NewTransformReflection(IPlane p0);
		ITransform NewTransformRotation(XYZ p0, double p1);
		ITransform NewTransformRotationAtPoint(XYZ p0, double p1, XYZ p2);
		ITransform NewTransformTranslation(XYZ p0);
		IRevitLinkInstance CreateRevitLinkInstance(IDocument p0, IElementId p1);
		/// <summary>
		/// Schema, entity and lookup members are keyed by Guid. NewEntity and Lookup each have a
		/// Guid form, and NewEntity also has a schema form, so both forms must stay consistent for
		/// the same Guid.
		/// </summary>
		ISchemaBuilder NewSchemaBuilder(Guid p0);
		bool SchemaBuilderGUIDIsValid(Guid p0);
		IFieldBuilder NewFieldBuilder(IField p0, ISchemaBuilder p1);
		IList<ISchema> ListSchemas();
		ISchema Lookup(Guid p0);
		void EraseSchemaAndAllEntities(ISchema p0, bool p1);
		IEntity NewEntity(ISchema p0);
		IEntity NewEntity(Guid p0);
		ILinePatternElement Create(IDocument p0, ILinePattern p1);
		ILinePattern GetLinePattern(IDocument p0, IElementId p1);
		ILinePatternElement GetLinePatternElementByName(IDocument p0, string p1);
		IElementId GetSolidPatternId();
		ILinePattern NewLinePattern();
		ILinePattern NewLinePattern(string p0);
		ILinePatternSegment NewLinePatternSegment();
		ILinePatternSegment NewLinePatternSegment(LinePatternSegmentType p0, double p1);
		bool AllCategoriesFilterable(ICollection<IElementId> p0);
		bool AllRuleParametersApplicable(IDocument p0, ICollection<IElementId> p1, IList<IFilterRule> p2);
		IParameterFilterElement Create(IDocument p0, string p1, ICollection<IElementId> p2);
		IParameterFilterElement Create(IDocument p0, string p1, ICollection<IElementId> p2,
			IList<IFilterRule> p3);
		IParameterValueProvider NewParameterValueProvider(IElementId p0);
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
		/// The two trailing doubles share a type and cannot be told apart at the call site. Keep
		/// their order stable across implementations.
		/// </summary>
		IFilterDoubleRule NewFilterDoubleRule(IFilterableValueProvider p0, IFilterNumericRuleEvaluator p1,
			double p2, double p3);
		IFilterElementIdRule NewFilterElementIdRule(IFilterableValueProvider p0, IFilterNumericRuleEvaluator p1,
			IElementId p2);
		IFilterIntegerRule NewFilterIntegerRule(IFilterableValueProvider p0, IFilterNumericRuleEvaluator p1,
			int p2);
		IFilterInverseRule NewFilterInverseRule(IFilterRule p0);
		IFilterStringRule NewFilterStringRule(IFilterableValueProvider p0, IFilterStringRuleEvaluator p1,
			string p2, bool p3);
		IFilterCategoryRule NewFilterCategoryRule(ICollection<IElementId> p0);
		/// <summary>
		/// Create and CreatePlaceholder share one parameter list, so only the method name decides
		/// which kind of duct is produced.
		/// </summary>
		IDuct Create(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4, XYZ p5);
		IDuct CreatePlaceholder(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4, XYZ p5);
		bool IsDuctTypeId(IDocument p0, IElementId p1);
		bool IsDuctHvacSystemTypeId(IDocument p0, IElementId p1);
		bool IsDuctLevelId(IDocument p0, IElementId p1);
		IFlexDuct Create(IDocument p0, IElementId p1, IElementId p2, IElementId p3, IList<XYZ> p4);
		IFlexDuct Create(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4, XYZ p5,
			IList<XYZ> p6);
		bool IsFlexDuctTypeId(IDocument p0, IElementId p1);
		bool IsFlexDuctHvacSystemTypeId(IDocument p0, IElementId p1);
		bool IsFlexDuctLevelId(IDocument p0, IElementId p1);
		IFlexPipe CreateFlexPipe(IDocument p0, IElementId p1, IElementId p2, IElementId p3, IList<XYZ> p4);
		IFlexPipe CreateFlexPipe(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4, XYZ p5,
			IList<XYZ> p6);
		bool IsFlexPipeTypeId(IDocument p0, IElementId p1);
		bool IsFlexPipeLevelId(IDocument p0, IElementId p1);
		bool IsFlexPipePipingSystemTypeId(IDocument p0, IElementId p1);
		IFluidTemperature NewFluidTemperature(double p0, double p1, double p2);
		IFluidType CreateFluidType(IDocument p0, string p1);
		IFluidType CreateFluidType(IDocument p0, string p1, IFluidType p2);
		bool IsFluidInUse(IDocument p0, IElementId p1);
		/// <summary>
		/// The pipe creators take the same IElementId trio and two points as the duct creators.
		/// Those three ids are positional, so their order must match at each call.
		/// </summary>
		IPipe CreatePipe(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4, XYZ p5);
		IPipe CreatePipePlaceholder(IDocument p0, IElementId p1, IElementId p2, IElementId p3, XYZ p4,
			XYZ p5);
		bool IsPipeLevelId(IDocument p0, IElementId p1);
		bool IsPipeTypeId(IDocument p0, IElementId p1);
		bool IsPipingSystemTypeId(IDocument p0, IElementId p1);
		ICollection<IElementId> GetInsulationIds(IDocument p0, IElementId p1);
		ICollection<IElementId> GetLiningIds(IDocument p0, IElementId p1);
		bool IsInsulationValidThickness(double p0);
		IPipingSystem CreatePipingSystem(IDocument p0, IElementId p1);
		IPipingSystem CreatePipingSystem(IDocument p0, IElementId p1, string p2);
		IConduit CreateConduit(IDocument p0, IElementId p1, XYZ p2, XYZ p3, IElementId p4);
		IMechanicalSystem NewMechanicalSystem(IDocument p0, IElementId p1);
		IMechanicalSystem NewMechanicalSystem(IDocument p0, IElementId p1, string p2);
		IFilledRegion Create(IDocument p0, IElementId p1, IElementId p2, IList<ICurveLoop> p3);
		/// <summary>
		/// The longer overload adds a second list of doubles, an int and two bools. The
		/// two-argument form must remain distinct by count alone.
		/// </summary>
		INurbSpline Create(IList<XYZ> p0, IList<double> p1);
		INurbSpline Create(IList<XYZ> p0, IList<double> p1, IList<double> p2, int p3, bool p4, bool p5);
	}
}
