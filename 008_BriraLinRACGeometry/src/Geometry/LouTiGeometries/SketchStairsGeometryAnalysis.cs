/*
 * Builds the geometry of a sketched stair from the steps in StairsAddInData.StepList.
 * AnalysisStair runs first: it sets IsMonolithic, then walks the single wall solid of each step in
 * pairs. For each pair it subtracts one solid from the next to get a run, and creates a run,
 * landing and support object in the private working lists. SetBasePlane must run afterwards,
 * because it reads those lists by index. It links runs, landings and supports to each other, sets
 * their base planes and copies the lists into the public collections. CalculateHeight separately
 * derives face-based ratios into private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Core.LouTiGeometries;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsSupportGeometies;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    ///     草图楼梯
    /// </summary>
    public class SketchStairsGeometryAnalysis : BaseStairsGeometryAnalysis, ILouTiGeometry
    {
        private ILouTiLiangGeometry _stairsBeamsGeometry;
        /// <summary>
        ///     楼梯梁
        /// </summary>
        public ILouTiLiangGeometry StairsBeamsGeometry
        {
            get { return _stairsBeamsGeometry; }
            private set { _stairsBeamsGeometry = value; }
        }

        /// <summary>
        ///     楼梯休息平台
        /// </summary>
        public ILouTiBanGeometry StairsLandingsGeometry
        {
            get { return _stairsLandingsGeometry; }
        }

        /// <summary>
        ///     楼梯跑
        /// </summary>
        public ILouTiRunGeometry StairsRunsGeometry
        {
            get { return _stairsRunsGeometry; }
        }

        /// <summary>
        ///     楼梯支撑
        /// </summary>
        public ILouTiZhiChengGeometry StairsSupportsGeometry
        {
            get { return _stairsSupportsGeometry; }
        }

        /// <summary>
        ///     "是否是整体楼梯"
        /// </summary>
        public bool IsMonolithic
        {
            get { return _isMonolithic; }
            set { _isMonolithic = value; }
        }

        /// <summary>
        ///     整体楼梯组件集合
        /// </summary>
        public IMonolithicLouTiGeometry MonolithicFaces
        {
            get { return _monolithicFaces; }
            private set { _monolithicFaces = value; }
        }

        private bool _isMonolithic;
        private IMonolithicLouTiGeometry _monolithicFaces;
        /// <summary>
        /// Set only by CalculateHeight, from face areas and distances of the first landing step and
        /// the second step.
        /// </summary>
        private double _leftSideSlabsL;
        private double _rightSideSlabsL;
        private double _middleSlabsL;
        private double _wallTiao;
        private double _middleSpacing;
        private readonly Dictionary<ITransform, IList<ISolid>> _runResult = new Dictionary<ITransform, IList<ISolid>>();
        /// <summary>
        /// Working lists that AnalysisStair fills in creation order. SetBasePlane links their
        /// entries by index, so their order matters.
        /// </summary>
        private readonly IList<StairsLandingGeometry> _allLanding = new List<StairsLandingGeometry>();
        private readonly IList<NormalSketchRunGeometry> _allNormalRunGeometries = new List<NormalSketchRunGeometry>();
        private readonly IList<StairsSupportGeometry> _allStairsSupports = new List<StairsSupportGeometry>();
        /// <summary>
        /// Collections exposed through the public properties. SetBasePlane clears them and refills
        /// them from the working lists.
        /// </summary>
        private readonly StairsRunGeometries _stairsRunsGeometry = new StairsRunGeometries();
        private readonly StairsLandingGeometries _stairsLandingsGeometry = new StairsLandingGeometries();
        private StairsSupportGeometries _stairsSupportsGeometry = new StairsSupportGeometries();

        private void CalculateHeight()
        {
            // First throws if no step is of type Landing; the first landing step found is used as
            // the final step.
            var stairsFinalLanding = StairsAddInData.StepList.First(it => it.StepType == EStepType.Landing);
            PlaneType planeArrivalType = UIConstants.GetDirection(StairsAddInData.StairsDirctionArrival);
            PlaneType planeDepartTure = UIConstants.GetDirection(StairsAddInData.StairsDirctionDeparture);

            var allLayer = stairsFinalLanding.SolidList.Select(it => it.GetSolid()).ToList();

            // Single requires exactly one wall solid among the landing's layers; zero or several
            // throw.
            ISolid finalStepSolid = allLayer.Single(WallUtils.IsWall);


            // Needs at least two steps, and the second step must also hold exactly one wall solid.
            var secondStepSolid = StairsAddInData.StepList[1].SolidList.Single(t => WallUtils.IsWall(t.GetSolid())).GetSolid();

            #region 最近面

            //第一个无步面(最前面)

          var computeArrivalSlabFace = WallUtils.GetTwoElevationSolidClosetSurface(true,
                                                                                      finalStepSolid,
                                                                                      secondStepSolid,
                                                                                      planeArrivalType);

            //第二步面
            var computeOutDirctionSlabFace = WallUtils.GetTwoElevationSolidClosetSurface(true,
                                                                                         finalStepSolid,
                                                                                         secondStepSolid,
                                                                                         planeArrivalType);

            //左右最边上的面

            var leftDirection = WallUtils.CalcOutsideOutSolidFace(allLayer ,
                                                                  new List<PlaneType> { planeArrivalType,planeDepartTure},
                                                                  true);
            // The left and right faces come from the same call over all layers, with the arrival
            // and departure planes passed in; only the boolean flag differs between the two calls.
            var rightDirection = WallUtils.CalcOutsideOutSolidFace(allLayer,
                                                                  new List<PlaneType> { planeArrivalType, planeDepartTure },
                                                                  false);

            #endregion

            var arrivalTransform = finalStepSolid.ComputeCentroid();
            var outDirectionTransform = secondStepSolid.ComputeCentroid();

            // Divides a side face's area by the distance-times-area value from GetArea, taken
            // against the final step's faces.
            _leftSideSlabsL = leftDirection.Area/
                              GetArea(finalStepSolid.Faces, leftDirection);

            _rightSideSlabsL = rightDirection.Area/
                               GetArea(finalStepSolid.Faces, rightDirection);

            // The middle ratio divides the GetArea value for the arrival face by the configured
            // middle slab beam width.
            _middleSlabsL = GetArea(finalStepSolid.Faces, computeArrivalSlabFace)/
                            ControlParameter.MiddleSlabBeamWidth;

            _wallTiao = computeOutDirctionSlabFace.Area/
                        computeOutDirctionSlabFace.Area;

            // Centroid distance scaled down by 1000, so centroids 3000 apart give 3.
            _middleSpacing = outDirectionTransform.DistanceTo(arrivalTransform)/1000;
        }

        private static double GetArea(IEnumerable<IFace> allFace, IFace  targetFace)
        {
            // Picks the face in allFace that is parallel to and closest to targetFace.
            var tempFace = GeometryHepler.GetClosetParallelFace(allFace, targetFace);
            // Returns distance times area, a volume-sized product. A face of area 0.5 lying 200
            // from the target gives 100.
            return WallUtils.GetDistance(tempFace, targetFace)*tempFace.Area;
        }

        #region Ctro

        private void DoIsMonolithic()
        {
            // Counts Landing steps whose tread and riser are both nonzero; a zero in either makes
            // the product zero and excludes the step.
            var nommalSteps = StairsAddInData.StepList.Where(it => it.StepType == EStepType.Landing && it.Tread * it.Riser != 0).ToList();
            //整体楼梯
            if (StairsAddInData.StairsType == StepsTypeEnum.ContinuousStarirs )
            {
                // Continuous stairs count as monolithic only with exactly one such landing,
                // double-cycle stairs only with exactly four. Any other stair type keeps the
                // current IsMonolithic value.
                IsMonolithic = nommalSteps.Count == 1;
            }
            else if (StairsAddInData.StairsType == StepsTypeEnum.DoubleCycleStarirs)
            {
                IsMonolithic = nommalSteps.Count == 4;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetBasePlane()
        {
            PlaneType planeDepartTure = UIConstants.GetDirection(BaseStairsAddInData.StairsDirctionDeparture);
            PlaneType planeArrivaldType = UIConstants.GetDirection(BaseStairsAddInData.StairsDirctionArrival);
            // The condition is the constant true, so outDirection is always Right.
            RelatedReferenceFaceEnum outDirection = true ? RelatedReferenceFaceEnum.Right : RelatedReferenceFaceEnum.Left;
            // The base plane setup runs before any linking, for both branches.
            base.SetBasePlane();


            if (IsMonolithic)
            {
                // In monolithic mode the last run takes the last landing as its departure landing
                // and the first run as its second run. The first landing then joins the first run
                // (arrival) to the last run (departure).
                var monomalySketchRunGeometry = _allNormalRunGeometries[_allNormalRunGeometries.Count - 1];
                monomalySketchRunGeometry.StairsDepartureLandingGeometry =
                    _stairsLandingsGeometry[_stairsLandingsGeometry.Count - 1];
                monomalySketchRunGeometry.SecondStairsRunGeometry = _allNormalRunGeometries[0];
                monomalySketchRunGeometry.SetBasePlane(false, planeDepartTure, outDirection, planeArrivaldType);

                var monomalyLanding = _stairsLandingsGeometry[0];
                monomalyLanding.StairsArrivalRunGeometry = _allNormalRunGeometries[0];
                monomalyLanding.StairsDepartureRunGeometry =
                    _allNormalRunGeometries[_allNormalRunGeometries.Count - 1];
                monomalyLanding.SetBasePlane(false, planeDepartTure, outDirection, planeArrivaldType);

                // Support 0 goes from the shared landing to the last run; every later support goes
                // from the first run to that landing.
                for (int i = 0; i < _allStairsSupports.Count; i++)
                {
                    var stairsSupporGeo = _allStairsSupports[i];
                    if (i == 0)
                    {
                        stairsSupporGeo.PreStairsLanding = monomalyLanding;
                        stairsSupporGeo.NextStairsRunGeometry =
                            _allNormalRunGeometries[_allNormalRunGeometries.Count - 1];
                    } else
                    {
                        stairsSupporGeo.PreStairsRunGeometry = _allNormalRunGeometries[0];
                        stairsSupporGeo.NextStairsLanding = monomalyLanding;
                    }
                    stairsSupporGeo.SetBasePlane(false, planeDepartTure, outDirection, planeArrivaldType);
                }
            } else
            {
                //支撑与梯面板交于同一坐标系：
                var firstStairsSupport = _allStairsSupports[0];
                // Needs at least two supports, two runs and one landing from AnalysisStair; fewer
                // throw an index error.
                var secondStairsSupport = _allStairsSupports[1];

                base.SetBasePlane(true, planeDepartTure, outDirection);
                firstStairsSupport.SetBasePlane(true, planeDepartTure, outDirection);
                secondStairsSupport.SetBasePlane(true, planeDepartTure, outDirection);

                #region MyRegion

                //BaseRun - BaseFace1
                _allStairsSupports[0].NextStairsRunGeometry = _allNormalRunGeometries[0];
                // Top faces of run 0 and landing 0 are the up- or down-facing faces of the first
                // support's floor solid.
                _allNormalRunGeometries[0].AllTopFaces =
                    firstStairsSupport.TopAndBottomSolid.Faces.Where(StairsUtils.FaceIsUpOrDown).ToList();

                _allStairsSupports[0].NextStairsLanding = _stairsLandingsGeometry[0];
                _stairsLandingsGeometry[0].AllTopFaces =
                    firstStairsSupport.TopAndBottomSolid.Faces.Where(StairsUtils.FaceIsUpOrDown).ToList();

                _allStairsSupports[1].PreStairsLanding = _stairsLandingsGeometry[0];
                StairsLandingGeometry baseLanding = _stairsLandingsGeometry[0];

                // This replaces the landing top faces taken from the first support a few lines
                // above, so landing 0 ends with the second support's faces.
                baseLanding.AllTopFaces =
                    secondStairsSupport.TopAndBottomSolid.Faces.Where(StairsUtils.FaceIsUpOrDown).ToList();

                _allStairsSupports[1].NextStairsRunGeometry = _allNormalRunGeometries[1];
                NormalSketchRunGeometry baseRunGeometry = _allNormalRunGeometries[1];
                baseRunGeometry.AllTopFaces =
                    secondStairsSupport.TopAndBottomSolid.Faces.Where(StairsUtils.FaceIsUpOrDown).ToList();

                // Both calls take their argument by ref and run only after the top faces are set,
                // so they may adjust or replace the run and landing objects.
                ControlSketchRunGeometry.ControlValue(BaseMortarThickness, ref baseRunGeometry);
                ControlStairsLandingGeometry.ControlValue(BaseMortarThickness, ref baseLanding);

                #endregion
            }


            // The public collections are refilled from the working lists, replacing whatever
            // SetBasePlane placed in them. The landing collection is rebuilt from _allLanding,
            // which starts with the opening landing when the landings are open.
            _stairsRunsGeometry.Clear();
            // ToList copies each working list before ForEach, so the loop works on a snapshot.
            _allNormalRunGeometries.ToList().ForEach(_stairsRunsGeometry.Add);

            _stairsLandingsGeometry.Clear();
            _allLanding.ToList().ForEach(_stairsLandingsGeometry.Add);

            _stairsSupportsGeometry.Clear();
            _allStairsSupports.ToList().ForEach(_stairsSupportsGeometry.Add);


            // The beam collection is only cleared when present; nothing here fills it.
            if (_stairsBeamsGeometry != null)
            {
                _stairsBeamsGeometry.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private StairsLandingGeometry CreateStairsLandingGeometry(ISolid preSolid, double arrivalBackOff)
        {
            // The solid is copied, so later changes to the landing do not affect the step solid
            // passed in. The end back-off always takes DepartureExtensionDistance, whatever the
            // arrival value.
            var item = new StairsLandingGeometry
            {
                AllRunSolid = new List<ISolid>(),
                StepSolid = preSolid.Copy(),
                StartBackOff = arrivalBackOff,
                EndBackOff = DepartureExtensionDistance,
                GeometryIsClose = IsCloseLanding,
                MortarThickness = BaseMortarThickness
            };
            // Applied after every property is set, and by ref, so the returned item may differ
            // from the one constructed.
            ControlStairsLandingGeometry.ControlValue(BaseMortarThickness, ref item);
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private NormalSketchRunGeometry CreateNormalRunGeometry(IList<ISolid> runResult,
                                                                IList<ISolid> preLandingSolid,
                                                                double arrivaBackOff,
                                                                double departureBackOff)
        {
            // Landing links start null and are filled later by SetBasePlane. The solid lists are
            // copied with ToList, so the caller's arrays are not shared.
            var ret = new NormalSketchRunGeometry
            {
                StairsArrivalLandingGeometry = null,
                StairsDepartureLandingGeometry = null,
                AllRunSolid = runResult.ToList(),
                AllTreadSolid = preLandingSolid.ToList(),
                ArrivalBackOff = arrivaBackOff,
                DepartureBackOff = departureBackOff,
                MortarThickness = UIConstants.MortarThickness
            };
            // Runs with UIConstants.MortarThickness; landings use BaseMortarThickness instead.
            ControlSketchRunGeometry.ControlValue(ret);
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private StairsSupportGeometry CreateStairsSupportGeometry(IList<ISolid> solids,
                                                                  NormalSketchRunGeometry departRunGeometry,
                                                                  StairsLandingGeometry preLanding,
                                                                  double stepWidth)
        {
            // The solids must contain exactly one floor solid and exactly one other solid, or
            // Single throws. The mortar is half of UIConstants.MortarThickness, so 20 gives 10.
            return new StairsSupportGeometry
            {
                StepWidth = stepWidth,
                TopAndBottomSolid = solids.Single(t => WallUtils.IsFloor(t)),
                Support = solids.Single(t => !WallUtils.IsFloor(t)),
                MortarThickness = UIConstants.MortarThickness/2,
                NextStairsLanding = preLanding,
                NextStairsRunGeometry = departRunGeometry,
                NextStairsRunEachFaceDistance = StairsSoftSetting.SupportNextRunEachFaceDistance,
                NextStairsLandingEachFaceDistance = StairsSoftSetting.SupportNextLandingEachFaceDistance
            };
        }

        #endregion

        #region 属性面修改

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnalysisStair()
        {
            // Must run before the step list is read, since IsMonolithic controls the list below
            // and the count in bb.
            DoIsMonolithic();


            // With IsMonolithic, the lambda passed appends the sequence to itself, so the steps
            // are walked twice. Each step must hold exactly one wall solid.
            var allStairs = StairsAddInData.StepList.OpenWhen(IsMonolithic, s => s.AddRange(s)).Select(it => it.SolidList.Single(p => WallUtils.IsWall(p.GetSolid()))).ToList();
          
            ISolid preStepSolid = null;
            int aa = 0;
            // bb is fixed for the whole loop. Monolithic with 6 entries gives 6/2+1 = 4;
            // non-monolithic with 3 gives 2.
            int bb = (IsMonolithic ? allStairs.Count/2 + 1 : allStairs.Count -1);
            // Every run and landing in the loop uses this same arrival back-off.
            double arrivalBackOff = ArrivalBackOff;
            for (int i = 0; i < allStairs.Count; i++)
            {
                var ele = allStairs[i].GetSolid();
                // The first entry only seeds preStepSolid; runs come from consecutive pairs, so n
                // entries give n-1 runs.
                if (preStepSolid == null)
                {
                    preStepSolid = ele;
                    continue;
                }

                #region
                // With open landings, one extra opening landing is made once, from the first
                // solid, before the first run. It goes into both the public and working lists.
                if (aa == 0 && (!IsCloseLanding))
                {
                    var landing = CreateStairsLandingGeometry(preStepSolid.Copy(), arrivalBackOff);
                    _stairsLandingsGeometry.Add(landing);
                    _allLanding.Add(landing);
                    landing.GeometryIsClose = false;
                    aa = 1;
                }

                // The run solid is the previous step minus the current one, then extended where
                // the two intersect.
                var solid = BooleanOperationsUtils.ExecuteBooleanOperation(preStepSolid, ele,
                                                                           BooleanOperationsType.Difference);
                IList<ISolid> runResult = WallUtils.ExtendIntersected(solid, preStepSolid, ele);

                double departureBackOff = 0;
                // Example with DepartureExtensionDistance 200 and three non-monolithic steps (bb =
                // 2): open landings end at -100, closed landings at 0. With two steps (bb = 1) and
                // open landings: 200 - 100 = 100.
                if (((bb == 1) && (!IsCloseLanding)) ||
                    (((bb == 0) && (!IsCloseLanding)) && (allStairs.Count % 2 == 0)))
                {
                    departureBackOff += DepartureExtensionDistance;
                }
                if (((bb == 0) && (IsCloseLanding)) && (allStairs.Count % 2 == 0))
                {
                    departureBackOff += DepartureExtensionDistance;
                }

                if (!IsCloseLanding)
                {
                    departureBackOff -= DepartureExtensionDistance/2;
                }

                // Monolithic, closed-run stairs with open landings take a further full extension
                // off.
                if (IsMonolithic && IsCloseRun && !IsCloseLanding)
                {
                    departureBackOff -= DepartureExtensionDistance;
                }

                var runGeometry = CreateNormalRunGeometry(runResult, new[] { preStepSolid }, arrivalBackOff,
                                                   departureBackOff);
                _allNormalRunGeometries.Add(runGeometry);
                preStepSolid = ele;

                // The landing is built on the current step solid. Its arrival back-off is negated
                // when landings are closed.
                var landingGeometry = CreateStairsLandingGeometry(preStepSolid.Copy(),
                                                        IsCloseLanding ? -arrivalBackOff : arrivalBackOff);
                _allLanding.Add(landingGeometry);
                // Open landings reach the public collection only through SetBasePlane's refill
                // from _allLanding.
                if (IsCloseLanding)
                {
                    _stairsLandingsGeometry.Add(landingGeometry);
                }
                #endregion

                //判断可删
                if (IsMonolithic)
                {
                    // Only supports are skipped here; runs and landings are still created past the
                    // midpoint. With 6 entries, supports are made for i = 1 to 3.
                    if (i > (IsMonolithic ? allStairs.Count/2 : allStairs.Count))
                    {
                        continue;
                    }
                }

                // Uses the run's own solids, so runResult must contain exactly one floor solid and
                // one other solid.
                var newStringer = CreateStairsSupportGeometry(runResult, runGeometry, landingGeometry, StairsAddInData.Width);
                _allStairsSupports.Add(newStringer);
            }
        }

        #endregion

    }
}
