namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// What the component info store keeps of a transferred element: its code.
    /// </summary>
    public class ComponentStageTemplate
    {
        public string CustomCode { get; set; }
    }
}
