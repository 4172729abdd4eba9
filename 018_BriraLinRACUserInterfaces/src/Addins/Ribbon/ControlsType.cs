/*
 * Five ribbon control kinds, from PushButton at 0 through Separator at 4.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
	public enum ControlsType
	{
		PushButton,
		PulldownButton,
		PulldownSplitButton,
		PulldownSubButton,
		Separator
	}
}
