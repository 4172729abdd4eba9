/*
 * Holds one entry of mapping data: a BIM value, the list of keys grouped under it, and a group
 * name.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.Singleton
{
    /// <summary>
    /// 映射视图的类别信息
    /// </summary>
    public class MatchData
    {
        public string BIM { get; set; }
        public List<string> Keys { get; set; }
        public string GroupName { get; set; }
    }
}
