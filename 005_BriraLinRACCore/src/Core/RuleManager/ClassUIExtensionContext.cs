namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// The rule screens' selection when it is a class (IRuleManager.ContextUIExtension).
    /// </summary>
    public class ClassUIExtensionContext
    {
        public object CurrentSelectedClassInfo { get; set; }
    }
}
