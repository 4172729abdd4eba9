using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// Published when a panel's templates are to be worked out.
    /// </summary>
    public class CalcDatasEvent : CompositePresentationEvent<CalcDatasMessage>
    {
    }
}
