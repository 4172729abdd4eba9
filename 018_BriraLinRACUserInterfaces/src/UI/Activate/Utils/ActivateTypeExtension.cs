/*
 * Adds a ToDescription extension that turns an activation type into a fixed Chinese label.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    public static class ActivateTypeExtension
    {
        public static string ToDescription(this ActivateClient.ActivateType activateType)
        {
            // Any type not named in the switch returns this empty string instead of throwing.
            var typeName = string.Empty;
            switch (activateType)
            {
                // Labels exist only for Trial, Customer, Gift, Partner and Internal, each matched
                // by its exact enum value.
                case ActivateClient.ActivateType.Trial:
                    typeName = "试用";
                    break;
                case ActivateClient.ActivateType.Customer:
                    typeName = "客户";
                    break;
                case ActivateClient.ActivateType.Gift:
                    typeName = "赠送";
                    break;
                case ActivateClient.ActivateType.Partner:
                    typeName = "合作伙伴";
                    break;
                case ActivateClient.ActivateType.Internal:
                    typeName = "内部";
                    break;
            }

            return typeName;
        }
    }
}
