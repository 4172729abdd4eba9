/*
 * Maps a Revit element exported under the "BK" key onto a TranslateProperty record.
 * GetComponentProp first measures the top face of the element viewed as a wall. It then reads a
 * type code from the inherited GetCtmd and branches on the code's seventh character. A non-L code
 * gets the full set of named parameters. An L code also measures a length from the point lists
 * returned by GetBodyPointAndMinZFacePoints and reads one more model parameter. Each branch builds
 * a new object, and nothing is kept between calls.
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
    /// <summary>
    /// ComponentExport ties this adapter to IRevitPropertyAdapter, the 部件 component type and the
    /// key "BK". With CreationPolicy.NonShared, MEF creates a new instance for each import rather
    /// than sharing one.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "BK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieBkAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// The top area is the Area of the first face from GetUpFaces, or 0 when that list is
        /// empty. The perimeter sums the curve lengths of only the first edge loop of that same
        /// face. The perimeter is later converted to millimetres, while the area is passed on in
        /// its raw units.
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


            // The code must be at least seven characters long, because Substring(6, 1) throws
            // ArgumentOutOfRangeException otherwise.
            string type = GetCtmd(f);
            string lType = type.Substring(6, 1);
            // This is an ordinal test of the single character at index 6. For a code such as
            // "XXXXXXL1" the character is "L" and the L branches run; any other character takes
            // the first branch.
            if (string.Compare(lType, "L", StringComparison.Ordinal) != 0)
            {

                // Only this branch fills BkCefwz, BkWflj and BkXcl. It also reads BkNfblj from a
                // different path parameter than the one the L branches use.
                return new TranslateProperty
                {
                    BkBxdbthg = f.GetParameters("SD旁板（办公方向）底部退回长度"),
                    BkCefwz = f.GetParameters("SD侧边位置"),
                    BkNfblj = f.GetParameters("SD旁板（内侧）曲线路径"),
                    BkWflj = f.GetParameters("SD旁板（外侧）曲线路径"),
                    BkHeight = f.GetParameters("SD旁板（内侧）曲线高度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                    BkThickness = f.GetParameters("SD旁板（内、外侧）厚度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                    BkXcl = f.GetParameters("投料斜切"),
                    BkBbss = f.GetParameters("投料手持机"),
                    BkGdjf = f.GetParameters("固定件幅"),
                    BkGdjfw = f.GetParameters("固定件幅位"),
                    BkGdjs = f.GetParameters("固定件数", p => Toolkit.TryConvertValueToInt(p)),
                    BkGdjx = f.GetParameters("固定件型", p => p.ToString().ToUpper()),
                    BkBgarea = uparea,
                    BkBglen = Toolkit.ConvertFootToMillimeter(upperim)
                };
            }
            else
            {
                // This call runs only for L codes, so non-L elements never need the point data.
                var results = f.GetBodyPointAndMinZFacePoints();
                // Element 1 of the result must be a list of XYZ lists for the loop below to run.
                var minfaceps = results[1] as List<List<RvtDef.XYZ>>;
                var dic = new List<double>();
                foreach (var item in minfaceps)
                {
                    // Only lists of exactly four points count, and each contributes the distance
                    // between its first two points. If two such lists have first edges 600 and 450
                    // long, length becomes 600.
                    if(item.Count==4)
                    dic.Add(XYZHelper.GetXYZLength(item[0], item[1]));
                }
                // At least one four-point list is needed, because Max throws
                // InvalidOperationException on an empty list.
                var length = dic.Max();
                var bbxh = f.GetParameters("编辑自定义部件的型号");

                // Contains matches "L1" anywhere in the code, not only at index 6. This is the
                // only L variant that also fills BkBbss.
                if (type.Contains("L1"))
                {
                    return new TranslateProperty
                    {
                        BkBxdbthg = f.GetParameters("SD旁板（办公方向）底部退回长度"),
                        BkNfblj = f.GetParameters("SD旁板（内、外侧）曲线路径"),
                        BkHeight = f.GetParameters("SD旁板（内侧）曲线高度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                        BkThickness = f.GetParameters("SD旁板（内、外侧）厚度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                        BkBbss = f.GetParameters("投料手持机"),
                        BkGdjf = f.GetParameters("固定件幅"),
                        BkGdjfw = f.GetParameters("固定件幅位"),
                        BkGdjs = f.GetParameters("固定件数", p => Toolkit.TryConvertValueToInt(p)),
                        BkGdjx = f.GetParameters("固定件型", p => p.ToString().ToUpper()),
                        BkBgarea = uparea,
                        BkBglen = Toolkit.ConvertFootToMillimeter(upperim),
                        BkLen = length,
                        BkBxdfxsxjcl = bbxh

                    };
                }
                // Any other L code returns the same fields as the L1 variant, except BkBbss.
                return new TranslateProperty
                {
                    BkBxdbthg = f.GetParameters("SD旁板（办公方向）底部退回长度"),
                    BkNfblj = f.GetParameters("SD旁板（内、外侧）曲线路径"),
                    BkHeight = f.GetParameters("SD旁板（内侧）曲线高度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                    BkThickness = f.GetParameters("SD旁板（内、外侧）厚度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                    BkGdjf = f.GetParameters("固定件幅"),
                    BkGdjfw = f.GetParameters("固定件幅位"),
                    BkGdjs = f.GetParameters("固定件数", p => Toolkit.TryConvertValueToInt(p)),
                    BkGdjx = f.GetParameters("固定件型", p => p.ToString().ToUpper()),
                    BkBgarea = uparea,
                    BkBglen = Toolkit.ConvertFootToMillimeter(upperim),
                    BkLen = length,
                    BkBxdfxsxjcl = bbxh
                };
            }
        }

        /// <summary>
        /// This parameterless constructor lets MEF create each NonShared instance.
        /// </summary>
        public TaiJieBkAdapter() { }

    }
}
