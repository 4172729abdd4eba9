namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// An entry of an exported method setting (.qdpz): a template code and what the entry says of it.
    /// </summary>
    public class MethodParamModel
    {
        /// <summary>A method the component lists.</summary>
        public const string Method = "Method";

        /// <summary>A method enabled for the component.</summary>
        public const string Enabled = "Enabled";

        /// <summary>The component's default method.</summary>
        public const string Default = "Default";

        public string Name { get; set; }

        public string Type { get; set; }
    }
}
