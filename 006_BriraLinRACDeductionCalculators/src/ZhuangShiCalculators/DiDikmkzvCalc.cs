/*
 * Registers several deduction calculators for ComponentType.MMK. Most of them take the base
 * component's joined instances that match one name and gather their boolean-difference geometry.
 * When the base component's host is of type QT and matches exist, layer widths are read from the
 * host's Revit wall and from the instance reached through the parent's HardCodeUtil.BOTTOMFACE
 * entry. Each joined instance then adds its solids, an open first surface, or, in some classes,
 * surfaces rebuilt around extended door openings. The base component's own original solid is added
 * last, and every DedcutCompoent override ends by passing both lists to PropertyCalUtil's solid,
 * component and area deductions in that order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Autodesk.Revit.DB;

using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// Exported for ComponentType.MMK under the key "KMKZV". With NonShared creation, MEF gives
    /// each import a new instance; the class holds no fields, so all state lives in locals of one
    /// call.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmkzvCalculator : BaseDeductionCalculator, IDeductionCalculator {
        /// <summary>
        /// Fills two local lists, closedSolid and noSolidSurface, and writes every result into o
        /// through PropertyCalUtil; nothing is returned. If the host is not QT, or no joined entry
        /// carries "KMK-ZQ-TD", both lists stay empty and only the three deduction calls run.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // Keeps joined entries whose Result has any property named exactly "KMK-ZQ-TD", using
            // ordinal, case-sensitive string equality. Each kept entry's JoinedProduct id is
            // resolved to an instance, so duplicate entries in Joineds give duplicate instances in
            // coljs.
            var coljs = i.BaseComponent.Joineds.Where(j => j.Result.Any(k => k.PropertyName == @"KMK-ZQ-TD"))
                .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            // The whole geometry branch runs only for a QT host with at least one matching joined
            // instance. This includes the final step that adds the base component's original
            // solid.
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.QT && coljs.Count > 0) {
                string fname, bname, lname, rname;
                // Looks up a Revit wall from the host's ProductId and fills the four direction
                // names through out parameters. Later, fname is tested for the "DM_1" prefix and
                // is passed, together with bname, to the location-line and outer-component
                // lookups.
                var wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                CompoundStructure cs;
                // Without a wall, the joined loop is skipped. The base component's original solid
                // is still added after this block.
                if (wall != null) {
                    cs = wall.GetCompoundStructure();
                    double lwidth, rwidth, fwidth, bwidth; string str;
                    // Revit orders compound layers from exterior to interior, so index 0 is the
                    // outermost layer. Its width becomes lwidth only if the structure has exterior
                    // shell layers; otherwise lwidth is 0. str keeps the enum name of that layer's
                    // function. Example: one exterior shell layer 0.05 wide gives lwidth 0.05.
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Exterior) > 0) {
                        lwidth = cs.GetLayerWidth(0); // for wall web mer 
                        str = cs.GetLayerFunction(0).ToString();
                    } else {
                        lwidth = 0;
                        str = "";
                    }
                    // rwidth takes the width of the last, innermost layer, but only when interior
                    // shell layers exist. A structure with no shell layers on either side ends
                    // with lwidth = rwidth = 0.
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Interior) > 0) {
                        rwidth = cs.GetLayerWidth(cs.LayerCount - 1);  //right
                    } else {
                        rwidth = 0;
                    }
                    // A front name starting with "DM_1" sets fwidth and bwidth to 0 and skips the
                    // lookup below. The null check keeps StartsWith from throwing; a null fname
                    // goes on to the lookup.
                    if (fname != null && fname.StartsWith("DM_1")) {
                        fwidth = bwidth = 0;
                    } else {
                        // Walks from the parent to its host, then to the id stored under
                        // HardCodeUtil.BOTTOMFACE in FaceCompIds, then to that component's host,
                        // and fetches its Revit instance. FaceCompIds must have an entry for that
                        // key.
                        var dmins = i.Context.RvtProvider.GetRevitInstanceById(
                        i.ComProvider.GetHost(
                        i.ComProvider.GetHost(i.BaseComponent.ParentId)
                        .FaceCompIds[HardCodeUtil.BOTTOMFACE]).ProductId);
                        // If that chain finds no instance, the instance of the parent's own host
                        // is used instead.
                        if (dmins == null) {
                            dmins = i.Context.RvtProvider.GetRevitInstanceById(
                                    i.ComProvider.GetHost(
                                    i.BaseComponent.ParentId)
                                    .ProductId);
                        }
                        // Only a Floor supplies widths: fwidth comes from its last layer and
                        // bwidth from its first. Example: layers [0.02, 0.15, 0.03] give fwidth
                        // 0.03 and bwidth 0.02. Any other instance type gives fwidth 100 and
                        // bwidth 0.
                        if (dmins is Floor) { // wall marge to floor
                            var floor = dmins as Floor;
                            CompoundStructure flcs = floor.GetCompoundStructure();
                            fwidth = flcs.GetLayerWidth(flcs.LayerCount - 1);
                            bwidth = flcs.GetLayerWidth(0);
                        } else {
                            fwidth = 100; bwidth = 0;
                        }
                    }
                    // The base component's Revit instance must be a Wall. For any other type the
                    // as-cast returns null and GetCompoundStructure throws.
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    CompoundStructure htcs = (host as Wall).GetCompoundStructure();
                    // Each joined instance lands in one bucket at most. If it has
                    // boolean-difference solids, all of them are kept. If not, its first surface
                    // is kept as-is when open. If that surface is closed, it needs a parent
                    // instance and door openings, and then rebuilt surfaces are added, one per
                    // opening.
                    foreach (var joind in coljs) {
                        // When solids exist, every one of them is added and surfaces are never
                        // fetched for this instance.
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        // Only surface[0] is examined; any further surfaces in the list have no
                        // effect.
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        // An open first surface is deducted by area as it is, with no opening
                        // extension.
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        // A closed surface needs a parent instance to go further. With none, this
                        // joined instance adds nothing.
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                        // Door openings are requested for the base and joined products, in the
                        // document that owns the base product. An empty result drops the closed
                        // surface.
                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(
                            i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                            i.BaseComponent.ProductId, joind.ProductId);
                        if (doorOpenigns.Count > 0) {
                            //找到踢脚线 的下边线
                            List<LocationLine> locationLines;
                            // The out parameters overwrite the bwidth, fwidth, rwidth and cs
                            // computed above. The adjacent line below therefore uses the new
                            // fwidth and rwidth, and cs.IsWallCompoundStructure() tests the
                            // structure returned here. lwidth is not changed.
                            i.Context.RvtProvider.GetLocationLinesBaisInfo(true, out bwidth, out fwidth, out rwidth, out cs, wall, fname, bname, false, out locationLines);
                            // Only the first location line is read, so the list needs at least one
                            // entry. Its BottomLine, with its IsReference flag, becomes the host
                            // curve that the openings are extended against.
                            PlaneCurve hostLinePlaneCurve = i.Context.GeoFactory.CreatePlaneCurve(locationLines[0].BottomLine, locationLines[0].IsReference);
                            // Holds at most one curve: the line placed at the adjacent component,
                            // when one is found.
                            var adjList = new List<PlaneCurve>();
                            // Asks GetOuterComponent for the joined product's component in the
                            // CompDir.FORTH direction, passing fname. A null result leaves adjList
                            // empty.
                            var adj1 = GetOuterComponent(joind.JoinedProduct, fname, i.Context, CompDir.FORTH);
                            if (adj1 != null) {
                                // Both branches build the same line, from x = -(lwidth + fw) to x
                                // = rwidth at height fwidth. Example: lwidth 0.05, fw 0.10, rwidth
                                // 0.02 and fwidth 0.03 give (-0.15, 0.03) to (0.02, 0.03), a span
                                // of 0.17.
                                if (cs.IsWallCompoundStructure()) {
                                    // fw is read from the compound structure of the element
                                    // returned by the wall's GetLinkedWallHost, using
                                    // GetThicknessAtCoodZ(0).
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    // The transform uses the origin and axes of the adjacent
                                    // component's LocationPointyz, so the 2D line is placed in
                                    // that component's local frame before it is wrapped as a plane
                                    // curve.
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                } else {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                }
                            }
                            // Each opening adds one rebuilt surface, so n openings put n entries
                            // into noSolidSurface for this joined instance.
                            foreach (var doorOpening in doorOpenigns) {
                                // Only element 1 of each opening entry is turned into the original
                                // opening surface.
                                var originDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(doorOpening[1]);
                                // The extended opening curve is derived from the host bottom line,
                                // the original opening surface and the curves in adjList. An empty
                                // adjList passes only the host line's constraint.
                                PlaneCurve targetDoorOpeningCurve = SurfaceExtenderHelpor.GetExtendFloorOpeningCurve(
                                    hostLinePlaneCurve, originDoorOpeningSurface, adjList);
                                var targetDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(
                                    targetDoorOpeningCurve);
                                // As in the floor calculator, each extended surface is rebuilt
                                // from surface[0] and joins the surfaces whose areas are deducted.
                                var originJoindCurve = i.Context.GeoFactory.CreateSurface(surface[0].GetSurfaceCurve());
                                // Combines the joined outline with the original and the extended
                                // opening surfaces, in that order, into a polygonal result.
                                var targetJoindCurve =
                                    i.Context.GeoFactory.CreatePolygonalSurfaceByOriginHoleAndTargetHole(
                                        originJoindCurve, originDoorOpeningSurface, targetDoorOpeningSurface);
                                // The rebuilt surface is deducted by area together with the open
                                // surfaces, not as a solid.
                                noSolidSurface.Add(i.Context.GeoFactory.CreateSurface(targetJoindCurve));
                            }
                        }
                    }

                }
                // Still runs for a QT host with matches even when no wall was found. Only the
                // first original solid of the base component is added, after all joined solids.
                var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                if (solidss.Count > 0)
                    closedSolid.Add(solidss[0]);

            }
            // Solids are deducted first, then the resulting components, then surface areas.
            // Later calls read o.ResCompoents as filled by the first call.
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            // A new empty ComponentInstance list is passed as the last argument on every call.
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    /// <summary>
    /// Registered under "KMKJDMS". Unlike its neighbours it gathers no geometry, so both deduction
    /// lists stay empty.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMKJDMS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmkjdmsCalculator : BaseDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            var coljs = i.BaseComponent.Joineds.Where(j => j.Result.Any(k => k.PropertyName == @"KMK-JDMS-TD"))
                .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            // With closedSolid and noSolidSurface empty, the solid and surface steps have nothing
            // to deduct. The middle step still processes whatever o.ResCompoents holds after the
            // first call.
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    /// <summary>
    /// Registered under "KMAIDSD". Joined entries are selected by
    /// BaseZhuangShiDeductionCalculator.IsValideJoinedComponent rather than a plain property-name
    /// match. The width setup and joined loop follow DiMianKmkzvCalculator up to the point where
    /// the adjacent curve is built.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMAIDSD")]
    public class DiMianKmaidsdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // An entry is kept only if IsValideJoinedComponent accepts it for the base component
            // with ComponentType.KMK and "KMA-DSD". Each kept entry is then resolved to its
            // instance.
            var coljs = i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.KMK, "KMA-DSD"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            // Same gate as in DiMianKmkzvCalculator: a QT host and at least one accepted join,
            // otherwise both lists stay empty.
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.QT && coljs.Count > 0) {
                string fname, bname, lname, rname;
                var wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                CompoundStructure cs;
                if (wall != null) {
                    cs = wall.GetCompoundStructure();
                    double lwidth, rwidth, fwidth, bwidth; string str;
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Exterior) > 0) {
                        lwidth = cs.GetLayerWidth(0); // for wall web mer 
                        str = cs.GetLayerFunction(0).ToString();
                    } else {
                        lwidth = 0;
                        str = "";
                    }
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Interior) > 0) {
                        rwidth = cs.GetLayerWidth(cs.LayerCount - 1);  //right
                    } else {
                        rwidth = 0;
                    }
                    // Same rule as above: a "DM_1" front name zeroes fwidth and bwidth, and
                    // anything else takes its widths from the floor lookup or the 100/0 fallback.
                    if (fname != null && fname.StartsWith("DM_1")) {
                        fwidth = bwidth = 0;
                    } else {
                        var dmins = i.Context.RvtProvider.GetRevitInstanceById(
                        i.ComProvider.GetHost(
                        i.ComProvider.GetHost(i.BaseComponent.ParentId)
                        .FaceCompIds[HardCodeUtil.BOTTOMFACE]).ProductId);
                        if (dmins == null) {
                            dmins = i.Context.RvtProvider.GetRevitInstanceById(
                                    i.ComProvider.GetHost(
                                    i.BaseComponent.ParentId)
                                    .ProductId);
                        }
                        if (dmins is Floor) { // wall marge to floor
                            var floor = dmins as Floor;
                            CompoundStructure flcs = floor.GetCompoundStructure();
                            fwidth = flcs.GetLayerWidth(flcs.LayerCount - 1);
                            bwidth = flcs.GetLayerWidth(0);
                        } else {
                            fwidth = 100; bwidth = 0;
                        }
                    }
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    CompoundStructure htcs = (host as Wall).GetCompoundStructure();
                    foreach (var joind in coljs) {
                        // Joined solids are kept in full and the surface checks are skipped for
                        // that instance.
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        // Open first surfaces go straight to area deduction. This is the only way
                        // a surface reaches noSolidSurface in this class.
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(
                            i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                            i.BaseComponent.ProductId, joind.ProductId);
                        // Here the host line and adjacent curve are computed but no surfaces are
                        // rebuilt. A closed surface with door openings therefore adds nothing to
                        // either list.
                        if (doorOpenigns.Count > 0) {
                            //找到踢脚线 的下边线
                            List<LocationLine> locationLines;
                            // Overwrites bwidth, fwidth, rwidth and cs through out parameters, as
                            // in DiMianKmkzvCalculator; locationLines needs at least one entry.
                            i.Context.RvtProvider.GetLocationLinesBaisInfo(true, out bwidth, out fwidth, out rwidth, out cs, wall, fname, bname, false, out locationLines);
                            PlaneCurve hostLinePlaneCurve = i.Context.GeoFactory.CreatePlaneCurve(locationLines[0].BottomLine, locationLines[0].IsReference);

                            var adjList = new List<PlaneCurve>();
                            var adj1 = GetOuterComponent(joind.JoinedProduct, fname, i.Context, CompDir.FORTH);
                            if (adj1 != null) {
                                if (cs.IsWallCompoundStructure()) {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                } else {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                }
                            }
                        }
                    }

                }
                // Adds the base component's first original solid after any joined solids, whether
                // or not a wall was found.
                var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                if (solidss.Count > 0)
                    closedSolid.Add(solidss[0]);

            }
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    /// <summary>
    /// Registered under "KMAIQDSD", with joins accepted for ComponentType.KMK and "KMA-QDSD". The
    /// joined loop stops after building the host bottom line. A joined instance therefore
    /// contributes only its solids or an open first surface, and the base component's original
    /// solid is added afterwards.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMAIQDSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmaiqdsdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // Uses the same acceptance test as DiMianKmaidsdCalculator, with "KMA-QDSD" as the
            // name.
            var coljs = i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.KMK, "KMA-QDSD"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.QT && coljs.Count > 0) {
                string fname, bname, lname, rname;
                var wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                CompoundStructure cs;
                if (wall != null) {
                    cs = wall.GetCompoundStructure();
                    double lwidth, rwidth, fwidth, bwidth; string str;
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Exterior) > 0) {
                        lwidth = cs.GetLayerWidth(0); // for wall web mer 
                        str = cs.GetLayerFunction(0).ToString();
                    } else {
                        lwidth = 0;
                        str = "";
                    }
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Interior) > 0) {
                        rwidth = cs.GetLayerWidth(cs.LayerCount - 1);  //right
                    } else {
                        rwidth = 0;
                    }
                    if (fname != null && fname.StartsWith("DM_1")) {
                        fwidth = bwidth = 0;
                    } else {
                        var dmins = i.Context.RvtProvider.GetRevitInstanceById(
                        i.ComProvider.GetHost(
                        i.ComProvider.GetHost(i.BaseComponent.ParentId)
                        .FaceCompIds[HardCodeUtil.BOTTOMFACE]).ProductId);
                        if (dmins == null) {
                            dmins = i.Context.RvtProvider.GetRevitInstanceById(
                                    i.ComProvider.GetHost(
                                    i.BaseComponent.ParentId)
                                    .ProductId);
                        }
                        if (dmins is Floor) { // wall marge to floor
                            var floor = dmins as Floor;
                            CompoundStructure flcs = floor.GetCompoundStructure();
                            fwidth = flcs.GetLayerWidth(flcs.LayerCount - 1);
                            bwidth = flcs.GetLayerWidth(0);
                        } else {
                            fwidth = 100; bwidth = 0;
                        }
                    }
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    CompoundStructure htcs = (host as Wall).GetCompoundStructure();
                    foreach (var joind in coljs) {
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        // Every boolean-difference solid of the joined instance is kept, and its
                        // surfaces are not fetched.
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        // An open first surface is deducted by area; a closed one goes on to the
                        // parent and door-opening checks.
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;

                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(
                            i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                            i.BaseComponent.ProductId, joind.ProductId);
                        // No adjacent curve and no rebuilt surfaces are produced in this class, so
                        // this block adds nothing to the deduction lists.
                        if (doorOpenigns.Count > 0) {
                            //找到踢脚线 的下边线
                            List<LocationLine> locationLines;
                            i.Context.RvtProvider.GetLocationLinesBaisInfo(true, out bwidth, out fwidth, out rwidth, out cs, wall, fname, bname, false, out locationLines);
                            PlaneCurve hostLinePlaneCurve = i.Context.GeoFactory.CreatePlaneCurve(locationLines[0].BottomLine, locationLines[0].IsReference);
                        }
                    }

                }
                // The base component's first original solid is appended after the joined solids.
                // It reaches the solid step together with them.
                var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                if (solidss.Count > 0)
                    closedSolid.Add(solidss[0]);

            }
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    /// <summary>
    /// Declares no members, so every call is answered by BaseDeductionCalculator. The class only
    /// registers that behaviour for ComponentType.MMK under "KMKAZV".
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmkazvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }

    /// <summary>
    /// Registered under "KMKBDV" and matches joined entries by the exact property name "KMK-BD-TD".
    /// It follows DiMianKmkzvCalculator, except that the adjacent-line branch is chosen by the
    /// first layer's function name.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMKBDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // Same plain ordinal match as in DiMianKmkzvCalculator, here on "KMK-BD-TD".
            var coljs = i.BaseComponent.Joineds.Where(j => j.Result.Any(k => k.PropertyName == @"KMK-BD-TD"))
                .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.QT && coljs.Count > 0) {
                string fname, bname, lname, rname;
                var wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                CompoundStructure cs;
                if (wall != null) {
                    cs = wall.GetCompoundStructure();

                    double lwidth, rwidth, fwidth, bwidth; string str;
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Exterior) > 0) {
                        // str is set once, before the loop, from layer 0's function when exterior
                        // shell layers exist. GetLocationLinesBaisInfo later replaces cs but never
                        // str.
                        lwidth = cs.GetLayerWidth(0); // for wall web mer 
                        str = cs.GetLayerFunction(0).ToString();
                    } else {
                        lwidth = 0;
                        str = "";
                    }
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Interior) > 0) {
                        rwidth = cs.GetLayerWidth(cs.LayerCount - 1);  //right
                    } else {
                        rwidth = 0;
                    }
                    if (fname != null && fname.StartsWith("DM_1")) {
                        fwidth = bwidth = 0;
                    } else {
                        var dmins = i.Context.RvtProvider.GetRevitInstanceById(
                        i.ComProvider.GetHost(
                        i.ComProvider.GetHost(i.BaseComponent.ParentId)
                        .FaceCompIds[HardCodeUtil.BOTTOMFACE]).ProductId);
                        if (dmins == null) {
                            dmins = i.Context.RvtProvider.GetRevitInstanceById(
                                    i.ComProvider.GetHost(
                                    i.BaseComponent.ParentId)
                                    .ProductId);
                        }
                        if (dmins is Floor) { // wall marge to floor
                            var floor = dmins as Floor;
                            CompoundStructure flcs = floor.GetCompoundStructure();
                            fwidth = flcs.GetLayerWidth(flcs.LayerCount - 1);
                            bwidth = flcs.GetLayerWidth(0);
                        } else {
                            fwidth = 100; bwidth = 0;
                        }
                    }
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    CompoundStructure htcs = (host as Wall).GetCompoundStructure();
                    foreach (var joind in coljs) {
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(
                            i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                            i.BaseComponent.ProductId, joind.ProductId);
                        if (doorOpenigns.Count > 0) {
                            //找到踢脚线 的下边线
                            List<LocationLine> locationLines;
                            i.Context.RvtProvider.GetLocationLinesBaisInfo(true, out bwidth, out fwidth, out rwidth, out cs, wall, fname, bname, false, out locationLines);
                            PlaneCurve hostLinePlaneCurve = i.Context.GeoFactory.CreatePlaneCurve(locationLines[0].BottomLine, locationLines[0].IsReference);
                            var adjList = new List<PlaneCurve>();
                            var adj1 = GetOuterComponent(joind.JoinedProduct, fname, i.Context, CompDir.FORTH);
                            if (adj1 != null) {
                                // Compares str with
                                // HardCodeUtil.CompoundFunctionStructureRreplaceWallWebMat. Both
                                // branches build the same line, from (-(lwidth + fw), fwidth) to
                                // (rwidth, fwidth), in the adjacent component's frame.
                                if (str == HardCodeUtil.CompoundFunctionStructureRreplaceWallWebMat) {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                } else {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                }
                            }
                            // Each door opening gives one rebuilt surface, always derived from
                            // surface[0] and element 1 of the opening.
                            foreach (var doorOpening in doorOpenigns) {
                                var originDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(doorOpening[1]);
                                PlaneCurve targetDoorOpeningCurve = SurfaceExtenderHelpor.GetExtendFloorOpeningCurve(
                                    hostLinePlaneCurve, originDoorOpeningSurface, adjList);
                                var targetDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(
                                    targetDoorOpeningCurve);
                                // Each extended shape is built from surface[0] and joins the
                                // surfaces whose areas are deducted.
                                var originJoindCurve = i.Context.GeoFactory.CreateSurface(surface[0].GetSurfaceCurve());

                                var targetJoindCurve =
                                    i.Context.GeoFactory.CreatePolygonalSurfaceByOriginHoleAndTargetHole(
                                        originJoindCurve, originDoorOpeningSurface, targetDoorOpeningSurface);
                                // Rebuilt surfaces share noSolidSurface with the open surfaces and
                                // are deducted by area.
                                noSolidSurface.Add(i.Context.GeoFactory.CreateSurface(targetJoindCurve));
                            }
                        }
                    }

                }
                var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                if (solidss.Count > 0)
                    closedSolid.Add(solidss[0]);

            }
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    /// <summary>
    /// Registered under "KMKBDMD". Joins are accepted for ComponentType.KMK with the name
    /// "KMK-BD(MBT+MBY)", and the full door-opening rebuild of DiMianKmkzvCalculator is applied to
    /// closed surfaces.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "KMKBDMD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianKmkbdmdCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // The name is passed to IsValideJoinedComponent exactly as written, parentheses and
            // plus sign included.
            var coljs = i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.KMK, "KMK-BD(MBT+MBY)"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.QT && coljs.Count > 0) {
                string fname, bname, lname, rname;
                var wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                CompoundStructure cs;
                if (wall != null) {
                    cs = wall.GetCompoundStructure();
                    double lwidth, rwidth, fwidth, bwidth; string str;
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Exterior) > 0) {
                        lwidth = cs.GetLayerWidth(0); // for wall web mer 
                        str = cs.GetLayerFunction(0).ToString();
                    } else {
                        lwidth = 0;
                        str = "";
                    }
                    if (cs.GetNumberOfShellLayers(ShellLayerType.Interior) > 0) {
                        rwidth = cs.GetLayerWidth(cs.LayerCount - 1);  //right
                    } else {
                        rwidth = 0;
                    }
                    if (fname != null && fname.StartsWith("DM_1")) {
                        fwidth = bwidth = 0;
                    } else {
                        var dmins = i.Context.RvtProvider.GetRevitInstanceById(
                        i.ComProvider.GetHost(
                        i.ComProvider.GetHost(i.BaseComponent.ParentId)
                        .FaceCompIds[HardCodeUtil.BOTTOMFACE]).ProductId);
                        if (dmins == null) {
                            dmins = i.Context.RvtProvider.GetRevitInstanceById(
                                    i.ComProvider.GetHost(
                                    i.BaseComponent.ParentId)
                                    .ProductId);
                        }
                        if (dmins is Floor) { // wall marge to floor
                            var floor = dmins as Floor;
                            CompoundStructure flcs = floor.GetCompoundStructure();
                            fwidth = flcs.GetLayerWidth(flcs.LayerCount - 1);
                            bwidth = flcs.GetLayerWidth(0);
                        } else {
                            fwidth = 100; bwidth = 0;
                        }
                    }
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    CompoundStructure htcs = (host as Wall).GetCompoundStructure();
                    foreach (var joind in coljs) {
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(
                            i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                            i.BaseComponent.ProductId, joind.ProductId);
                        if (doorOpenigns.Count > 0) {
                            //找到踢脚线 的下边线
                            List<LocationLine> locationLines;
                            // After this call, fwidth, rwidth and cs hold the returned values, and
                            // the adjacent line built below uses them. lwidth still comes from the
                            // wall's first layer.
                            i.Context.RvtProvider.GetLocationLinesBaisInfo(true, out bwidth, out fwidth, out rwidth, out cs, wall, fname, bname, false, out locationLines);
                            PlaneCurve hostLinePlaneCurve = i.Context.GeoFactory.CreatePlaneCurve(locationLines[0].BottomLine, locationLines[0].IsReference);
                            var adjList = new List<PlaneCurve>();
                            var adj1 = GetOuterComponent(joind.JoinedProduct, fname, i.Context, CompDir.FORTH);
                            if (adj1 != null) {
                                if (cs.IsWallCompoundStructure()) {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                } else {
                                    var floor = wall.GetLinkedWallHost();
                                    CompoundStructure csud = floor.GetCompoundStructure();
                                    var fw = csud.GetThicknessAtCoodZ(0);
                                    var adjc = adj1.LocationPointyz;
                                    var locatin = i.Context.GeoFactory.CreateTransform(adjc.Origin, adjc.XAxis, adjc.YAxis, adjc.ZAxis);
                                    var line = i.Context.GeoFactory.CreateLine(new Point2D(-(lwidth + fw), fwidth), new Point2D(rwidth, fwidth));
                                    adjList.Add(i.Context.GeoFactory.CreatePlaneCurve(i.Context.GeoFactory.TransformLine(line, locatin), true));
                                }
                            }
                            foreach (var doorOpening in doorOpenigns) {
                                // Element 1 of each opening entry becomes the original opening
                                // surface; the extended one is derived from it.
                                var originDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(doorOpening[1]);
                                PlaneCurve targetDoorOpeningCurve = SurfaceExtenderHelpor.GetExtendFloorOpeningCurve(
                                    hostLinePlaneCurve, originDoorOpeningSurface, adjList);
                                var targetDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(
                                    targetDoorOpeningCurve);
                                var originJoindCurve = i.Context.GeoFactory.CreateSurface(surface[0].GetSurfaceCurve());

                                var targetJoindCurve =
                                    i.Context.GeoFactory.CreatePolygonalSurfaceByOriginHoleAndTargetHole(
                                        originJoindCurve, originDoorOpeningSurface, targetDoorOpeningSurface);
                                noSolidSurface.Add(i.Context.GeoFactory.CreateSurface(targetJoindCurve));
                            }
                        }
                    }

                }
                // The base component's first original solid is added last, so the solid step
                // receives the joined solids first.
                var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                if (solidss.Count > 0)
                    closedSolid.Add(solidss[0]);

            }
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }
}
