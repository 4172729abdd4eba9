using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business
{
    /// <summary>
    /// What the table calculation window tells its listeners: its method view or parameter window
    /// closing (EventType), or the window closing (CloseType) with whether the calculation had
    /// finished.
    /// </summary>
    public class TableCalculateHandle
    {
        public enum CalculateMethodWindowEnum
        {
            None,
            MethodViewClosed,
            HideParemeterWindow
        }

        public enum CloseTypeEnum
        {
            None,
            TableCalculateViewClosed
        }

        public CalculateMethodWindowEnum EventType { get; set; }

        public CloseTypeEnum CloseType { get; set; }

        public bool TableCalculateComplete { get; set; }
    }

    /// <summary>
    /// Published on the table calculation's event aggregator.
    /// </summary>
    public class TableCalculateHandleEvent : CompositePresentationEvent<TableCalculateHandle>
    {
    }

    /// <summary>
    /// What the table calculation window shows: itself, or the parameter window over it.
    /// </summary>
    public enum WindowStatusEnum
    {
        Normal,
        OpenParameterWindow
    }
}
