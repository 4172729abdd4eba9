/*
 * None is 0, the default; HasFinded and NotFinded are 1 and 2.
 */
namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
	public enum WindowInformation
	{
		None,
		HasFinded,
		NotFinded
	}
}
