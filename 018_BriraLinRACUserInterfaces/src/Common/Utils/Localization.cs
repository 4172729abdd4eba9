using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// The texts of the host's windows the add-in finds by their captions (a Chinese-language host),
    /// and the add-in's own captions; a key with no text is its own text.
    /// </summary>
    public static class Localization
    {
        private static readonly IDictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "ViewSetting", "视图设置" },
            { "VisibilityGraphicsOverrides", "可见性/图形替换" },
            { "Worksets", "工作集" },
            { "SketchingPlane", "工作平面" },
            { "CadModeling", "建模" },
            { "AnalyticalModeling", "分析模型" },
            { "Information", "提示" }
        };

        public static string LoadString(string key)
        {
            string text;
            return Texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
