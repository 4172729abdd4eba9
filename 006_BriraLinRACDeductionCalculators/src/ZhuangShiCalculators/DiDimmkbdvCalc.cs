/*
 * Registers deduction calculators for ComponentType.MMK whose host is checked against
 * ComponentType.DM. Two of them only override GetDeductComponents, returning the joined instances
 * that IsValideJoinedComponent accepts for a given name, and three declare no members.
 * DiMianMmkbdvCalculator and DiMianMmbdjsuCalculator work only when a wall is found for a DM host.
 * Joined instances add their boolean-difference solids or an open first surface, and
 * DiMianMmkbdvCalculator also rebuilds closed surfaces around extended door openings measured from
 * floor plane lines. Both finish with PropertyCalUtil's solid, component and area deductions in
 * that order.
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
    /// Supplies only the list of instances to deduct: joined entries accepted for ComponentType.MMK
    /// with "MMK-CQ-TD", each resolved by its JoinedProduct id. All other behaviour comes from
    /// BaseZhuangShiDeductionCalculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMKTCQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianMmktcqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            return i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.MMK, "MMK-CQ-TD"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
        }
    }

    /// <summary>
    /// Same shape as DiMianMmktcqvCalculator, but the accepted name is "MMK-BJ-TD".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMKBJQV")]
    public class DiMianMmkbjqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            return i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.MMK, "MMK-BJ-TD"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
        }
    }

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMKBDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianMmkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator {
        /// <summary>
        /// Matches joins by the exact property name "MMK-BD-TD" and fills the two lists only for a
        /// DM host that has a wall. It adds no original solid of the base component, so only joined
        /// solids reach the solid step.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            var coljs = i.BaseComponent.Joineds.Where(j => j.Result.Any(k => k.PropertyName == @"MMK-BD-TD"))
                .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            // A host other than DM, or no matching join, leaves both lists empty, and the three
            // deduction calls still run.
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.DM && coljs.Count > 0) {
                //是地面,是否有相关联的 墙
                string fname, bname, lname, rname;
                Wall wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                if (wall != null) {
                    // 将洞口 运算只前 进行延伸

                    CompoundStructure cs = wall.GetCompoundStructure();
                    // In the plane-line calls below, widths.Item1 is passed with fname, Item2 with
                    // bname, and Item3 with both.
                    var widths = GetDirWidth(wall, fname, bname, lname, rname);
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    // The base component's Revit instance must be a Floor; otherwise the as-cast
                    // is null and GetCompoundStructure throws.
                    CompoundStructure htcs = (host as Floor).GetCompoundStructure();
                    foreach (var joind in coljs) {
                        var solids = i.Context.RvtProvider.GetSolidEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (solids.Count > 0) {
                            foreach (var s in solids) closedSolid.Add(s);
                            continue;
                        }
                        var surface = i.Context.RvtProvider.GetSurfacesEx(joind.ProductId, GeometryType.BooleanDiffrent);
                        if (surface.Count <= 0) continue;
                        // An open first surface is deducted by area; a closed one needs a parent
                        // instance and door openings to contribute.
                        if (!surface[0].IsClosed) {
                            noSolidSurface.Add(surface[0]);
                            continue;
                        }
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                        // adjList is created anew for each joined instance, so an adjacent curve
                        // never carries over from one join to the next.
                        var adjList = new List<PlaneCurve>();
                        var doorOpenigns = i.Context.RvtProvider.GetDoorOpenings(i.Context.RvtProvider.GetRevitDocument(i.BaseComponent.ProductId),
                                                 i.BaseComponent.ProductId, joind.ProductId);
                        if (doorOpenigns.Count > 0) {
                            //找到 地面 的下边线

                            PlaneCurve hostPlaneLine;
                            // PAD components with PadFogFlag 0, 2 or -2 get a host line from the
                            // front side and one adjacent line from the back side. Any other flag,
                            // for example 1 or -1, or any non-PAD type, gets one host line built
                            // from all three widths and keeps adjList empty.
                            if (i.BaseComponent.Type == ComponentType.PAD
                                && (i.BaseComponent.PadFogFlag == 0
                                    || i.BaseComponent.PadFogFlag == 2
                                    || i.BaseComponent.PadFogFlag == -2)) {
                                hostPlaneLine = GetFloorPlaneLinesWithPadFocFlag0Or2(wall, fname, lname, rname, htcs, widths.Item1, widths.Item3);
                                var adjPlaneLine = GetFloorPlaneLinesWithPadFocFlag0Or2(wall, bname, lname, rname, htcs, widths.Item2, widths.Item3);
                                adjList.Add(adjPlaneLine);
                            } else {
                                hostPlaneLine = GetFloorPlaneLinesWithPadFocFlag1Or_1(htcs, widths.Item1, widths.Item2, widths.Item3);
                            }
                            // Only element 1 of each opening entry is used, and each opening adds
                            // one rebuilt surface to noSolidSurface.
                            foreach (var doorOpening in doorOpenigns) {
                                var originDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(doorOpening[1]);
                                PlaneCurve targetDoorOpeningCurve = SurfaceExtenderHelpor.GetExtendFloorOpeningCurve(
                                    hostPlaneLine, originDoorOpeningSurface, adjList);
                                var targetDoorOpeningSurface = i.Context.GeoFactory.CreateSurface(
                                    targetDoorOpeningCurve);
                                // A new joined surface is built for each opening, always from
                                // surface[0]. The result joins the surfaces whose areas are
                                // deducted below.
                                var originJoindCurve = i.Context.GeoFactory.CreateSurface(surface[0].GetSurfaceCurve());
                                var targetJoindCurve =
                                    i.Context.GeoFactory.CreatePolygonalSurfaceByOriginHoleAndTargetHole(
                                        originJoindCurve, originDoorOpeningSurface, targetDoorOpeningSurface);
                                noSolidSurface.Add(i.Context.GeoFactory.CreateSurface(targetJoindCurve));
                            }
                        }
                    }
                }
            }
            // Order matters. Solid deductions fill o.ResCompoents, the next call then processes
            // that result, and surface areas are subtracted last.
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMKKJVN")]
    public class DiMianMmkkjvnCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMKDJV")]
    public class DiMianMmkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMAKJSI")]
    public class DiMianMmakjsiCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MMK, "MMBDJSu")]
    public class DiMianMmbdjsuCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            var coljs = i.BaseComponent.Joineds.Where(j => BaseZhuangShiDeductionCalculator.IsValideJoinedComponent(i.BaseComponent, j, ComponentType.MMK, "MMB-DSJ"))
                 .Select(k => i.Context.InsProvider.GetInsById(k.JoinedProduct)).ToList();
            var closedSolid = new List<Solid>();
            var noSolidSurface = new List<Surface>();
            // Requires a DM host and at least one accepted join, as in DiMianMmkbdvCalculator.
            if (i.ComProvider.GetHost(i.BaseComponent.ComponentId).Type == ComponentType.DM && coljs.Count > 0) {
                //是地面,是否有相关联的 墙
                string fname, bname, lname, rname;
                Wall wall = i.Context.RvtProvider.GetRevitWallBy6Dir(i.ComProvider.GetHost(i.BaseComponent.ComponentId).ProductId, out fname, out bname, out lname, out rname);
                if (wall != null) {
                    CompoundStructure cs = wall.GetCompoundStructure();
                    var widths = GetDirWidth(wall, fname, bname, lname, rname);
                    var host = i.Context.RvtProvider.GetRevitInstanceById(i.BaseComponent.ProductId);
                    // Like the class above, this expects the base component's instance to be a
                    // Floor.
                    CompoundStructure htcs = (host as Floor).GetCompoundStructure();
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
                        // A closed surface with a parent instance leads to no further work in this
                        // loop, so it adds no deduction.
                        var inst = i.Context.RvtProvider.ParentInstanceExtend(joind.ProductId);
                        if (inst == null) continue;
                    }
                    // Unlike DiMianMmkbdvCalculator, this adds the base component's first original
                    // solid after the joined solids, but only when a wall was found.
                    var solidss = i.Context.RvtProvider.GetSolidEx(i.BaseComponent.ProductId, GeometryType.Original);
                    if (solidss.Count > 0)
                        closedSolid.Add(solidss[0]);
                }
            }

            // Solids go first, then the components in o.ResCompoents, then the areas of the open
            // surfaces.
            PropertyCalUtil.DedcutCompoentAndPolysFromSolids(i, closedSolid, o);
            PropertyCalUtil.DedcutCompoentAndPolys(i, o.ResCompoents, new List<ComponentInstance>());
            PropertyCalUtil.DedcutAreaFromSurfaces(i, noSolidSurface, o, DeductionType.DeductionArea);
        }
    }
}
