namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModels
{
    /// <summary>
    /// A screen's prompt to the user to begin an input (picking in the model); one per kind.
    /// </summary>
    public class BeginInputMessage
    {
        public BeginInputMessage()
        {
            Kind = "BeginInput";
        }

        public string Kind { get; set; }

        public string Text { get; set; }
    }
}
