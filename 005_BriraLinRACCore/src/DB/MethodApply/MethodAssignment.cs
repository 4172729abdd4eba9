using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.Core.DB.MethodApply
{
    /// <summary>
    /// The method (做法) a screen assigns to a component instance: the bill or quota method template whose items
    /// the instance's method is made of.
    /// </summary>
    public class MethodAssignment
    {
        public MethodTemplateBase MethodSet { get; set; }
    }
}
