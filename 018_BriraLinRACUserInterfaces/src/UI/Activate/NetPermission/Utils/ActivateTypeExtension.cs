/*
 * Turns an ActivateType value into a Chinese edition label for display.
 */
using ActivateClient;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Utils
{
    public static class ActivateTypeExtension
    {
        public static string ToDescription(this ActivateType activeType)
        {
            // The enum's own name is the default, so any value without a case, including an
            // undefined numeric cast, comes back as its name or number rather than as null.
            string resultValue = activeType.ToString();
            switch (activeType)
            {
                case ActivateType.Basic:
                    resultValue = "基础版";
                    break;

                case ActivateType.SimpleAdvanced:
                    resultValue = "普及版";
                    break;

                case ActivateType.Advanced:
                    resultValue = "升级版";
                    break;

                case ActivateType.Publish:
                    resultValue = "发布版";
                    break;

                case ActivateType.Industry:
                    resultValue = "专业版";
                    break;
            }
            return resultValue;
        }
    }
}
