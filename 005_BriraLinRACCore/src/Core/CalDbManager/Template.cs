using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// A method template of a rule database, with the database it belongs to.
    /// </summary>
    public class Template
    {
        /// <summary>
        /// The id of the rule database (CalDbData.Id) holding the template.
        /// </summary>
        public string RuleDefinitionId { get; set; }

        /// <summary>
        /// The model classification the template is for; null for every model.
        /// </summary>
        public string ClassificationCode { get; set; }

        /// <summary>
        /// The bill or quota method template itself.
        /// </summary>
        public MethodTemplateBase MethodTemplate { get; set; }
    }
}
