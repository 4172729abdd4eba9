namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// The kinds of models the mapping screens tell changes of: elements mapped one by one, and
    /// elements combined into one component.
    /// </summary>
    public enum RevitModelType
    {
        Singles,
        Combines
    }
}
