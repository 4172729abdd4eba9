/*
 * Reads an XML add-in manifest into a list of RevitAddInApplication objects and writes that list
 * back out as XML. Load deserializes the file into a RevitAddIns object, then ProcessRevitAddIns
 * turns each AddIn entry into an application and appends it to m_AddIns. SaveAs goes the other
 * way: ConvertUserAddInsToRevitAddIns rebuilds AddIn entries from the list, and the serializer
 * writes them. Load appends rather than replaces, so loading two files leaves the entries of both.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public class RevitAddInManifest
    {
        /// <summary>
        /// Exposed as-is through AddInApplications, so callers can add or remove entries directly
        /// and SaveAs writes whatever the list holds.
        /// </summary>
        private readonly List<RevitAddInApplication> m_AddIns;
        public RevitAddInManifest()
        {
            this.m_AddIns = new List<RevitAddInApplication>();
        }
        public void Load(string configLocation)
        {
            RevitAddIns addIns = null;
            using (FileStream fileStream = new FileStream(configLocation, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(RevitAddIns));
                var xmlReaderSettings = new System.Xml.XmlReaderSettings();
                // With character checking off, the reader does not throw on characters outside the
                // XML character range.
                xmlReaderSettings.CheckCharacters = false;
                var xmlReader = System.Xml.XmlReader.Create(fileStream, xmlReaderSettings);
                object obj = serializer.Deserialize(xmlReader);
                addIns = (obj as RevitAddIns);
            }
            this.ProcessRevitAddIns(addIns);
        }
        private void ProcessRevitAddIns(RevitAddIns addIns)
        {
            foreach (var enumerable in addIns.AddIns)
            {
                var revitAddInApplication = new RevitAddInApplication();
                revitAddInApplication.CreateFromStrings(enumerable.Assembly, enumerable.FullClassName, enumerable.AddInId, enumerable.Text);
                this.m_AddIns.Add(revitAddInApplication);
            }
        }
        private RevitAddIns ConvertUserAddInsToRevitAddIns(IEnumerable<RevitAddInItem> addInsCollection)
        {
            RevitAddIns revitAddIns = new RevitAddIns();
            foreach (var addInItem in addInsCollection)
            {
                // Items that are not RevitAddInApplication are skipped and do not reach the saved
                // file.
                var enumerable = addInItem as RevitAddInApplication;
                if (enumerable != null)
                {
                    AddIn aIn = new AddIn();
                    aIn.Assembly = enumerable.AssemblyFullName;
                    aIn.FullClassName = enumerable.FullClassName;
                    aIn.AddInId = enumerable.AddInId.ToString();
                    aIn.Text = enumerable.Text;
                    revitAddIns.AddIns.Add(aIn);
                }
            }
            return revitAddIns;
        }
        public void SaveAs(string configLocation)
        {
            RevitAddIns revitAddIns = this.ConvertUserAddInsToRevitAddIns(this.AddInApplications);
            // FileMode.Create truncates an existing file, so the old content is fully replaced.
            using (FileStream fileStream = new FileStream(configLocation, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(RevitAddIns)).Serialize(fileStream, revitAddIns);
            }
        }
        public List<RevitAddInApplication> AddInApplications
        {
            get { return this.m_AddIns; }
        }
    }
}
