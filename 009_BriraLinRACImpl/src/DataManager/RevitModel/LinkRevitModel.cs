using System;
using System.Xml.Schema;
using System.IO;

using BriraLin.RAC.Core.Core.RevitModel;

using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    /// <summary>
    /// Wraps one linked model instance so its document can be read from a temporary copy on disk
    /// and released afterwards.
    /// </summary>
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
            // Cached at construction so the id stays readable even after the link instance is
            // deleted.
            revitLinkInstanceId = _revitLinkInstance.Id;
            _revitLinkType = revitLinkType;
        }

        public string PathName { get { return _pathName; } set { _pathName = value; } }
        public IRevitLinkType RevitLinkType { get { return _revitLinkType; } private set { _revitLinkType = value; } }
        public string RevitLinkInstanceId { get { return revitLinkInstanceId; } }
        public bool IsDeleted { get { return _revitLinkInstance.IsDeleted; } }
        /// <summary>
        /// PathName and ModelDoc are only set once every step has run; if saving or opening throws,
        /// they keep their previous values.
        /// </summary>
        public void DuplicateAndOpenDocument()
        {
            var duplicatedPath = GetDuplicatedFileName();

            _revitLinkInstance.IsDuplicateWhenSingleSave = true;
            _revitLinkInstance.SaveToPath(duplicatedPath);
            

            _revitLinkInstance.IsActive = false;
            _revitLinkInstance.RefreshActiveView();

            // Called only after the link has been saved to the copy and deactivated, so the
            // document opened here follows those two steps.
            _modelDoc = _revitLinkInstance.OpenModelDocument();

            _pathName = duplicatedPath;
        }

        /// <summary>
        /// Requires a prior DuplicateAndOpenDocument call; otherwise _modelDoc or _pathName is
        /// null. The document is closed before the file is deleted, and changes are discarded.
        /// </summary>
        public void CloseAndDeleteDuplicatedDocument()
        {
            _modelDoc.Close(false);
            File.Delete(_pathName);

            _pathName = null;
        }

        private string GetDuplicatedFileName()
        {
            var directory = RevitApi.ApplicationServices.RacMainApplication.UpdaterPath;
            
                // A fresh GUID in the name lets repeated copies of the same link instance sit side
                // by side without clashing.
                string filename = string.Format(@"{0}\duplicated_{1}_{2}.rvt", directory, revitLinkInstanceId, Guid.NewGuid().ToString("N"));

                if (Directory.Exists(directory) == false)
                    Directory.CreateDirectory(directory);
                
            return filename;
        }
    }
}
