using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// 梁类构件几何：线形构件，另有依附构件和与梁相交的板在梁上的部分（板头实体）。
    /// </summary>
    public abstract class BaseLiangGeometry : LineComponentGeometry, IBaseLiangGeometry
    {
        private readonly IDictionary<bool, LiangBanHdSolidAnalyzer> m_banHdSolidAnalyzers = new Dictionary<bool, LiangBanHdSolidAnalyzer>();
        private readonly IDictionary<bool, IDictionary<System.Guid, ISolid>> m_banHdSolids = new Dictionary<bool, IDictionary<System.Guid, ISolid>>();

        /// <summary>
        /// 梁依附的构件（父构件），没有时为null。
        /// </summary>
        public ModelInstance YiFuComponent
        {
            get { return GetParent(); }
        }

        /// <summary>
        /// 板在梁上的部分；板与梁不相交时为null。isYiFu 为真时悬挑板也参与分析。
        /// </summary>
        public ISolid GetBanHdSolid(ModelInstance ban, bool isYiFu)
        {
            ISolid solid;
            return ban != null && GetBanHdSolids(isYiFu).TryGetValue(ban.Id, out solid) ? solid : null;
        }

        /// <summary>
        /// 与梁相交的全部板在梁上的部分。
        /// </summary>
        public IList<ISolid> GetAllBanHdSolid(bool isYiFu)
        {
            return new List<ISolid>(GetBanHdSolids(isYiFu).Values);
        }

        public override void Clear()
        {
            base.Clear();
            m_banHdSolidAnalyzers.Clear();
            m_banHdSolids.Clear();
        }

        private IDictionary<System.Guid, ISolid> GetBanHdSolids(bool isYiFu)
        {
            IDictionary<System.Guid, ISolid> solids;
            if (!m_banHdSolids.TryGetValue(isYiFu, out solids))
            {
                var analyzer = new LiangBanHdSolidAnalyzer(CurrentModelInstance, isYiFu);
                m_banHdSolidAnalyzers[isYiFu] = analyzer;
                solids = analyzer.GetBanHdSolidDictionary();
                m_banHdSolids[isYiFu] = solids;
            }
            return solids;
        }
    }
}
