/*
 * Maps the display text of an installation type to its ZhuangJiType value.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.DataService
{
    /// <summary>
    /// 对装机类型的转换和匹配
    /// </summary>
    public static class ZhuangJiMatch
    {

        public static ZhuangJiType StrToZhuangJiType(string strZhuangJi)
        {
            switch (strZhuangJi)
            {
                case "本体安装":
                    return ZhuangJiType.Ben;
                
                case "三材含量":
                    return ZhuangJiType.Hl;
                
                // Any other text, null included, falls back to ZhuangJiType.None rather than
                // throwing.
                default:
                    return ZhuangJiType.None;
            }
        }
    }
}
