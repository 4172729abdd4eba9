/*
 * Three states: None 0, Process 1 and End 2. None is the default.
 */
namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
	public enum TaskState
	{
		None,
		Process,
		End
	}
}
