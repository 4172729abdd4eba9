/*
 * Holds the fields of one add-in entry in a Revit manifest, with AddInId and its string form kept
 * as a separate pair of values.
 */
using System;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    public class RevitAddInItem
    {
        private Guid _mClientId;
        private string _mClientIdString;

        public string AbsoluteAssemblyPath { get; set; }
        public Guid AddInId
        {
            get { return _mClientId; }
            // Setting AddInId also refreshes ClientIdString, with Guid.Empty becoming an empty
            // string; setting ClientIdString alone leaves AddInId unchanged, so the two can
            // disagree.
            set
            {
                _mClientId = value;
                _mClientIdString = (_mClientId == Guid.Empty ? string.Empty : _mClientId.ToString());
            }
        }
        public bool AllowLoadIntoExistingSession { get; set; }
        /// <summary>
        /// Install overwrites this on every application of a loaded manifest before saving it.
        /// </summary>
        public string Assembly { get; set; }
        public string ClientIdString
        {
            get { return _mClientIdString; }
            set { _mClientIdString = value; }
        }
        public string FullClassName { get; set; }
        public bool IsInternalAddIn { get; set; }
        public string ProductDescription { get; set; }
        public string ProductImage { get; set; }
        public string ProductVersion { get; set; }
        public WarningType SuppressedWarning { get; set; }
        public string VendorDescription { get; set; }
        public string VendorId { get; set; }
        public AddInType Type { get; set; }

        public RevitAddInItem()
        {
            this.IsInternalAddIn = false;
        }
    }
}
