/*
 * Looks up the publishing partner through DataControler.SearchBjtyInfo using LibraryPath and
 * formats it for display.
 */
using System.Security;
using ActivateClient;
using BriraLin.RAC.Utility;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Utils
{
    public partial class PublishCompanyHelper
    {
        public static Partner GetPublishCompany()
        {
            return DataControler.SearchBjtyInfo(LibraryPath);
        }

        public static string GetPublishCompanyInfo()
        {
            Partner publishcompany = GetPublishCompany();
            // No partner gives the fixed Chinese placeholder text; otherwise the result reads as
            // "Name (Code)".
            if (publishcompany == null)
                return "无";
            return string.Format("{0} ({1})", publishcompany.Name, publishcompany.Code);
        }
    }
}
