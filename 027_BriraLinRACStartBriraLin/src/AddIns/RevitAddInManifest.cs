/*
 * Reads and writes Revit .addin manifest XML by converting between the serialized
 * RevitAddIns/AddIn shape and a list of RevitAddInApplication items. Load deserializes a file and
 * appends one item for each Application-type entry to the shared list. SaveAs maps that same list
 * back to AddIn records and serializes it. Entries of any other type are read but dropped, so they
 * do not survive a load-then-save round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    /// <summary>
    /// This class represents the .addin files used by Revit
    /// </summary>
    public class RevitAddInManifest
    {
        #region Fields

        /// <summary>
        /// Shared by Load and SaveAs: Load appends to it and SaveAs writes it out. It is never
        /// cleared, so loading two files leaves the entries of both in the list.
        /// </summary>
        private readonly List<RevitAddInApplication> _mAddInApplications;
        
        #endregion

        #region Constructor & Destructor

        public RevitAddInManifest()
        {
            _mAddInApplications = new List<RevitAddInApplication>();
        }
        #endregion
        #region Interface

        /// <summary>
        /// Returns the live list rather than a copy, so items a caller adds or removes here are
        /// what SaveAs writes.
        /// </summary>
        public List<RevitAddInApplication> AddInApplications
        {
            get
            {
                return _mAddInApplications;
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file is missing. A document that deserializes to something
        /// other than RevitAddIns, or that has a null AddIn list, leaves the list unchanged.
        /// </summary>
        public void Load(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var xmlSerial = new XmlSerializer(typeof(RevitAddIns));
                var revitAddIns = xmlSerial.Deserialize(stream) as RevitAddIns;
                if (revitAddIns != null && revitAddIns.AddIns != null)
                {
                    RevitAddInsToRevitAddInItem(revitAddIns);
                }
            }
        }

        private void RevitAddInsToRevitAddInItem(RevitAddIns revitAddIns)
        {
            if (revitAddIns != null && revitAddIns.AddIns != null)
            {
                foreach (var addIn in revitAddIns.AddIns)
                {
                    RevitAddInItem revitAddInItem = null;
                    // Only AddInType.Application creates an item. For any other type
                    // revitAddInItem stays null and the entry is skipped below.
                    switch (addIn.Type)
                    {
                        case AddInType.Application:
                            var application = new RevitAddInApplication();
                            application.Name = addIn.Name;
                            _mAddInApplications.Add(application);
                            revitAddInItem = application;
                            break;
                    }

                    // The shared fields are copied once after the switch, so each type case only
                    // has to create its item and set its own fields, such as Name.
                    if (revitAddInItem != null)
                    {
                        revitAddInItem.Assembly = addIn.Assembly;
                        revitAddInItem.AddInId = addIn.AddInId;
                        revitAddInItem.FullClassName = addIn.FullClassName;
                        revitAddInItem.VendorId = addIn.VendorId;
                        revitAddInItem.VendorDescription = addIn.VendorDescription;
                        revitAddInItem.Type = addIn.Type;
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of RevitAddInsToRevitAddInItem: every item becomes one AddIn carrying the shared
        /// fields. Name is added only when the item is Application-typed and really is a
        /// RevitAddInApplication. A null sequence yields an empty RevitAddIns.
        /// </summary>
        private RevitAddIns RevitAddInItemToRevitAddIns(IEnumerable<RevitAddInItem> revitAddInItems)
        {
            var revitAddIns = new RevitAddIns();
            if (revitAddInItems != null)
            {
                foreach (var revitAddInItem in revitAddInItems)
                {
                    var addIn = new AddIn
                    {
                        Assembly = revitAddInItem.Assembly,
                        AddInId = revitAddInItem.AddInId,
                        FullClassName = revitAddInItem.FullClassName,
                        VendorId = revitAddInItem.VendorId,
                        VendorDescription = revitAddInItem.VendorDescription,
                        Type = revitAddInItem.Type
                    };

                    switch (revitAddInItem.Type)
                    {
                        case AddInType.Application:
                            var application = revitAddInItem as RevitAddInApplication;
                            if (application != null)
                            {
                                addIn.Name = application.Name;
                            }
                            break;
                    }
                    revitAddIns.AddIns.Add(addIn);
                }
            }
            return revitAddIns;
        }

        public void SaveAs(string fileName)
        {
            // A null name and an empty name both raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(@"fileName");
            }
            // The extension test is case-insensitive because of ToLower, so "Tool.ADDIN" passes
            // while "Tool.addin.bak" is rejected.
            if (!fileName.ToLower().EndsWith(@".addin"))
            {
                throw new ArgumentException(@"BriraLin supports addin files which ends with .addin");
            }
            // FileMode.Create truncates an existing file, so its whole content is replaced by the
            // current list.
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                var xmlSerial = new XmlSerializer(typeof(RevitAddIns));
                var revitAddIns = RevitAddInItemToRevitAddIns(_mAddInApplications);
                xmlSerial.Serialize(stream, revitAddIns);
            }
        }
        #endregion
    }

    [XmlType]
    public class RevitAddIns
    {
        /// <summary>
        /// Writes each AddIn as a repeated &lt;AddIn&gt; element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("AddIn")]
        public List<AddIn> AddIns { get; set; }

        public RevitAddIns()
        {
            // Starting with an empty list lets RevitAddInItemToRevitAddIns call Add without a null
            // check.
            AddIns = new List<AddIn>();
        }
    }
}
