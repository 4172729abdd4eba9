namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// A rule class chosen on the rule screens; Id is its key in IRuleManager.DtlRule.
    /// </summary>
    public class ClassInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
