/*
 * Plain data shapes for client registration, request and version details, made only of public
 * auto-properties with no logic. ClientRequestInfo holds a ClientLocalVersion through VersionInfo,
 * so a request carries the local product version alongside its contact fields.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.ExtensionService.Core.Data
{
    public class ClientRegisterInfo
    {
        public string Password { get; set; }
        public string Name { get; set; }
        public string AccountType { get; set; }
        public string PublishCompanyName { get; set; }
    }

    public class ClientRequestInfo
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string OfficePhone { get; set; }
        public string Appointment { get; set; }
        public string QQ { get; set; }
        public string Salesman { get; set; }
        public string ApplyDescription { get; set; }
        public string Industry { get; set; }
        public string Professional { get; set; }
        public string Department { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string RequestFrom { get; set; }
        /// <summary>
        /// Kept apart from VersionInfo.IsFree, and nothing here keeps the two flags in agreement.
        /// </summary>
        public bool IsFree { get; set; }

        /// <summary>
        /// Stays null until assigned, so readers must check it before using its fields.
        /// </summary>
        public ClientLocalVersion VersionInfo { get; set; }

        /// <summary>
        /// Both lists default to null rather than to empty lists.
        /// </summary>
        public List<string> Qds { get; set; }
        public List<string> Des { get; set; }
    }

    public class ClientLocalVersion
    {
        public string ProductName { get; set; }
        public string Version { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// Stored apart from the Date string, and nothing here derives one from the other.
        /// </summary>
        public int Year { get; set; }
        public string VersionName { get; set; }
        public string PatchNumber { get; set; }
        public string PatchName { get; set; }
        public string ProductCode { get; set; }
        public bool IsFree { get; set; }
    }

    public class ClientVersionInfo
    {
        public ClientLimitType LimitType { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Held as a string, so no format is enforced here.
        /// </summary>
        public string DateTime { get; set; }
        public string UpdateLog { get; set; }
        public string UpdateWebPath { get; set; }
    }
}
