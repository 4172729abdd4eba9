/*
 * Wraps one Revit link instance and its link type as a list row. The row shows the type's name and
 * the linked file's path, and carries two tick flags, IsNeedCalculate and EnableRoomBounding,
 * whose setters notify bound views. Select, Clear and Reverse go through the IsNeedCalculate
 * setter, so views refresh the same way as when the user ticks the box.
 */
using System.IO;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels
{
    public class LinkDocItemViewModel : NotificationObject
    {
        private IRevitLinkInstance _revitLinkInstance;
        private IRevitLinkType _revitLinkType;
        private IDocument _revitLinkDocument;
        private bool _isNeedCalculate;
        private bool _enableRoomBounding;

        /// <summary>
        /// RevitLink Instance
        /// </summary>
        public IRevitLinkInstance RevitLinkInstance
        {
            get { return _revitLinkInstance; }
        }

        public IRevitLinkType RevitLinkType
        {
            get { return _revitLinkType; }
        }

        public bool IsNeedCalculate
        {
            get
            {
                return _isNeedCalculate;
            }
            set
            {
                _isNeedCalculate = value;
                // Raised by name, so the string must match the property name or bound check boxes
                // stop refreshing.
                RaisePropertyChanged("IsNeedCalculate");
            }
        }

        public bool EnableRoomBounding
        {
            get
            {
                return _enableRoomBounding;
            }
            set
            {
                _enableRoomBounding = value;
                RaisePropertyChanged("EnableRoomBounding");
            }
        }

        public string Name
        {
            // Taken from the link type, not the instance, so every instance of one type shows the
            // same name.
            get { return _revitLinkType.Name; }
        }

        public string Path
        {
            get
            {
                // For "C:\Models\Site.rvt" this gives "Site"; an unloaded link gives a null
                // FullPath and so a null Path.
                var path = FullPath;
                return System.IO.Path.GetFileNameWithoutExtension(path);
            }

        }

        /// <summary>
        /// The file of the linked model (its document's path); null while the link is not loaded.
        /// </summary>
        public string FullPath
        {
            get
            {
                var document = _revitLinkInstance.GetLinkDocument();
                return document == null ? null : document.PathName;
            }
        }

        /// <summary>
        /// The link takes part in the calculation.
        /// </summary>
        public void Select()
        {
            IsNeedCalculate = true;
        }

        /// <summary>
        /// The link takes no part.
        /// </summary>
        public void Clear()
        {
            IsNeedCalculate = false;
        }

        public void Reverse()
        {
            // Goes through the property, not the field, so a change notification is raised for
            // each row.
            IsNeedCalculate = !IsNeedCalculate;
        }

        /// <summary>
        /// Both flags start false; callers set them afterwards from earlier state.
        /// </summary>
        public LinkDocItemViewModel(IRevitLinkInstance revitLinkInstance, IRevitLinkType revitLinkType)
        {
            this._revitLinkInstance = revitLinkInstance;
            this._revitLinkType = revitLinkType;
        }
    }
}
