namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    public partial class ProjectParameterRuleItem
    {
        /// <summary>
        /// The formula the rule computes its value with, over the result's named values (none by
        /// default: the rules of this product carry a classification, a threshold and a value).
        /// </summary>
        public string Formula { get; set; }
    }
}
