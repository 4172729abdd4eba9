namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>Another product's selected big and small class of the rule screens.</summary>
    public class SelectedClassInfo
    {
        public string BCName { get; set; }

        public string SCName { get; set; }
    }
}
