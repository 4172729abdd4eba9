/*
 * Wraps a Revit link instance so its linked document can be worked on as a separate copy.
 * DuplicateAndOpenDocument saves the link's document to a new file in the temp folder, opens that
 * file, and keeps both the opened document and its path. CloseAndDeleteDuplicatedDocument then
 * closes the copy without saving and deletes the file. The calls must come in that order, because
 * closing relies on _modelDoc and _pathName having been set by the duplicate step.
 */
using System;
using System.Xml.Schema;
using System.IO;

using BriraLin.RAC.Core.Core.RevitModel;

using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    public class LinkRevitModel : ILinkRevitModel, IRevitModelBase
    {
        readonly IRevitLinkInstance _revitLinkInstance;
        readonly string revitLinkInstanceId;

        IDocument _modelDoc;
        string _pathName;
        IRevitLinkType _revitLinkType;
        public IDocument ModelDoc { get { return _modelDoc; } }

        public LinkRevitModel(IRevitLinkInstance revitLinkInstance, IRevitLinkType revitLinkType)
        {
            _revitLinkInstance = revitLinkInstance;
            // The UniqueId is read once here, so RevitLinkInstanceId keeps returning it even after
            // IsDeleted turns true.
            revitLinkInstanceId = _revitLinkInstance.UniqueId;
            _revitLinkType = revitLinkType;
        }

        public string PathName { get { return _pathName; } set { _pathName = value; } }
        public IRevitLinkType RevitLinkType { get { return _revitLinkType; } private set { _revitLinkType = value; } }
        public string RevitLinkInstanceId { get { return revitLinkInstanceId; } }
        public bool IsDeleted { get { return !_revitLinkInstance.IsValidObject; } }
        public void DuplicateAndOpenDocument()
        {
            var duplicatedPath = GetDuplicatedFileName();

            // The linked document is saved to the copy, which is then opened on its own.
            var linkDocument = _revitLinkInstance.GetLinkDocument();
            linkDocument.SaveAs(duplicatedPath);

            // Called only after the link has been saved to the copy, so the document opened here
            // is the copy.
            _modelDoc = linkDocument.Application.OpenDocumentFile(duplicatedPath);

            _pathName = duplicatedPath;
        }

        public void CloseAndDeleteDuplicatedDocument()
        {
            _modelDoc.Close(false);
            File.Delete(_pathName);

            _pathName = null;
        }

        private string GetDuplicatedFileName()
        {
            var directory = BriraLin.RAC.Core.CoreSetting.TempFolder;
            
                // For directory C:\Temp and instance id abc, this gives C:\Temp\duplicated_abc_
                // followed by 32 hex digits and .rvt. The "N" GUID has no dashes, and it keeps
                // repeated copies of the same link from sharing a name.
                string filename = string.Format(@"{0}\duplicated_{1}_{2}.rvt", directory, revitLinkInstanceId, Guid.NewGuid().ToString("N"));

                // The folder has to exist before SaveAs writes the copy into it.
                if (Directory.Exists(directory) == false)
                    Directory.CreateDirectory(directory);
                
            return filename;
        }
    }
}
