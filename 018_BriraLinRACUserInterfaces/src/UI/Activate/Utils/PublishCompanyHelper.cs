using System;
using BriraLin.RAC.Core.BriraLinInfo;
using ActivateClient;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    public class PublishCompanyHelper
    {
        /// <summary>
        /// Falls back to Partner.BriraLin when the partner code does not parse, case-insensitively,
        /// to a Partner member.
        /// </summary>
        public static Partner GetPublishCompany()
        {
            var rtn = Partner.BriraLin;
            Partner targetPartner = Partner.BriraLin;
            if (Enum.TryParse(BriraLinInfos.Copyright.PartnerCode, true, out targetPartner))
            {
                rtn = targetPartner;
            }
            return rtn;
        }

        public static string GetPublishCompanyInfo()
        {
            return GetPublishCompany().ToString();
        }
    }
}
