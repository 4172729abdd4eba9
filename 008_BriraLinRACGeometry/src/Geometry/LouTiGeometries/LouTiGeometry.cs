/*
 * Builds the geometry of a stair element, whose original solid is the union of the element's own
 * solids and those of its child component instances. When the element is a stair, each run and
 * each landing becomes one unioned solid and is analysed on its own. All runs are then merged into
 * one stair-wide run geometry, and all landings into one landing geometry. Beam, support and
 * monolithic geometry are exposed through properties with private setters.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Geometry.Core.LouTiGeometries;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{

    /// <summary>
    /// 此类的当前功能极为强大，所以一定得要初始化这个楼梯的构件完成之后才能使用。
    /// 不然直接获得该类里面的构件信息肯定是不正确的。
    /// 任何的关与楼梯的逻辑不一定都放在这个楼梯构件里面。主构件决定了子构件。
    /// </summary>
    public class LouTiGeometry : BaseGeometry,ILouTiGeometry
    {
        private ILouTiLiangGeometry _stairsBeamsGeometry;
        /// <summary>
        /// Get the Stairs beam geometry.
        /// </summary>
        public ILouTiLiangGeometry StairsBeamsGeometry
        {
            get { return _stairsBeamsGeometry; }
            private set { _stairsBeamsGeometry = value; }
        }

        private ILouTiBanGeometry _stairsLandingsGeometry;
        public ILouTiBanGeometry StairsLandingsGeometry
        {
            get { return _stairsLandingsGeometry; }
            private set
            {
                _stairsLandingsGeometry = value;
            }
        }

        private ILouTiRunGeometry _stairRunsGeometry;
        public ILouTiRunGeometry StairsRunsGeometry
        {
            get { return _stairRunsGeometry; }
            private set { _stairRunsGeometry = value; }
        }

        private ILouTiZhiChengGeometry _stairsSupportsGeometry;
        public ILouTiZhiChengGeometry StairsSupportsGeometry
        {
            get { return _stairsSupportsGeometry; }
            private set { _stairsSupportsGeometry = value; }
        }
        private bool isMonolithic;

        public bool IsMonolithic
        {
            get { return isMonolithic; }
            set { isMonolithic = value; }
        }
       /// <summary>
        /// 如果这个坡道是根据平台生成的面来生成的，那么该属性将不为null
        /// </summary>
        private IMonolithicLouTiGeometry _monolithicFace;

        /// <summary>
        /// If the stairs is generated with the face of the STEP, then this node will not be null.
        /// </summary>
        public IMonolithicLouTiGeometry MonolithicFaces
        {
            get { return _monolithicFace; }
            private set { _monolithicFace = value; }
        }


        /// <summary>
        /// 分析楼梯：原始实体，及楼梯图元的梯段和休息平台（各自分析其面，再合并为楼梯的梯段、平台几何）。
        /// 不是楼梯图元时只有原始实体。
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            // The base analysis always runs first. A non-stair instance stops right after it,
            // leaving the run and landing properties unchanged.
            base.AnalysisGeometryItself();
            var stairs = Instance as IStairs;
            if (stairs == null)
            {
                return;
            }
            var runs = new List<NormalRunGeometry>();
            // Run ids are resolved in this document, and anything that does not resolve to an
            // IStairsRun is dropped by OfType.
            foreach (var run in stairs.GetStairsRuns().Select(id => Document.GetElement(id)).OfType<IStairsRun>())
            {
                var path = run.GetStairsPath().FirstOrDefault();
                var solids = GeometryUtils.GetSolids(run);
                // A run with no stairs path or no solid is skipped, since its direction comes from
                // the path and its body from the solids.
                if (path == null || solids.Count == 0)
                {
                    continue;
                }
                // The path's start-to-end vector is flattened onto the XY plane to give the run's
                // horizontal direction, so a path from (0,0,0) to (3,4,2) gives (3,4,0).
                var climb = path.GetEndPoint(1) - path.GetEndPoint(0);
                var geometry = new NormalRunGeometry(solids.UnionSolids(), new XYZ(climb.X, climb.Y, 0.0));
                // The run is analysed before it is added, so the face lists read below come from
                // analysed runs only.
                geometry.AnalysisStairsRun();
                runs.Add(geometry);
            }
            // The faces of all runs are concatenated as they are, and MergeStairsRunGeometries
            // then combines the runs using the Boolean operation utilities.
            var runsGeometry = new StairsRunGeometries
            {
                StairsRunsBottomFaces = runs.SelectMany(r => r.RunBottomFaces).ToList(),
                StairsRunsSideFaces = runs.SelectMany(r => r.RunSideFaces).ToList(),
                StairsRunsRiserFaces = runs.SelectMany(r => r.RunRiserFaces).ToList()
            };
            runsGeometry.MergeStairsRunGeometries(runs, GeometryServices.BooleanOperationsUtils);
            StairsRunsGeometry = runsGeometry;

            var landings = new List<StairsLandingGeometry>();
            foreach (var landing in stairs.GetStairsLandings().Select(id => Document.GetElement(id)).OfType<IStairsLanding>())
            {
                var solids = GeometryUtils.GetSolids(landing);
                if (solids.Count == 0)
                {
                    continue;
                }
                // A landing's body is the union of its solids, together with its thickness, while
                // its analysis also receives each solid separately, wrapped in StairsMemberInfo.
                var geometry = new StairsLandingGeometry(solids.UnionSolids(), landing.Thickness);
                geometry.AnalysisStairsLanding(solids.Select(solid => new StairsMemberInfo(solid)).ToList());
                landings.Add(geometry);
            }
            var landingsGeometry = new StairsLandingGeometries();
            // Landings without a solid never reach the merge, and an empty list still yields a new
            // StairsLandingGeometries object.
            landingsGeometry.MergeStairsLandingGeometries(landings);
            StairsLandingsGeometry = landingsGeometry;
        }

        /// <summary>
        /// 合并楼梯所有子构件的实体，得到楼梯的原始实体。
        /// </summary>
        protected override ISolid AnalysisOriginalSolid()
        {
            // The stair's own element and its members (the instances whose parent it is, e.g. its runs);
            // null when none of them has a solid.
            var solids = new List<ISolid>(GeometryUtils.GetSolids(Instance));
            var manager = ModelComponentManager;
            // Children are the component instances whose ParentId equals this model instance's Id.
            // Without a component manager, only the element's own solids are used.
            foreach (var instance in manager == null ? new List<ModelInstance>() : manager.GetAllComponentInstances().Where(i => i.ParentId == CurrentModelInstance.Id))
            {
                solids.AddRange(GeometryUtils.GetSolids(instance.Instance));
            }
            return solids.Count == 0 ? null : solids.UnionSolids();
        }
    }
}
