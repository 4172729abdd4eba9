/*
 * Treats a set of stair supports as one object. Face properties flatten each support's faces in
 * list order. Each solid property takes one solid per support, drops the nulls and unions the rest
 * through the boolean-operations utility. Nothing is cached, so every read recomputes the result
 * from the current list. The list is either handed in or created empty and filled with Add.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsSupportGeometies
{
    public class StairsSupportGeometries : ILouTiZhiChengGeometry
    {
        private readonly IList<StairsSupportGeometry> _stairsSupportGeometryList;

        /// <summary>
        /// Builds a new list on each read. Each support must already have had its faces read; until
        /// then its face lists are null and SelectMany cannot flatten them.
        /// </summary>
        public IList<IFace> StairsSupportsSideFaces { get { return _stairsSupportGeometryList.SelectMany(m => m.SideFaces).ToList(); } }

        public IList<IFace> StairsSupportsBottomFaces { get { return _stairsSupportGeometryList.SelectMany(m => m.BottomFaces).ToList(); } }


        public ISolid StairsSupportsFootprintSolid
        {
            get
            {
                // Supports without a footprint are dropped before the union. For example, with
                // three supports where one footprint is null, the result is the union of the other
                // two.
                var _vsolids = _stairsSupportGeometryList.Select(m => m.StairsSupportsFootprintSolid).Where(solid => solid != null).ToList();
                return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_vsolids, BooleanOperationsType.Union);
            }
        }

        public ISolid StairsSupportsVolumeSolid
        {
            get
            {
                var _vsolids = _stairsSupportGeometryList.Select(m => m.VolumeSolid).Where(solid => solid != null).ToList();
                return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_vsolids, BooleanOperationsType.Union);
            }
        }

        public ISolid StairsSupportsSideFaceSolid
        {
            get
            {
                var _vsolids = _stairsSupportGeometryList.Select(m => m.StairsSupportsSideFaceSolid).Where(solid => solid != null).ToList();
                return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_vsolids, BooleanOperationsType.Union);
            }
        }

        public ISolid StairsSupportsBottomFaceSolid
        {
            get
            {
                var _vsolids = _stairsSupportGeometryList.Select(m => m.StairsSupportsBottomFaceSolid).Where(solid => solid != null).ToList();
                return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_vsolids, BooleanOperationsType.Union);
            }
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so Add and Clear act on the caller's
        /// list and later outside changes show up in every property.
        /// </summary>
        public StairsSupportGeometries(IList<StairsSupportGeometry> stairsSupportGeometryList)
        {
            this._stairsSupportGeometryList = stairsSupportGeometryList;
        }

        /// <summary>
        /// Supports added one by one.
        /// </summary>
        public StairsSupportGeometries()
            : this(new List<StairsSupportGeometry>())
        {
        }

        /// <summary>
        /// Appends without checking for duplicates; a support added twice has its faces listed
        /// twice and its solids unioned twice.
        /// </summary>
        public void Add(StairsSupportGeometry support)
        {
            _stairsSupportGeometryList.Add(support);
        }

        public void Clear()
        {
            _stairsSupportGeometryList.Clear();
        }
    }
}
