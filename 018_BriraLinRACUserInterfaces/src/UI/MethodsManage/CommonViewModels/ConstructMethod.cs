using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A component's method setting: the default method template and which templates are enabled, by template name.
    /// </summary>
    public class ConstructMethod
    {
        private readonly Dictionary<string, bool> enableConfigs = new Dictionary<string, bool>();

        public ConstructMethod AllConstructMethods { get; set; }

        public string DefaultConstructMethod { get; set; }

        public void SetMethodEnableConfig(string code, bool isEnable)
        {
            enableConfigs[code] = isEnable;
        }

        /// <summary>
        /// Whether the template is enabled (one never set is).
        /// </summary>
        public bool IsMethodEnabled(string code)
        {
            bool isEnable;
            return !enableConfigs.TryGetValue(code, out isEnable) || isEnable;
        }

        /// <summary>
        /// The default template's name, set through AllConstructMethods or on the setting itself.
        /// </summary>
        public string GetDefaultMethod()
        {
            return AllConstructMethods != null && AllConstructMethods.DefaultConstructMethod != null
                ? AllConstructMethods.DefaultConstructMethod : DefaultConstructMethod;
        }
    }
}
