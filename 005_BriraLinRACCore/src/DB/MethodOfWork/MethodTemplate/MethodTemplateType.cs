namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate
{
    /// <summary>
    /// What a saved method's template is made from.
    /// </summary>
    public sealed class MethodTemplateType
    {
        public static readonly MethodTemplateType Undefine = new MethodTemplateType(0);

        /// <summary>
        /// Made from a template of the model's rule database.
        /// </summary>
        public static readonly MethodTemplateType RevitModelTemplate = new MethodTemplateType(1);

        /// <summary>
        /// Made from the component's own properties, with no rule template.
        /// </summary>
        public static readonly MethodTemplateType CustomPropertyTemplate = new MethodTemplateType(2);

        /// <summary>
        /// Uses no template.
        /// </summary>
        public static readonly MethodTemplateType NotUsedTemplate = new MethodTemplateType(3);

        private MethodTemplateType(int code)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }
}
