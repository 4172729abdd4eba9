/*
 * Reads a Revit .addin manifest into a list of application entries and writes that list back out
 * as a manifest. Load deserializes the XML into RevitAddIns and copies each application-type AddIn
 * into a RevitAddInApplication. SaveAs runs the reverse mapping and serializes the result. The
 * single list field is the shared state: Load appends to it, AddInApplications hands it out live,
 * and SaveAs writes whatever it holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    /// <summary>
    /// This class wraps a collection of revit addin by deserialize the xml file.
    /// </summary>
    public class RevitAddInManifest
    {
        /// <summary>
        /// Holds only application-type entries. The reference never changes, but Load, and any
        /// caller holding AddInApplications, may change its contents.
        /// </summary>
        private readonly List<RevitAddInApplication> revitAddInApplications;

        /// <summary>
        /// In the instantiate helper.
        /// </summary>
        public RevitAddInManifest()
        {
            // Starts empty, so calling SaveAs before any Load writes a manifest root with no AddIn
            // elements.
            this.revitAddInApplications = new List<RevitAddInApplication>();
        }

        /// <summary>
        /// 将一个RevitAddInManifest文件载入到RevitAddInManifest类里
        /// </summary>
        /// <param name="fileName">*.addin</param>
        public void Load(string fileName)
        {
            // The stream is opened read-only with Open, so a missing path throws at open.
            using (FileStream myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer deserz = new XmlSerializer(typeof(RevitAddIns));
                RevitAddIns revitAddIns = deserz.Deserialize(myFileStream) as RevitAddIns;
                              
                if (revitAddIns != null && revitAddIns.AddIns != null)
                {
                    // Entries are appended and never replace earlier ones: loading two manifests
                    // yields both sets, and loading the same file twice duplicates every entry.
                    OperateRevitAddIns(revitAddIns);
                }
            }
        }

        private void OperateRevitAddIns(RevitAddIns item)
        {
            if (item != null && item.AddIns != null)
            {
                // AddInType convert to RevitAddInItemType 
                RevitAddInItem revitAddInItem = null;
                foreach (AddIn addin in item.AddIns)
                {
                    // Reset on each pass so that an entry of another type is not written onto the
                    // application created in the previous iteration.
                    revitAddInItem = null;
                    AddInType type = addin.Type;
                    // Only AddInType.Application produces an item. For a manifest with one
                    // application and one entry of another type, the list grows by exactly one and
                    // the other entry is dropped.
                    if (type == AddInType.Application)
                    {
                        RevitAddInApplication revitAddInApplication = new RevitAddInApplication();
                        revitAddInApplication.Name = addin.Name;
                        this.revitAddInApplications.Add(revitAddInApplication);
                        revitAddInItem = revitAddInApplication;
                    }

                    if (revitAddInItem != null)
                    {
                        revitAddInItem.Assembly = addin.Assembly;
                        revitAddInItem.AddInId = addin.AddInId;
                        revitAddInItem.FullClassName = addin.FullClassName;
                        revitAddInItem.VendorId = addin.VendorId;
                        revitAddInItem.VendorDescription = addin.VendorDescription;
                        revitAddInItem.Type = addin.Type;
                    }                  
                }
            }
        }

        private RevitAddIns convertToDeserializeObject(IEnumerable<RevitAddInItem> addInItemItems)
        {
            RevitAddIns revitAddIns = new RevitAddIns();
            if (addInItemItems != null)
            {
                AddIn addin;
                RevitAddInApplication revitAddInAppItem;
                foreach (RevitAddInItem addInItem in addInItemItems)
                {
                    // Reverse of OperateRevitAddIns: the common fields are copied for every item,
                    // and Name is added only when the item is both typed Application and an actual
                    // RevitAddInApplication instance.
                    addin = new AddIn() { Assembly = addInItem.Assembly, AddInId = addInItem.AddInId, FullClassName = addInItem.FullClassName, VendorId = addInItem.VendorId, VendorDescription = addInItem.VendorDescription, Type = addInItem.Type };
                    AddInType type = addInItem.Type;
                    if (type == AddInType.Application)
                    {
                        revitAddInAppItem = addInItem as RevitAddInApplication;
                        if (revitAddInAppItem != null)
                        {
                            addin.Name = revitAddInAppItem.Name;
                        }
                    }
                    // Adds to the empty list created by the RevitAddIns constructor; a null input
                    // skips the loop and yields a root with no entries.
                    revitAddIns.AddIns.Add(addin);
                }
            }

            return revitAddIns;
        }

        /// <summary>
        /// 将RevitAddInManifest类存储到文件里 
        /// </summary>
        /// <param name="fileName">Like as "E:/SecondarySource/NetSetting/Revit 2012.AddIn"</param>
        public void SaveAs(string fileName)
        {
            // Null and empty input both raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // The check ignores case, so "Revit 2012.AddIn" passes, while "x.xml" throws before
            // any file is touched.
            if (!fileName.ToLower().EndsWith(".addin"))
            {
                throw new ArgumentException("The input parameter is not vaild with the RevitAddInManifest!");
            }

            // FileMode.Create overwrites an existing file of the same name.
            using (FileStream addinFileStream = new FileStream(fileName, FileMode.Create))
            {                
                XmlSerializer seriz = new XmlSerializer(typeof(RevitAddIns));
                RevitAddIns revitAddIns = this.convertToDeserializeObject(this.revitAddInApplications);
                seriz.Serialize(addinFileStream, revitAddIns);
            }
        }

        /// <summary>
        /// Revit AddInApplication
        /// </summary>
        public List<RevitAddInApplication> AddInApplications
        {
            get
            {
                // Returns the live list rather than a copy, so a caller's edits change what the
                // next SaveAs writes.
                return this.revitAddInApplications;
            }
        }
    }
}
