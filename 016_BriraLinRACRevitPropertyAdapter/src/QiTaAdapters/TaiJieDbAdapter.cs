/*
 * Maps an element exported under the "DB" key onto TranslateProperty by combining top-face
 * geometry with a few named parameters. Area and perimeter come from the first face returned by
 * GetUpFaces, in the same way as the BK adapter. The method keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "DB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieDbAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// The area is 0 when GetUpFaces returns no face, and the perimeter covers only the first
        /// edge loop. As an example of the area scaling, a top area of 2 square feet becomes 2 ×
        /// 304.8 × 304.8 = 185806.08 square millimetres. Height and width go through the
        /// foot-to-millimetre helper, DbPqx is upper-cased, and DbMisc and DbPqd are passed through
        /// as read.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            //BgArea 上表面面积	F_MIAN=面积
            double uparea = (from face in ((f as RvtDB.Wall).GetUpFaces() as List<RvtDB.Face>).Cast<IFace>()
                             select face.Area).FirstOrDefault();

            //BgLen 上表面周长 (实际上算的是最边上一圈的边线)
            double upperim = (from curve in
                                  (from edge in (((f as RvtDB.Wall).GetUpFaces() as List<RvtDB.Face>).FirstOrDefault() as IFace).EdgeLoops.ToEnumerable<RvtDB.EdgeArray>().FirstOrDefault().ToEnumerable<RvtDB.Edge>().Cast<IEdge>()
                                   select edge.AsCurve())
                              select curve.Length).Sum();

            // Unlike BK, the area here is converted from square feet to square millimetres.
            return new TranslateProperty
            {
                DbBgarea = uparea * 304.8 * 304.8,
                DbBglen = Toolkit.ConvertFootToMillimeter(upperim),
                DbHeight = f.GetParameters("SD 构件高度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                DbPqx = f.GetParameters("SD 小盖板前侧处理选项", p => p.ToString().ToUpper()),
                DbWidth = f.GetParameters("SD 构件宽度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                DbMisc = f.GetParameters("SD 侧小盖板路径"),
                DbPqd = f.GetParameters("SD 防溅宽度")
            };
        }

        public TaiJieDbAdapter() { }

    }
}
