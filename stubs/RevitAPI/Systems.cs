// A stand-in for the Revit API: stairs, site, gutters and the MEP elements (plain holders of the values set on them).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FlowDirectionType { Bidirectional = 0, In = 1, Out = 2 }
    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }
    public enum PartType { Undefined = -1, Normal = 0, Elbow = 5, Tee = 6, Transition = 7, Cross = 8, Cap = 9, Union = 13 }
    public enum MEPSystemClassification { UndefinedSystemClassification = 0, SupplyAir = 1, ReturnAir = 2, ExhaustAir = 3, SupplyHydronic = 4, ReturnHydronic = 5, DomesticHotWater = 6, DomesticColdWater = 7, Sanitary = 8, Vent = 12, Storm = 13 }

    public class Connector : APIObject { public XYZ Origin { get; internal set; } = XYZ.Zero; }
    public class ConnectorSet : ApiArray<Connector> { }
    public class ConnectorManager : APIObject
    {
        public ConnectorSet Connectors { get; } = new ConnectorSet();
    }
    public class MEPModel : APIObject { public ConnectorManager ConnectorManager { get; } = new ConnectorManager(); }

    public class MEPCurveType : HostObjAttributes
    {
        internal MEPCurveType(Document d, BuiltInCategory c) : base(d, c) { }
        public FamilySymbol Cross { get; set; }
        public FamilySymbol Elbow { get; set; }
        public FamilySymbol MultiShapeTransition { get; set; }
        public FamilySymbol Tap { get; set; }
        public FamilySymbol Tee { get; set; }
        public FamilySymbol Transition { get; set; }
        public FamilySymbol Union { get; set; }
        public double Roughness { get; set; }
        public RoutingPreferenceManager RoutingPreferenceManager => manager ?? (manager = new RoutingPreferenceManager(Id));
        private RoutingPreferenceManager manager;
    }

    public enum PreferredJunctionType { Tee = 0, Tap = 1 }
    public enum RoutingPreferenceErrorLevel { None = 0, Warning = 1, Error = 2 }

    public enum RoutingPreferenceRuleGroupType { Undefined = -1, Segments = 0, Elbows = 1, Junctions = 2, Crosses = 3, Transitions = 4, Unions = 5, MechanicalJoints = 6, TransitionsRectangularToRound = 7, TransitionsRectangularToOval = 8, TransitionsOvalToRound = 9 }

    /// <summary>The rules by which the host picks fittings and segments: kept per group, in order.</summary>
    public class RoutingPreferenceManager : APIObject
    {
        private readonly Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>> rules = new Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>>();
        internal RoutingPreferenceManager(ElementId owner) { OwnerId = owner; }
        public ElementId OwnerId { get; }
        public PreferredJunctionType PreferredJunctionType { get; set; }
        private List<RoutingPreferenceRule> Group(RoutingPreferenceRuleGroupType g) => rules.TryGetValue(g, out var l) ? l : rules[g] = new List<RoutingPreferenceRule>();
        public void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, RoutingPreferenceRule rule) { Group(ruleGroupType).Add(rule); rule.RoutingPreferenceManager = this; }
        public void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, RoutingPreferenceRule rule, int index) { Group(ruleGroupType).Insert(index, rule); rule.RoutingPreferenceManager = this; }
        public int GetNumberOfRules(RoutingPreferenceRuleGroupType ruleGroupType) => Group(ruleGroupType).Count;
        public RoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType ruleGroupType, int index) => Group(ruleGroupType)[index];
        /// <summary>The part of the first rule of the group (rules here take every condition).</summary>
        public ElementId GetMEPPartId(RoutingPreferenceRuleGroupType groupType, RoutingConditions conditions) => Group(groupType).Select(r => r.MEPPartId).FirstOrDefault() ?? ElementId.InvalidElementId;
        public IList<ElementId> GetSharedSizes(double size, ConnectorProfileType connectorProfileType) => new List<ElementId>();
    }

    public class RoutingPreferenceRule : APIObject
    {
        private readonly List<RoutingCriterionBase> criteria = new List<RoutingCriterionBase>();
        public RoutingPreferenceRule(ElementId MEPPartId, string description) { this.MEPPartId = MEPPartId; Description = description; }
        public ElementId MEPPartId { get; set; }
        public string Description { get; set; }
        public void AddCriterion(RoutingCriterionBase criterion) => criteria.Add(criterion);
        public RoutingCriterionBase GetCriterion(int index) => criteria[index];
        public void RemoveCriterion(int index) => criteria.RemoveAt(index);
        public int NumberOfCriteria => criteria.Count;
            public RoutingPreferenceManager RoutingPreferenceManager { get; internal set; }
    }

    public class RoutingCriterionBase : APIObject
    {
        public bool IsEqual(RoutingCriterionBase criterion) => ReferenceEquals(this, criterion);
    }

    public class RoutingCondition : APIObject
    {
        public RoutingCondition(double diameter) { Diameter = diameter; }
        public double Diameter { get; }
    }

    public class RoutingConditions : APIObject
    {
        private readonly List<RoutingCondition> conditions = new List<RoutingCondition>();
        public void AppendCondition(RoutingCondition condition) => conditions.Add(condition);
        public void Clear() => conditions.Clear();
        public RoutingCondition GetConditionAt(int index) => conditions[index];
        public int GetNumberOfConditions() => conditions.Count;
            public RoutingConditions(RoutingPreferenceErrorLevel errorLevel) { ErrorLevel = errorLevel; }
        public RoutingPreferenceErrorLevel ErrorLevel { get; set; }
        public PreferredJunctionType PreferredJunctionType { get; set; }
    }
    public class MEPSystem : Element
    {
        internal MEPSystem(Document d, BuiltInCategory c) : base(d, c) { }
        internal readonly List<ElementId> members = new List<ElementId>();
        public FamilyInstance BaseEquipment { get; internal set; }
        public Connector BaseEquipmentConnector => BaseEquipment == null ? null : ConnectorManager.Connectors.Cast<Connector>().FirstOrDefault();
        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();
        public ElementSet Elements { get { var s = new ElementSet(); foreach (var e in members.Select(Document.GetElement).Where(e => e != null)) s.Insert(e); return s; } }
        public bool IsEmpty => Elements.IsEmpty;
        /// <summary>
        /// Always true in this stub, whereas Revit reports whether the system is still valid.
        /// </summary>
        public bool IsValid => true;
        /// <summary>The system's members form one network here; flow calculations are the host's.</summary>
        public int GetPhysicalNetworksNumber() => IsEmpty ? 0 : 1;
        public bool IsMultipleNetwork => GetPhysicalNetworksNumber() > 1;
        public bool IsSystemDividable() => IsMultipleNetwork;
        /// <summary>
        /// Divides nothing and returns an empty list, unlike Revit, which splits a system of
        /// several networks into separate systems and returns their ids.
        /// </summary>
        public ICollection<ElementId> DivideSystem(Document document) => new List<ElementId>();
        /// <summary>
        /// This and the next two members give a fixed zero or an empty list here, while Revit works
        /// out the critical path and its sections from the system's flow analysis.
        /// </summary>
        public double PressureLossOfCriticalPath => 0;
        public int SectionsCount => 0;
        public IList<int> GetCriticalPathSectionNumbers() => new List<int>();
        public void Remove(ICollection<ElementId> elementIds) { foreach (var id in elementIds) members.Remove(id); }
    }

    /// <summary>A pipe, duct, cable tray or wire along its location curve.</summary>
    public class MEPCurve : HostObject
    {
        internal MEPCurve(Document d, BuiltInCategory c, Curve path, ElementId level) : base(d, c) { levelId = level; if (path != null) Location = new LocationCurve(this, path); }
        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();
        public double Diameter { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double LevelOffset { get; set; }
        public MEPSystem MEPSystem { get; internal set; }
        public Level ReferenceLevel { get => Document.GetElement(levelId) as Level; set => levelId = value?.Id ?? ElementId.InvalidElementId; }
    }

    public class InsulationLiningBase : Element
    {
        internal InsulationLiningBase(Document d, BuiltInCategory c, ElementId host) : base(d, c) { HostElementId = host; }
        public ElementId HostElementId { get; }
        public double Thickness { get; set; }
            /// <summary>The insulations (pipe and duct insulations) on an element.</summary>
        public static ICollection<ElementId> GetInsulationIds(Document document, ElementId elemId) =>
            document.Elements.OfType<InsulationLiningBase>().Where(i => i.HostElementId == elemId && IsInsulation(i)).Select(i => i.Id).ToList();
        /// <summary>The linings (the other insulation and lining elements) on an element.</summary>
        public static ICollection<ElementId> GetLiningIds(Document document, ElementId elemId) =>
            document.Elements.OfType<InsulationLiningBase>().Where(i => i.HostElementId == elemId && !IsInsulation(i)).Select(i => i.Id).ToList();
        private static bool IsInsulation(InsulationLiningBase i) => i.Category != null && i.Category.Name.Contains("Insulation");
        public static bool IsValidThickness(double thickness) => thickness > 0;
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Railing : Element
    {
        internal Railing(Document d) : base(d, BuiltInCategory.OST_StairsRailing) { }
        public RailingType RailingType => Document.GetElement(typeId) as RailingType;
    }

    public class RailingType : ElementType { internal RailingType(Document d) : base(d, BuiltInCategory.OST_StairsRailing) { } }

    public enum StairsRunJustification { Left = 0, Center = 1, Right = 2, LeftExterior = 3, RightExterior = 4 }
    public enum StairsRunStyle { Winder = 1, Sketched = 2, Straight = 3, Spiral = 4 }
    public enum StairsNumberSystemReferenceOption { Center = 0, Left = 1, Right = 2, LeftQuarter = 3, RightQuarter = 4 }

    /// <summary>A stair: its height divided into equal risers; runs and landings are elements of their own.</summary>
    public class Stairs : Element
    {
        internal Stairs(Document d) : base(d, BuiltInCategory.OST_Stairs) { }
        public double BaseElevation { get; set; }
        public double Height { get; set; }
        public double TopElevation => BaseElevation + Height;
        public int DesiredRisersNumber { get; set; } = 1;
        /// <summary>
        /// Copies DesiredRisersNumber, whereas in Revit the actual count comes from the runs placed
        /// and can differ from the desired one.
        /// </summary>
        public int ActualRisersNumber => DesiredRisersNumber;
        public double ActualRiserHeight => ActualRisersNumber == 0 ? 0 : Height / ActualRisersNumber;
        public int ActualTreadsNumber => Math.Max(0, ActualRisersNumber - 1);
        public double ActualTreadDepth { get; set; }
        /// <summary>
        /// Always 1 here; Revit counts the stories of a multistory stair.
        /// </summary>
        public int NumberOfStories => 1;
        /// <summary>
        /// Always false in this stub; Revit reports whether the stair is open in stairs edit mode.
        /// </summary>
        public bool IsInEditMode() => false;
        public ICollection<ElementId> GetStairsRuns() => Document.Elements.OfType<StairsRun>().Where(r => r.stairs == Id).Select(r => r.Id).ToList();
        public ICollection<ElementId> GetStairsLandings() => Document.Elements.OfType<StairsLanding>().Where(r => r.stairs == Id).Select(r => r.Id).ToList();
        /// <summary>
        /// This and the next method return empty lists here, while Revit returns the stair's
        /// supports and its associated railings.
        /// </summary>
        public ICollection<ElementId> GetStairsSupports() => new List<ElementId>();
        public ICollection<ElementId> GetAssociatedRailings() => new List<ElementId>();
        /// <summary>The stair's solid: its runs' and landings' joined (when they are all box-shaped; else none of its own).</summary>
        internal override Solid BuildSolid()
        {
            var parts = Document.Elements.Where(e => (e as StairsRun)?.stairs == Id || (e as StairsLanding)?.stairs == Id).Select(e => e.BuildSolid()).Where(p => p != null).ToList();
            if (parts.Count == 0 || parts.Any(p => !p.IsBoxShaped)) return null;
            return parts.Skip(1).Aggregate(parts[0], (a, b) => BooleanOperationsUtils.ExecuteBooleanOperation(a, b, BooleanOperationsType.Union));
        }
    }

    public class StairsType : ElementType { internal StairsType(Document d) : base(d, BuiltInCategory.OST_Stairs) { } }

    public class StairsRun : Element
    {
        internal ElementId stairs;
        internal CurveLoop boundary, path;
        internal StairsRun(Document d, ElementId stairsId) : base(d, BuiltInCategory.OST_StairsRuns) { stairs = stairsId; }
        public Stairs GetStairs() => Document.GetElement(stairs) as Stairs;
        public double BaseElevation { get; set; }
        public double TopElevation { get; set; }
        public double Height => TopElevation - BaseElevation;
        public double ActualRunWidth { get; set; }
        public int ActualRisersNumber => (int)Math.Round(Height / (GetStairs()?.ActualRiserHeight ?? 1));
        public int ActualTreadsNumber => Math.Max(0, ActualRisersNumber - 1);
        public bool BeginsWithRiser { get; set; } = true;
        public bool EndsWithRiser { get; set; } = true;
        public double ExtensionBelowRiserBase { get; set; }
        public double ExtensionBelowTreadBase { get; set; }
        public StairsRunJustification LocationLineJustification { get; set; } = StairsRunJustification.Center;
        /// <summary>
        /// Every run reports Straight here, whatever its path; Revit gives the run's actual style.
        /// </summary>
        public StairsRunStyle StairsRunStyle => StairsRunStyle.Straight;
        public CurveLoop GetFootprintBoundary() => boundary ?? new CurveLoop();
        public CurveLoop GetStairsPath() => path ?? new CurveLoop();
        /// <summary>
        /// All three support lists are always empty in this stub; Revit returns the run's supports.
        /// </summary>
        public IList<ElementId> GetAllSupports() => new List<ElementId>();
        public IList<ElementId> GetLeftSupports() => new List<ElementId>();
        public IList<ElementId> GetRightSupports() => new List<ElementId>();
        /// <summary>
        /// Ignores referenceOption and refers to the run itself, whereas Revit gives the reference
        /// for the chosen number-system position.
        /// </summary>
        public Reference GetNumberSystemReference(StairsNumberSystemReferenceOption referenceOption) => new Reference(this);
        /// <summary>
        /// The run's steps stacked on its base (above the stair's base; flat underneath): its path from start to end divided into its treads, each
        /// tread its run's width across the path and standing one riser higher than the one before; the last riser rises to
        /// the run's top. Steps along the axes are boxes (so the run is box-shaped).
        /// </summary>
        internal override Solid BuildSolid()
        {
            var line = path?.FirstOrDefault();
            int treads = ActualTreadsNumber;
            if (line == null || treads < 1 || ActualRunWidth <= 0 || Height <= 0) return null;
            XYZ a = line.GetEndPoint(0), b = line.GetEndPoint(1);
            var along = new XYZ(b.X - a.X, b.Y - a.Y, 0);
            double depth = along.GetLength() / treads, rise = Height / ActualRisersNumber;
            var dir = along.Normalize(); var side = XYZ.BasisZ.CrossProduct(dir).Multiply(ActualRunWidth / 2);
            Solid run = null;
            for (int i = 0; i < treads; i++)
            {
                var p0 = new XYZ(a.X, a.Y, (GetStairs()?.BaseElevation ?? 0) + BaseElevation).Add(dir.Multiply(i * depth)); var p1 = p0.Add(dir.Multiply(depth));
                var pts = new[] { p0.Subtract(side), p1.Subtract(side), p1.Add(side), p0.Add(side) };
                var step = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { CurveLoop.Create(Enumerable.Range(0, 4).Select(k => (Curve)Line.CreateBound(pts[k], pts[(k + 1) % 4])).ToList()) },
                    XYZ.BasisZ, (i + 1) * rise);
                run = run == null ? step : run.IsBoxShaped && step.IsBoxShaped ? BooleanOperationsUtils.ExecuteBooleanOperation(run, step, BooleanOperationsType.Union) : run;
            }
            return run;
        }
    }

    public class StairsLanding : Element
    {
        internal ElementId stairs;
        internal CurveLoop boundary, path;
        internal StairsLanding(Document d, ElementId stairsId) : base(d, BuiltInCategory.OST_StairsLandings) { stairs = stairsId; }
        public Stairs GetStairs() => Document.GetElement(stairs) as Stairs;
        public double BaseElevation { get; set; }
        public double Thickness { get; set; }
        /// <summary>
        /// Always false here; Revit tells whether the landing was made automatically between runs.
        /// </summary>
        public bool IsAutomaticLanding => false;
        public CurveLoop GetFootprintBoundary() => boundary ?? new CurveLoop();
        public CurveLoop GetStairsPath() => path ?? new CurveLoop();
        /// <summary>
        /// Always empty in this stub; Revit returns the landing's supports.
        /// </summary>
        public IList<ElementId> GetAllSupports() => new List<ElementId>();
        /// <summary>The landing's boundary at its top (its base elevation above the stair's base), extruded down by its thickness.</summary>
        internal override Solid BuildSolid()
        {
            if (boundary == null || boundary.NumberOfCurves() < 3 || Thickness <= 0) return null;
            var z = (GetStairs()?.BaseElevation ?? 0) + BaseElevation;
            var top = CurveLoop.CreateViaTransform(boundary, Transform.CreateTranslation(new XYZ(0, 0, z - boundary.curves[0].GetEndPoint(0).Z)));
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { top }, -XYZ.BasisZ, Thickness);
        }
    }

    public class GutterType : HostedSweepType { internal GutterType(Document d) : base(d, BuiltInCategory.OST_Gutter) { } }

    public class Gutter : HostedSweep
    {
        internal Gutter(Document d) : base(d, BuiltInCategory.OST_Gutter) { }
        public GutterType GutterType { get => Document.GetElement(typeId) as GutterType; set => ChangeTypeId(value.Id); }
    }

    /// <summary>A toposurface through its points; its boundary points are those on the points' convex hull.</summary>
    public class TopographySurface : Element
    {
        private readonly List<XYZ> points;
        private TopographySurface(Document d, IList<XYZ> pts) : base(d, BuiltInCategory.OST_Topography) { points = pts.ToList(); }
        public static TopographySurface Create(Document document, IList<XYZ> points) => new TopographySurface(document, points);
        public IList<XYZ> GetPoints() => points.ToList();
        public IList<XYZ> GetBoundaryPoints()
        {
            var p = points.OrderBy(x => x.X).ThenBy(x => x.Y).ToList();
            if (p.Count < 3) return p;
            Func<XYZ, XYZ, XYZ, double> cross = (o, a, b) => (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
            var hull = new List<XYZ>();
            foreach (var pass in new[] { p, Enumerable.Reverse(p).ToList() })
            {
                int start = hull.Count;
                foreach (var x in pass)
                {
                    while (hull.Count >= start + 2 && cross(hull[hull.Count - 2], hull[hull.Count - 1], x) <= 0) hull.RemoveAt(hull.Count - 1);
                    hull.Add(x);
                }
                hull.RemoveAt(hull.Count - 1);
            }
            return hull;
        }
    }

    public class SiteSubRegion : APIObject
    {
        private SiteSubRegion(TopographySurface s, ElementId host) { TopographySurface = s; HostId = host; }
        public TopographySurface TopographySurface { get; }
        public ElementId HostId { get; }
        public static SiteSubRegion Create(Document document, IList<CurveLoop> curveLoops, ElementId hostTopoSurfaceId) =>
            new SiteSubRegion(TopographySurface.Create(document, curveLoops.SelectMany(l => l.Points()).ToList()), hostTopoSurfaceId);
        public static SiteSubRegion Create(Document document, IList<CurveLoop> curveLoops) => Create(document, curveLoops, ElementId.InvalidElementId);
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public enum PipeSystemType { UndefinedSystemType = 0, SupplyHydronic = 7, ReturnHydronic = 8, Sanitary = 16, Vent = 17, DomesticHotWater = 19, DomesticColdWater = 20, OtherPipe = 22, FireProtectWet = 23, FireProtectDry = 24, FireProtectPreaction = 25, FireProtectOther = 26, Fitting = 28, Global = 29 }

    public enum PipeFlowState { MultiValues = -1, LaminarState = 0, TransitionState = 1, TurbulentState = 2 }

    public class PipeType : MEPCurveType
    {
        internal PipeType(Document d) : base(d, BuiltInCategory.OST_PipeCurves) { }
        public PipeScheduleType Class { get; set; }
    }
    public class FlexPipeType : MEPCurveType { internal FlexPipeType(Document d) : base(d, BuiltInCategory.OST_FlexPipeCurves) { } }
    public class PipeScheduleType : ElementType { internal PipeScheduleType(Document d) : base(d, BuiltInCategory.OST_PipeCurves) { } }
    public class PipeInsulationType : ElementType { internal PipeInsulationType(Document d) : base(d, BuiltInCategory.OST_PipeInsulations) { } }
    public class PipeInsulation : InsulationLiningBase { internal PipeInsulation(Document d, ElementId host) : base(d, BuiltInCategory.OST_PipeInsulations, host) { } }
    public class PipingSystem : MEPSystem
    {
        internal PipingSystem(Document d) : base(d, BuiltInCategory.OST_PipingSystem) { }
        public Plumbing.PipeSystemType SystemType { get; set; } = Plumbing.PipeSystemType.UndefinedSystemType;
        public ElementSet PipingNetwork => Elements;
        /// <summary>
        /// Only checks for members here; Revit reports whether the pipe network is fully connected.
        /// </summary>
        public bool IsWellConnected => !IsEmpty;
        /// <summary>
        /// FixtureUnits, Flow and StaticPressure are fixed zeros, and both server checks below
        /// always report nothing missing; Revit computes these values for the system.
        /// </summary>
        public double FixtureUnits => 0;
        public double Flow => 0;
        public double StaticPressure => 0;
        public bool IsFlowServerMissing() => false;
        public bool IsPressureDropServerMissing() => false;
        public static PipingSystem Create(Document document, ElementId typeId) => new PipingSystem(document) { typeId = typeId };
        public static PipingSystem Create(Document document, ElementId typeId, string name) { var s = Create(document, typeId); s.InitName(name); return s; }
    }

    public class Pipe : MEPCurve
    {
        internal Pipe(Document d, Curve c, ElementId level) : base(d, BuiltInCategory.OST_PipeCurves, c, level) { }
        public PipeType PipeType { get => Document.GetElement(typeId) as PipeType; set => ChangeTypeId(value.Id); }
        public bool IsPlaceholder { get; private set; }
        /// <summary>
        /// systemTypeId is ignored and no id is checked here, while Revit assigns the pipe that
        /// piping system type and throws an ArgumentException for ids of the wrong kind.
        /// </summary>
        public static Pipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint) =>
            new Pipe(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = pipeTypeId };
        /// <summary>A pipe drawn as a placeholder line (no fittings), to be converted later.</summary>
        public static Pipe CreatePlaceholder(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint) =>
            new Pipe(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = pipeTypeId, IsPlaceholder = true };
        public static bool IsLevelId(Document document, ElementId levelId) => document.GetElement(levelId) is Level;
        public static bool IsPipeTypeId(Document document, ElementId pipeTypeId) => document.GetElement(pipeTypeId) is PipeType;
        /// <summary>
        /// Any element type passes here; Revit requires a piping system type.
        /// </summary>
        public static bool IsPipingSystemTypeId(Document document, ElementId systemTypeId) => document.GetElement(systemTypeId) is ElementType;
        /// <summary>The flow state for the Reynolds number the stand-in does not compute: laminar.</summary>
        public PipeFlowState FlowState => PipeFlowState.LaminarState;
    }

    public class FlexPipe : MEPCurve
    {
        private FlexPipe(Document d, ElementId type, ElementId level, IList<XYZ> pts) : base(d, BuiltInCategory.OST_FlexPipeCurves, null, level)
        {
            typeId = type; Points = pts.ToList();
            if (Points.Count >= 2) Location = new LocationCurve(this, HermiteSpline.Create(Points, false));
        }
        /// <summary>
        /// Both creators ignore systemTypeId and check no id, unlike Revit, which assigns the
        /// system type and rejects invalid ids.
        /// </summary>
        public static FlexPipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, IList<XYZ> points) => new FlexPipe(document, pipeTypeId, levelId, points);
        public static FlexPipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startTangent, XYZ endTangent, IList<XYZ> points) =>
            new FlexPipe(document, pipeTypeId, levelId, points) { StartTangent = startTangent, EndTangent = endTangent };
        public IList<XYZ> Points { get; set; }
        public XYZ StartTangent { get; set; }
        public XYZ EndTangent { get; set; }
        public FlexPipeType FlexPipeType { get => Document.GetElement(typeId) as FlexPipeType; set => ChangeTypeId(value.Id); }
        public static bool IsFlexPipeTypeId(Document document, ElementId id) => document.GetElement(id) is FlexPipeType;
        public static bool IsLevelId(Document document, ElementId id) => document.GetElement(id) is Level;
        /// <summary>
        /// Any element type passes here; Revit requires a piping system type.
        /// </summary>
        public static bool IsPipingSystemTypeId(Document document, ElementId id) => document.GetElement(id) is ElementType;
    }

    public class FluidTemperature : APIObject
    {
        public FluidTemperature(double temperature, double viscosity, double density) { Temperature = temperature; Viscosity = viscosity; Density = density; }
        public double Temperature { get; set; }
        public double Viscosity { get; set; }
        public double Density { get; set; }
    }

    public class FluidTemperatureSetIterator : APIObject, IEnumerator<FluidTemperature>
    {
        private readonly List<FluidTemperature> items; private int i = -1;
        internal FluidTemperatureSetIterator(IEnumerable<FluidTemperature> l) { items = l.ToList(); }
        public FluidTemperature Current => items[i];
        object System.Collections.IEnumerator.Current => Current;
        public bool MoveNext() => ++i < items.Count;
        public bool IsDone() => i >= items.Count;
        public void Reset() => i = -1;
    }

    /// <summary>A fluid and its properties at the temperatures added, ordered by temperature.</summary>
    public class FluidType : ElementType, IEnumerable<FluidTemperature>
    {
        private readonly SortedDictionary<double, FluidTemperature> temps = new SortedDictionary<double, FluidTemperature>();
        internal FluidType(Document d) : base(d, BuiltInCategory.INVALID) { }
        public void AddTemperature(FluidTemperature temperature) { if (temps.ContainsKey(temperature.Temperature)) throw new Exceptions.ArgumentException("The temperature is already present."); temps[temperature.Temperature] = temperature; }
        public void RemoveTemperature(double temperature) => temps.Remove(temperature);
        public void ClearAllTemperatures() => temps.Clear();
        public FluidTemperature GetTemperature(double temperature) => temps.TryGetValue(temperature, out var t) ? t : null;
        public FluidTemperatureSetIterator GetFluidTemperatureSetIterator() => new FluidTemperatureSetIterator(temps.Values);
        public IEnumerator<FluidTemperature> GetEnumerator() => temps.Values.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            public static FluidType Create(Document document, string fluidTypeName) { var f = new FluidType(document); f.InitName(fluidTypeName); return f; }
        /// <summary>A new fluid with the temperatures of another.</summary>
        public static FluidType Create(Document document, string fluidTypeName, FluidType basedOnFluidType)
        {
            var f = Create(document, fluidTypeName);
            foreach (var t in basedOnFluidType) f.AddTemperature(new FluidTemperature(t.Temperature, t.Viscosity, t.Density));
            return f;
        }
        /// <summary>Whether a piping system type of the document uses the fluid (none refers to one here).</summary>
        public static bool IsFluidInUse(Document document, ElementId fluidId) => false;
    }

    public class PipeFittingAndAccessoryConnectorData : APIObject
    {
        public int Index { get; internal set; }
        public int LinkIndex { get; internal set; } = -1;
        public double Angle { get; internal set; }
        public Transform Coordination { get; internal set; } = Transform.Identity;
        public double Diameter { get; internal set; }
        public double Width { get; internal set; }
        public double Height { get; internal set; }
        public double Flow { get; internal set; }
        public double VelocityPressure { get; internal set; }
        public FlowDirectionType FlowDirection { get; internal set; }
        public ConnectorProfileType Profile { get; internal set; }
    }

    public class PipeFittingAndAccessoryData : APIObject
    {
        private readonly List<PipeFittingAndAccessoryConnectorData> connectors = new List<PipeFittingAndAccessoryConnectorData>();
        /// <summary>
        /// Always InvalidElementId here; Revit gives the id of the fitting or accessory the data
        /// belongs to.
        /// </summary>
        public ElementId GetFamilyInstanceId() => ElementId.InvalidElementId;
        public IList<PipeFittingAndAccessoryConnectorData> GetAllConnectorData() => connectors.ToList();
        public ExtensibleStorage.Entity GetEntity() => new ExtensibleStorage.Entity();
        public XYZ Origin { get; internal set; } = XYZ.Zero;
        public double FluidDensity { get; internal set; }
        public double FluidViscosity { get; internal set; }
        public Guid ServerGUID { get; internal set; }
        public PartType PartType { get; internal set; }
        public MEPSystemClassification SystemClassification { get; internal set; }
        public int BehaviorType { get; internal set; }
    }

    public class PipeFittingAndAccessoryPressureDropItem : APIObject
    {
        public int BeginConnectorIndex { get; internal set; }
        public int EndConnectorIndex { get; internal set; }
        public double Coefficient { get; set; }
        public double VelocityPressure { get; internal set; }
    }

    public class PipeFittingAndAccessoryPressureDropData : APIObject
    {
        private readonly List<PipeFittingAndAccessoryPressureDropItem> items = new List<PipeFittingAndAccessoryPressureDropItem>();
        private readonly PipeFittingAndAccessoryData data = new PipeFittingAndAccessoryData();
        public PipeFittingAndAccessoryData GetPipeFittingAndAccessoryData() => data;
        public IList<PipeFittingAndAccessoryPressureDropItem> GetPresureDropItems() => items.ToList();
        public int CalculationType { get; internal set; }
        /// <summary>
        /// Empty body: the entity is dropped, whereas Revit keeps it as the default entity for the
        /// calculation.
        /// </summary>
        public void SetDefaultEntity(ExtensibleStorage.Entity entity) { }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType { UndefinedSystemType = 0, SupplyAir = 1, ReturnAir = 2, ExhaustAir = 3, OtherAir = 4, Fitting = 28, Global = 29 }

    public class MechanicalSystem : MEPSystem
    {
        internal MechanicalSystem(Document d) : base(d, BuiltInCategory.OST_DuctSystem) { }
        public static MechanicalSystem Create(Document document, ElementId typeId) => new MechanicalSystem(document) { typeId = typeId };
        public static MechanicalSystem Create(Document document, ElementId typeId, string name) { var s = Create(document, typeId); s.InitName(name); return s; }
        public DuctSystemType SystemType { get; set; } = DuctSystemType.UndefinedSystemType;
        public ElementSet DuctNetwork => Elements;
        /// <summary>
        /// Only checks for members here; Revit reports whether the duct network is fully connected.
        /// </summary>
        public bool IsWellConnected => !IsEmpty;
        /// <summary>
        /// Flow and StaticPressure are fixed zeros and the server check always reports nothing
        /// missing; Revit computes these for the system.
        /// </summary>
        public double Flow => 0;
        public double StaticPressure => 0;
        public bool IsPressureDropServerMissing() => false;
    }

    public class FlexDuctType : MEPCurveType { internal FlexDuctType(Document d) : base(d, BuiltInCategory.OST_FlexDuctCurves) { } }
    public class Duct : MEPCurve
    {
        internal Duct(Document d, Curve c, ElementId level) : base(d, BuiltInCategory.OST_DuctCurves, c, level) { }
        public DuctType DuctType { get => Document.GetElement(typeId) as DuctType; set => ChangeTypeId(value.Id); }
        public bool IsPlaceholder { get; private set; }
        /// <summary>
        /// systemTypeId is ignored and no id is checked, unlike Revit, which assigns the duct that
        /// system type and throws an ArgumentException for ids of the wrong kind.
        /// </summary>
        public static Duct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint) =>
            new Duct(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = ductTypeId };
        /// <summary>A duct drawn as a placeholder line (no fittings), to be converted later.</summary>
        public static Duct CreatePlaceholder(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint) =>
            new Duct(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = ductTypeId, IsPlaceholder = true };
        public static bool IsDuctTypeId(Document document, ElementId ductTypeId) => document.GetElement(ductTypeId) is DuctType;
        /// <summary>
        /// Any element type passes here; Revit requires a mechanical system type.
        /// </summary>
        public static bool IsHvacSystemTypeId(Document document, ElementId systemTypeId) => document.GetElement(systemTypeId) is ElementType;
        public static bool IsLevelId(Document document, ElementId levelId) => document.GetElement(levelId) is Level;
    }

    public class DuctType : MEPCurveType { internal DuctType(Document d) : base(d, BuiltInCategory.OST_DuctCurves) { } }
    public class FlexDuct : MEPCurve
    {
        internal FlexDuct(Document d, ElementId level, IList<XYZ> pts) : base(d, BuiltInCategory.OST_FlexDuctCurves, pts.Count >= 2 ? HermiteSpline.Create(pts, false) : null, level) { Points = pts.ToList(); }
        public IList<XYZ> Points { get; set; }
        public XYZ StartTangent { get; set; }
        public XYZ EndTangent { get; set; }
        public FlexDuctType FlexDuctType { get => Document.GetElement(typeId) as FlexDuctType; set => ChangeTypeId(value.Id); }
            /// <summary>
            /// Both creators ignore systemTypeId and check no id, unlike Revit.
            /// </summary>
            public static FlexDuct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, IList<XYZ> points) => new FlexDuct(document, levelId, points) { typeId = ductTypeId };
        public static FlexDuct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startTangent, XYZ endTangent, IList<XYZ> points) =>
            new FlexDuct(document, levelId, points) { typeId = ductTypeId, StartTangent = startTangent, EndTangent = endTangent };
        public static bool IsFlexDuctTypeId(Document document, ElementId ductTypeId) => document.GetElement(ductTypeId) is FlexDuctType;
        /// <summary>
        /// Any element type passes here; Revit requires a mechanical system type.
        /// </summary>
        public static bool IsHvacSystemTypeId(Document document, ElementId systemTypeId) => document.GetElement(systemTypeId) is ElementType;
        public static bool IsLevelId(Document document, ElementId levelId) => document.GetElement(levelId) is Level;
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public class CableTrayType : MEPCurveType
    {
        internal CableTrayType(Document d) : base(d, BuiltInCategory.OST_CableTray) { }
        public double BendMultiplier { get; set; } = 1;
        public bool IsWithFitting => Elbow != null;
        public CableTrayShape ShapeType { get; internal set; } = CableTrayShape.Ladder;
        public bool IsValidBendMultiplier(double multiplier) => multiplier > 0;
    }

    public enum WiringType { Arc = 0, Chamfer = 1 }
    public enum CableTrayShape { Invalid = 0, Channel = 1, Ladder = 2 }
    public enum CircuitType { Circuit = 0, Spare = 1, Space = 2 }
    public enum ElectricalSystemType { UndefinedSystemType = 0, Data = 5, PowerCircuit = 6, Telephone = 9, Security = 10, FireAlarm = 11, NurseCall = 12, Controls = 13, Communication = 14, PowerBalanced = 30, PowerUnBalanced = 31 }
    public enum PowerFactorStateType { Leading = 0, Lagging = 1 }

    public class CableTrayConduitBase : MEPCurve
    {
        internal CableTrayConduitBase(Document d, BuiltInCategory c, Curve path, ElementId level) : base(d, c, path, level) { }
        /// <summary>The run this piece belongs to: here each piece is its own run, with no fittings.</summary>
        public ElementId RunId => Id;
        /// <summary>
        /// Always false in this stub; Revit reports whether the run is drawn with fittings.
        /// </summary>
        public bool IsWithFitting() => false;
    }

    public class Conduit : CableTrayConduitBase
    {
        private Conduit(Document d, Curve c, ElementId level) : base(d, BuiltInCategory.OST_Conduit, c, level) { }
        public static Conduit Create(Document document, ElementId conduitType, XYZ startPoint, XYZ endPoint, ElementId levelId) =>
            new Conduit(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = conduitType };
    }

    public class ConduitType : MEPCurveType
    {
        internal ConduitType(Document d) : base(d, BuiltInCategory.OST_Conduit) { }
        public bool IsWithFitting => Elbow != null;
    }

    public class CableTray : CableTrayConduitBase
    {
        private CableTray(Document d, Curve c, ElementId level) : base(d, BuiltInCategory.OST_CableTray, c, level) { }
        public static CableTray Create(Document document, ElementId cableTrayType, XYZ startPoint, XYZ endPoint, ElementId levelId) =>
            new CableTray(document, Line.CreateBound(startPoint, endPoint), levelId) { typeId = cableTrayType };
        public XYZ CurveNormal { get; set; } = XYZ.BasisZ;
        public double RungSpace { get; set; }
        /// <summary>
        /// Always Ladder here, whatever the tray's type; Revit returns the tray's actual shape.
        /// </summary>
        public CableTrayShape GetShapeType() => CableTrayShape.Ladder;
        /// <summary>
        /// Accepts any MEP curve type, while Revit requires a cable tray type.
        /// </summary>
        public static bool IsValidCableTrayType(Document document, ElementId typeId) => document.GetElement(typeId) is MEPCurveType;
        public bool IsValidRungSpace(double space) => space > 0;
    }

    public class Wire : MEPCurve
    {
        internal Wire(Document d) : base(d, BuiltInCategory.OST_Wire, null, ElementId.InvalidElementId) { }
        public WiringType WiringType { get; set; }
        public int HotConductorNum { get; set; }
        public int NeutralConductorNum { get; set; }
        public int GroundConductorNum { get; set; }
    }

    /// <summary>An electrical circuit: the loads on it and the values set on it (no load calculation is made).</summary>
    public class ElectricalSystem : MEPSystem
    {
        internal ElectricalSystem(Document d) : base(d, BuiltInCategory.OST_ElectricalCircuit) { }
        /// <summary>
        /// Adds the elements without checking that they can join the circuit, and always returns
        /// true; Revit returns false when the components cannot be added.
        /// </summary>
        public bool AddToCircuit(ElementSet components) { foreach (var e in components) if (!members.Contains(e.Id)) members.Add(e.Id); return true; }
        public void RemoveFromCircuit(ElementSet components) { foreach (var e in components) members.Remove(e.Id); }
        public void SelectPanel(FamilyInstance panel) => BaseEquipment = panel;
        public void DisconnectPanel() => BaseEquipment = null;
        public string PanelName => BaseEquipment?.Name ?? "";
        /// <summary>
        /// The element id as text here, whereas Revit gives the circuit's number on its panel.
        /// </summary>
        public string CircuitNumber => Id.ToString();
        /// <summary>
        /// Always Circuit here; Revit reports spares and spaces as well.
        /// </summary>
        public CircuitType CircuitType => CircuitType.Circuit;
        /// <summary>
        /// Always PowerCircuit, whereas Revit gives the circuit's own system type, such as data or
        /// fire alarm.
        /// </summary>
        public ElectricalSystemType SystemType => ElectricalSystemType.PowerCircuit;
        public string LoadName { get; set; } = "";
        /// <summary>
        /// Always empty here; Revit lists the load classifications of the connected elements.
        /// </summary>
        public string LoadClassifications => "";
        public double Rating { get; set; }
        /// <summary>
        /// Length, Voltage and VoltageDrop are fixed zeros here; Revit computes them for the
        /// circuit.
        /// </summary>
        public double Length => 0;
        public double Voltage => 0;
        public double VoltageDrop => 0;
        /// <summary>
        /// The pole, run and conductor counts are fixed at 1 here, whereas Revit takes them from
        /// the circuit and its wiring.
        /// </summary>
        public int PolesNumber => 1;
        public int RunsNumber => 1;
        public int HotConductorsNumber => 1;
        public int NeutralConductorsNumber => 1;
        public int GroundConductorsNumber => 1;
        /// <summary>
        /// Always empty here; Revit gives the circuit's wire size.
        /// </summary>
        public string WireSizeString => "";
        /// <summary>
        /// The power factor is fixed at 1, its state at lagging and the load at balanced, whatever
        /// is connected; Revit derives these from the loads.
        /// </summary>
        public double PowerFactor => 1;
        public PowerFactorStateType PowerFactorState => PowerFactorStateType.Lagging;
        public bool BalancedLoad => true;
        /// <summary>
        /// Every load and current, in total and per phase, is 0 here, while Revit computes them
        /// from the loads on the circuit.
        /// </summary>
        public double ApparentLoad => 0; public double ApparentLoadPhaseA => 0; public double ApparentLoadPhaseB => 0; public double ApparentLoadPhaseC => 0;
        public double ApparentCurrent => 0; public double ApparentCurrentPhaseA => 0; public double ApparentCurrentPhaseB => 0; public double ApparentCurrentPhaseC => 0;
        public double TrueLoad => 0; public double TrueLoadPhaseA => 0; public double TrueLoadPhaseB => 0; public double TrueLoadPhaseC => 0;
        public double TrueCurrent => 0; public double TrueCurrentPhaseA => 0; public double TrueCurrentPhaseB => 0; public double TrueCurrentPhaseC => 0;
    }
}
