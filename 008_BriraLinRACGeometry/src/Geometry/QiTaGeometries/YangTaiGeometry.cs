/*
 * Collects the balcony's slab and beam instances. It queries slabs whose model name does not
 * contain 栏板, then beams, and skips any under 150 mm high. It keeps slabs for which FM returns
 * true and beams for which FL returns true, each checked against the first edge line transformed
 * into the Y/Z frame. Members reruns this on every read, and each run replaces the members field
 * with a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>
    /// 阳台几何类
    /// </summary>
    public partial class YangTaiGeometry : BaseGeometry, IYangTaiGeometry
    {
        private IList<ModelInstance> members;

        /// <summary>
        /// 获取阳台梁、板模型
        /// </summary>
        public IList<ModelInstance> Members
        {
            get
            {
                //极限算法
                return AnalysisMembers();
            }
        }

        /// <summary>
        /// 极限算法
        /// </summary>
        /// <returns></returns>
        protected virtual IList<ModelInstance> AnalysisMembers()
        {
            members = new List<ModelInstance>();
            //板模型集合
            var bans = this.Model.Query("板", 1).Cast<ModelInstance>().Where(t => !t.Model.Name.Contains("栏板"));
            //梁模型集合
            var lianges = this.Model.Query("梁", 1).Cast<ModelInstance>();

            //将阳台边线投影到YZ平面上
            var projectCurve = Shape.EdgeLines.First().CreateTransformed(Transform.GetIdentityTransform().Create(XYZ.Zero, XYZ.BasisY, XYZ.BasisZ));

            foreach (ModelInstance i in bans)
            {
                // Height is converted from feet to millimetres and rounded: 0.5 ft gives 152.4 and
                // is kept, while 0.4 ft gives 121.92 and is skipped.
                if (Math.Round(i.Element.GetHeight() / 3.28084 * 1000.0, 2) < 150) continue;

                if (FM(i, projectCurve))
                    members.Add(i);
            }
            foreach (ModelInstance i in lianges)
            {
                if (Math.Round(i.Element.GetHeight() / 3.28084 * 1000.0, 2) < 150) continue;
                // Slabs are added before beams, so the returned list keeps that order.
                if (FL(i, projectCurve))
                    members.Add(i);
            }

            return members;
        }
    }
}
