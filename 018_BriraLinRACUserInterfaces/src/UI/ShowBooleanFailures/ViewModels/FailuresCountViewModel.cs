/*
 * Backs the window that reports how many boolean failures were found and offers two actions.
 * Initialize stores the document and, if FailuresCountView is already set, binds that view to this
 * model. ViewDetail closes the count window and opens a FailuresView over a newly exported 3D
 * view, keeping the manager's solids. CloseCommand closes the window and clears them.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel.Composition;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class FailuresCountViewModel
    {
        Document _document;

        FailuresCountView _view;

        [Import]
        public IBooleanFailedSolidManager BooleanFailedSolidManager { get; set; }

        public FailuresCountView FailuresCountView
        {
            get { return _view; }
            set { _view = value; }
        }

        public string FailuresInfo
        {
            get
            {
                // Returns an empty string when no manager was imported. Otherwise the table text
                // is formatted with the number of solids.
                return BooleanFailedSolidManager == null ? 
                           string.Empty : string.Format(StringTable.ThereAreTroubleCastingForPreffedElements, BooleanFailedSolidManager.Solids.Count);
            }
        }

        public ICommand ViewDetailCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        private void ViewDetail()
        {
            var importBoolView = new FailuresView();
            // The new window's imports are filled here, before its Initialize uses
            // FailuresViewModel and BooleanFailedSolidManager.
            MefContainer.Container.SatisfyImportsOnce(importBoolView);

            _view.Close();

            // Uses _document, so Initialize(document) must have run before this command fires.
            View3D importBoolView3D = Common3DViewCreater.ExportAGV3DView(_document);

            importBoolView.Initialize(importBoolView3D);
            importBoolView.Show();
        }

        /// <summary>
        /// Closing without viewing details clears the shared failed-solid manager.
        /// </summary>
        private void Close()
        {
            _view.Close();
            this.BooleanFailedSolidManager.Clear();
        }

        public void Initialize(Document document)
        {
            this._document = document;
            // FailuresCountView must be assigned before this call, or the view gets no
            // DataContext.
            if (this._view != null)
                this._view.DataContext = this;
        }

        public FailuresCountViewModel()
        {
            this.ViewDetailCommand = new DelegateCommand(delegate() { this.ViewDetail(); });
            this.CloseCommand = new DelegateCommand(delegate() { this.Close(); });
        }
    }
}
