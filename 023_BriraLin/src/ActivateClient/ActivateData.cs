/*
 * Holds one product activation record and works out from its fields whether it is expired, close
 * to expiry, or in which status. Status depends on ActivateType and IsExpired. IsExpired joins
 * four separate checks, so any one of them marks the record expired. Each read compares against
 * the local clock (DateTime.Now), so results change over time.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.Core;
using System.Security.Cryptography;
using BriraLin.Framework;
using CryptoHelpers;

namespace ActivateClient
{
    public class ActivateData
    {
        public Products Product { get; set; }
        public IList<Products> OtherProducts { get; set; }
        public ProductVersions ProductVersion { get; set; }
        public string ProductName
        {
            get
            {
                // Only the low byte of the Product enum value is passed to the lookup.
                return CryptoHelper.GetStringByIndex((byte)this.Product);
            }
        }
        public ActivateType ActivateType { get; set; }
        public IList<int> ProductIds { get; set; }
        public DateTime Expired { get; set; }
        public DateTime MakeDate { get; set; }

        public bool IsExpired
        {
            get
            {
                // Expired when the expiry date has passed, when MakeDate lies more than one hour
                // ahead of now, when now is earlier than ClientActivate.GetNewestTime(), or when
                // Partner is None. Example: MakeDate 10:30 and now 10:00 gives 11:00 < 10:30,
                // which is false, so that check passes.
                return this.Expired <= DateTime.Now
                   || DateTime.Now.AddHours(1)<this.MakeDate
                   || DateTime.Now < ClientActivate.GetNewestTime()
                   || Partner.None == this.Partner;
            }
        }

        public bool WillExpired
        {
            get
            {
                // True once the expiry falls within one month of now, already-expired dates
                // included. None of the other IsExpired checks are applied.
                return this.Expired <= DateTime.Now.AddMonths(1);
            }
        }


        public ActivateStatus Status
        {
            get
            {
                // Any ActivateType not listed in these two branches falls through to TrialExpired.
                if (ActivateType.Trial == this.ActivateType || ActivateType.Internal == this.ActivateType)
                {
                    return this.IsExpired ? ActivateStatus.TrialExpired : ActivateStatus.Trial;
                }
                else if (ActivateType.Gift == this.ActivateType || ActivateType.Partner == this.ActivateType || ActivateType.Customer == this.ActivateType)
                {
                    return this.IsExpired ? ActivateStatus.ActivateExpired : ActivateStatus.Activated;
                }
                else
                {
                    return ActivateStatus.TrialExpired;
                }
            }
        }

        public int UserId { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public Partner Generater { get; set; }
        public string AdminName { get; set; }
        public Partner Partner { get; set; }
        public string SaleName { get; set; }

        public string OriginalSaleName { get; set; }
        public bool Forever { get; set; }
    }


}
