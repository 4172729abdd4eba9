using System;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.WPF;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument.Models;
using BriraLin.Shared;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class LinkDocManagementViewModel : NotificationObject
    {
        private IModelPathUtils iModelPathUtils;
        [Import]
        internal IModelPathUtils ModelPathUtils
        {
            get { return iModelPathUtils; }
            set { iModelPathUtils = value; }
        }

        private IExternalFileUtils iExternalFileUtils;
        [Import]
        internal IExternalFileUtils ExternalFileUtils
        {
            get { return iExternalFileUtils; }
            set { iExternalFileUtils = value; }
        }

        private string[] SupportedFileExtensions()
        {
            return new string[]{ 
            #if BL2013
                "rvt",
                "rfa",
                "adt"
            #elif BL2014
                "rvt",
                "rfa",
                "adt"
            #else
                "rvt"
            #endif
            };
        }

        private IList<string> _irregularLinkFiles;
        private IList<string> _newLinkFiles;

        private IRevitModelManager _revitMgr;
        private ICreationApplication _crtApplication;

        private ObservableCollection<LinkDocItemViewModel> linkDocuments;
        public ObservableCollection<LinkDocItemViewModel> LinkDocuments
        {
            get { return linkDocuments; }
            private set 
            { 
                linkDocuments = value;
                RaisePropertyChanged(() => LinkDocuments);
            }
        }

        private LinkDocItemViewModel iSelectedLinkDocument;
        public LinkDocItemViewModel SelectedLinkDocument
        {
            get { return iSelectedLinkDocument; }
            set { iSelectedLinkDocument = value; RaisePropertyChanged(() => SelectedLinkDocument); }
        }

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public bool IsEnabled { get { return _newLinkFiles != null && _newLinkFiles.Count > 0; } }

        private bool isAllNeedCalculate;
        public bool IsAllNeedCalculate
        {
            get {return isAllNeedCalculate; }
            set
            {
                isAllNeedCalculate = value;
                ChangeStatus(l => l.IsNeedCalculate = value);
            }
        }

        private bool enableAllRoomBounding;
        public bool EnableAllRoomBounding
        {
            get { return enableAllRoomBounding; }
            set
            {
                enableAllRoomBounding = value;
            }
        }

        /// <summary>
        /// 新建链接文件命令
        /// </summary>
        private DelegateCommand creatNewLinkDocCommand;
        public DelegateCommand CreatNewLinkDocCommand
        {
            get { return creatNewLinkDocCommand; }
            set { creatNewLinkDocCommand = value; }
        }

        /// <summary>
        /// 确认链接文件命令
        /// </summary>
        private DelegateCommand confirmLinkDocCommand;
        public DelegateCommand ConfirmLinkDocCommand
        {
            get { return confirmLinkDocCommand; }
            set { confirmLinkDocCommand = value; }
        }

        private DelegateCommand selectAllDocCommand;
        public DelegateCommand SelectAllDocCommand
        {
            get { return selectAllDocCommand; }
            set { selectAllDocCommand = value; }
        }

        private DelegateCommand clearAllDocCommand;
        public DelegateCommand ClearAllDocCommand
        {
            get { return clearAllDocCommand; }
            set { clearAllDocCommand = value; }
        }

        private DelegateCommand reverseSelectDocCommand;
        public DelegateCommand ReverseSelectDocCommand
        {
            get { return reverseSelectDocCommand; }
            set { reverseSelectDocCommand = value; }
        }

        private DelegateCommand<C1FlexGrid> deleteLinkDocCommand;
        public DelegateCommand<C1FlexGrid> DeleteLinkDocCommand
        {
            get { return deleteLinkDocCommand; }
            set { deleteLinkDocCommand = value; }
        }

        #region Methods
        private void LinkDocuments_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private string[] GetLinkDocsFromRevitModel()
        {
            return _revitMgr.ActiveRevitModel.LinkRevitModels.Select(l => l.PathName).ToArray();
        }

        private void CreateNewLinkDoc()
        {
            string[] allowedExtends = SupportedFileExtensions();

            var dList = ExternalFileUtils.GetExternalFilePathList(allowedExtends, null, null, true);
            if (dList != null)
            {
                // 添加新文件
                foreach (string f in dList)
                {
                    if (CheckAvalidty(f))
                    {
                        var doc = _revitMgr.Document;
                        CreateNewLinkDoc(doc, f);
                    }
                }
                // 刷新状态
                RefreshLinkDocList();
                // 导出到本地
                ExportToLocal();
            }
        }

        private void CreateNewLinkDoc(IDocument doc, string filePath)
        {
            IModelPath refe = ModelPathUtils.ConvertUserVisiblePathToModelPath(filePath);

            doc.OnTransaction(() =>
            {
                var opt = _crtApplication.NewRevitLinkOptions(true);
                _crtApplication.LinkRevitModel(doc, refe, opt);
            }, "Create New Link Doc");
        }
        private bool CheckAvalidty(string filePath)
        {
            return !LinkDocuments.Any(l => filePath.Equals(l.FullPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 选择全部链接文件命令
        /// </summary>
        private void SelectAllDoc()
        {
            ChangeStatus((l) => l.Select());
        }

        /// <summary>
        /// 清除选择链接文件命令
        /// </summary>
        private void ClearAllDoc()
        {
            ChangeStatus((l) => l.Clear());
        }

        /// <summary>
        /// 反选链接文件命令
        /// </summary>
        private void ReverseSelectDoc()
        {
            ChangeStatus((l) => l.Reverse());
        }

        /// <summary>
        /// 更改所有链接文件的状态
        /// </summary>
        /// <param name="action"></param>
        private void ChangeStatus(Action<LinkDocItemViewModel> action)
        {
            foreach (var l in LinkDocuments)
            {
                action(l);
            }
        }

        /// <summary>
        /// 删除选中的链接文件命令
        /// </summary>
        private void DeleteLinkDoc(C1FlexGrid grid)
        {
            if (SelectedLinkDocument == null)
            {
                return;
            }
            // Deleting the link's type takes its instances with it.
            var doc = _revitMgr.Document;
            doc.OnTransaction(() => doc.Delete(SelectedLinkDocument.RevitLinkType.Id), "Delete Link Doc");
            RefreshLinkDocList();
            ExportToLocal();
        }

        private void ConfrimLinkDoc()
        {
            ExportToLocal();
            DialogResult = true;
        }
        #endregion

        [ImportingConstructor]
        public LinkDocManagementViewModel(IRevitModelManager revitMgr,
            ICreationApplication crtApplication)
        {
            _revitMgr = revitMgr;
            _crtApplication = crtApplication;

            RefreshLinkDocList();

            creatNewLinkDocCommand = new DelegateCommand(CreateNewLinkDoc);
            confirmLinkDocCommand = new DelegateCommand(ConfrimLinkDoc);
            selectAllDocCommand = new DelegateCommand(SelectAllDoc);
            clearAllDocCommand = new DelegateCommand(ClearAllDoc);
            reverseSelectDocCommand = new DelegateCommand(ReverseSelectDoc);
            deleteLinkDocCommand = new DelegateCommand<C1FlexGrid>(DeleteLinkDoc); 
        }

        /// <summary>
        /// The link instances of the project's document; false when no project model is open.
        /// </summary>
        public bool RefreshLinkDocList()
        {
            var model = _revitMgr.Document;
            if (model == null)
            {
                return false;
            }
            var tempLinkDocs = new ObservableCollection<LinkDocItemViewModel>();
            model.OnTransaction(() =>
            {
                ICollection<IElement> links = model.GetAllElements();
                foreach (var linkInstance in links.OfType<IRevitLinkInstance>().ToArray())
                {
                    LinkDocItemViewModel tempItem = linkDocuments == null ? null : linkDocuments.FirstOrDefault(l => l.RevitLinkType.Id.Equals(linkInstance.GetTypeId()));

                    string name = linkInstance.Name;
                    tempLinkDocs.Add(new LinkDocItemViewModel(linkInstance, model.GetElement(linkInstance.GetTypeId()) as IRevitLinkType)
                    {
                        IsNeedCalculate = tempItem == null ? false : tempItem.IsNeedCalculate,
                        EnableRoomBounding = tempItem == null ? false : tempItem.EnableRoomBounding
                    });
                }
            }, "GetUniqueId");

            LinkDocuments = tempLinkDocs;
            return true;
        }

        private void ExportToLocal()
        {
            if (LinkDocuments.Count > 0)
            {
                string[] strPaths = new string[LinkDocuments.Count];
                int index = 0;
                LinkDocuments.ForEach(r => strPaths[index++] = r.FullPath);
                _revitMgr.FileDatum.LinkDocsPath = string.Join(";", strPaths);
            }

            // 将激活的链接文件进行存储
            string fileItems = string.Empty;
            var current = LinkDocuments.FirstOrDefault(l => l.IsNeedCalculate);
            if (current != null)
            {
                fileItems = current.RevitLinkType.Id.ToString();
            }
            
            _revitMgr.FileDatum.InitialLinkDoc = fileItems;

            // 保存数据
            _revitMgr.FileDatum.Save();
        }
    }
}
