/*
 * Error codes with fixed values. The Multi variants use 22 and 33, and Expand sits at 10000.
 */
namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
	public enum ErrorInformation
	{
		Default = 0,
		CreateQiangPartFailed = 1,
		ConnectComponentFailed = 2,
		MultiConnectComponentFailed = 22,
		StretchFailed = 3,
		MultiStretchFailed = 33,
		CannotCreateWall = 4,
		Multi = 5,
		Expand = 10000
	}
}
