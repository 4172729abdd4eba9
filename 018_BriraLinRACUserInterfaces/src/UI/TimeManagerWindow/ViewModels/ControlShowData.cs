/*
 * Holds four relative video paths as static, reassignable fields that can be read anywhere without
 * an instance.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels
{
    public class ControlShowData
    {
        public static string AnimationStart = "videos/AnimationStart.mp4";
        public static string AnimationTimeOut = "videos/AnimationTimeOut.mp4";
        public static string AnimationContinue = "videos/AnimationContinue.mp4";
        public static string AnimationStop = "videos/AnimationStop.mp4";

    }
}
