/*
 * Sets JMXZ for an isolated footing or pile cap element. The value starts at 0.0 and becomes 0.5
 * when the element's slope flag, or its intersect flag, parses as true. ExportParams supplies the
 * layer name and the DB name. The DB name picks elements from Context.Doc, and those elements only
 * decide whether the intersect flag is consulted.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using BuiltInCategory = BriraLin.RvtWrapper.Core.DB.BuiltInCategory;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// 独基承台-砼后浇带-后浇带净距
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.KengJiDuJiChengTai, "JMXZ")]
    public class DuJiChengTaiJmxzAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        #region 属性获取
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns>返回属性列表</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            TranslateProperty prop = new TranslateProperty();

            // Writing 0.0 first means a JMXZ entry is present even when no flag is found.
            Set(prop, ParamGroup.BaseProps, PName.JMXZ, 0.0d);
            
            // 坑基 坡度
            string layer = ExportParams["layer"].ToString();
            object PlopePocket = GetParameterValueByCategory(f, layer, "PlopePocket", "JMXZ");

            // 承台有垫层且 构件与垫层相交 处理
            string diancengDB = ExportParams["DB"] as String;
            object curIntersect = null;

            if (!string.IsNullOrEmpty(diancengDB))
            {
                bool bIntersect = false;
                var lstElement = Context.Doc.GetElements(diancengDB).ToList();

                foreach (var elem in lstElement)
                {
                    var valuename = GetParameterValueByCategory(elem, layer, "名称", "参数类型", "文字");
                    if (valuename != null)
                    {
                        string valuenames = valuename.ToString();
                        if (valuenames.Contains("垫层"))
                        {
                            // This reads f, not elem, so every matching element gives the same
                            // lookup. A true result replaces the slope value.
                            var valueIntersect = GetParameterValueByCategory(f, layer, "垫层相交", "参数类型", "是否");
                            if (valueIntersect != null)
                            {
                                // TryParse leaves bIntersect false for any text other than
                                // true/false.
                                bool.TryParse(valueIntersect.ToString(), out bIntersect);
                                curIntersect = valueIntersect;
                                if (bIntersect)
                                    break;
                            }
                        }
                    }
                }

                if (bIntersect)
                    PlopePocket = curIntersect;
            }

            if (PlopePocket != null)
            {
                // bool.Parse throws FormatException on non-boolean text. For example, slope
                // "False" with intersect "True" yields 0.5.
                if (bool.Parse(PlopePocket.ToString()))// 有坡度
                {
                    Set(prop, ParamGroup.BaseProps, PName.JMXZ, 0.5d);
                }
            }

            return prop;
        }
        #endregion
    }
}
