using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// Takes the methods and params listed into the setting, keeping the templates it has already.
        /// </summary>
        public void MergeAddFrom(TemplateMethodsViewModel methods, TemplateParamsViewModel parameters)
        {
            foreach (var template in methods.AllMethods.Concat(parameters.AllMethods))
            {
                var code = template.Code.Split('_')[1];
                if (!enableConfigs.ContainsKey(code))
                    SetMethodEnableConfig(code, template.IsEnable);
            }
        }

        /// <summary>
        /// Replaces the setting with the methods and params listed (their enabled states and default).
        /// </summary>
        public void MergeRemoveFrom(TemplateMethodsViewModel methods, TemplateParamsViewModel parameters)
        {
            enableConfigs.Clear();
            AllConstructMethods = null;
            DefaultConstructMethod = null;
            methods.Save(this);
            parameters.Save(this);
        }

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
