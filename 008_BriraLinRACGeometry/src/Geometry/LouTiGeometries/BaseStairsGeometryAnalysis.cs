/*
 * Helpers for stair geometry analysis that match faces within a 0.1 tolerance and merge face lists
 * so that matched faces cancel out. They also pick stair slabs by volume and pick intersecting
 * beams by category, reading the component managers through StairsModel. DealOverlapBeams must
 * call RemoveDuplicateBeams before AnalysisOverlapBeamsSolid, because the duplicate faces the
 * first call finds are the input of the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsBeamGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    public partial class BaseStairsGeometryAnalysis : BaseGeometry
    {
        //The stairs wrapper.
        protected readonly IElement _stairs;

        //The base plane.
        protected IPlane _plane;
        /// <summary>
        /// Get the base plane.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return _plane;
            }
        }

        protected IPropertyManager PropertyManager
        {
            get
            {
                return StairsModel.ComponentPropertyMgr;
            }
        }

        protected IIntersectComponentManager IntersectComponentManager
        {
            get
            {
                return StairsModel.IntersectComponentManager;
            }
        }
        protected IModelComponentManager ModelComponentManager
        {
            get
            {
                return StairsModel.ModelComponentManager;
            }
        }

        /// <summary>
        /// Returns true at the first face in c that matches d by IsSameFace or, failing that, by
        /// IsSameNormal, and false for an empty c.
        /// </summary>
        public bool IsInTheList(IEnumerable<IFace> c, IFace d)
        {
            const double deviation = 0.1;
            IFace face = null;
            return c.Any(t =>
            {
                var found = t.IsSameFace(d, deviation);
                if (!found)
                {
                    found = t.IsSameNormal(d, ref face, deviation);
                }
                return found;
            });
        }

        public bool IsInTheList(IEnumerable<IFace> c, IFace d, out IFace e)
        {
            const double deviation = 0.1;
            IFace face = null;
            // Each candidate is tried by Equals, then IsSameFace, then IsSameNormal. A match by
            // either of the first two records the candidate itself, while the normal check may
            // write its own face through the ref argument. Any stops at the first match, so the
            // earliest match in c wins.
            var found = c.Any(t =>
            {
                //实际这个使用下面的判断应该是等效的，暂时实在没有办法说明这个问题，故添加了备用。
                var r = t.Equals(d);
                if (!r)
                {
                    r = t.IsSameFace(d, deviation);
                }
                if (r)
                {
                    face = t;
                }
                else
                {
                    r = t.IsSameNormal(d, ref face, deviation);
                }
                return r;
            });
            if (found)
            {
                e = face;
            }
            else
            {
                e = null;
            }
            return found;
        }

        /// <summary>
        /// Treats c as a set in which shared faces cancel. Because c changes inside the loop, for c
        /// = {A, B} and d = {B', C} with B' matching B, c ends as {A, C}.
        /// </summary>
        public void AddRange(IList<IFace> c, IList<IFace> d)
        {
            foreach (var newFace in d)
            {
                IFace face;
                var found = IsInTheList(c, newFace, out face);
                if (found)
                {
                    c.Remove(face);
                }
                else
                {
                    c.Add(newFace);
                }
            }
        }

        public double GetTheLongestEdgeFromFace(IFace c)
        {
            // Flattens every edge loop into one sequence of lengths, and Max throws
            // InvalidOperationException when the face has no edges.
            return c.EdgeLoops.SelectMany(ea => ea, (ea, e) => e.ApproximateLength).Max();
        }

        /// <summary>
        /// 楼梯是不是板
        /// </summary>
        protected bool IsStairComponent(ModelInstance c, IList<ModelInstance> d, double e)
        {
            // With c at 10.0, d at 4.0 and 5.95, and e = 0.1, the difference is 0.05, so the
            // result is true. An empty d sums to 0.
            var difference = Math.Abs(c.GetSolid().ComputeVolume() - d.Sum(instance => instance.GetSolid().ComputeVolume()));
            return difference <= e;
        }

        /// <summary>
        /// 获取楼梯相交梁
        /// </summary>
        protected IList<ModelInstance> GetStairIntersectBeams(ModelInstance c)
        {
            var intersectInstances = IntersectComponentManager.GetIntersectComponents(c);
            const BuiltInCategory bic = BuiltInCategory.OST_StructuralFraming;
            return intersectInstances.Where(instance => instance.Instance.Category.BuiltInCategory == bic).ToList();
        }

        /// <summary>
        /// 处理相交重复梁（楼梯梁图元之间存在重复的情形）。
        /// 获取实体体积最大的那个的实体。
        /// </summary>
        protected StairsBeamGeometry DealOverlapBeams(IList<ModelInstance> c, IList<ModelInstance> d, ModelInstance e)
        {
            List<IFace> duplicateFaces;
            RemoveDuplicateBeams(c, out duplicateFaces);
            var solid = AnalysisOverlapBeamsSolid(c, d, e, duplicateFaces);
            var geometry = new StairsBeamGeometry(e.Instance)
            {
                StairsBeamsVolumeSolid = solid
            };
            return geometry;
        }
    }
}
