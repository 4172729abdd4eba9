/*
 * Backs an update-prompt dialog. When it is built, it looks up the update link for the current
 * product type and Revit version, using the start info and update config from ConfigManager.
 * Cancel and Update each set DialogResult, which raises change notification for the view. Update
 * then also tries to open the link as a process. StartRevit is a plain flag that raises no
 * notification.
 */
#region Usings
using System;
using System.Diagnostics;
using System.Linq;
using BriraLin.RAC.StartBriraLin.Configs;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
#endregion

namespace BriraLin.RAC.StartBriraLin.ViewModels
{
    public class UpdateReleaseWindowViewModel : NotificationObject
    {
        private bool? _dialogResult;

        public UpdateReleaseWindowViewModel()
        {
            var startInfo = ConfigManager.Instance.StartInfo;
            if (startInfo != null)
            {
                // Takes the first link whose Product and RevitVersion both match. If there is no
                // start info or no match, UpdateLink stays null.
                var link = ConfigManager.Instance.UpdateConfig.Links.FirstOrDefault(l => l.Product.Equals(startInfo.ProductType)
                    && l.RevitVersion.Equals(startInfo.RevitVersion));
                if (link != null)
                {
                    UpdateLink = link.URL;
                }
            }
            CancelCommand = new DelegateCommand(DoCancel);
            UpdateCommand = new DelegateCommand(DoUpdate);
        }

        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand UpdateCommand { get; set; }
        public bool StartRevit { get; set; }

        private string UpdateLink { get; set; }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        private void DoCancel()
        {
            DialogResult = false;
        }

        private void DoUpdate()
        {
            // The result is set before launching, so it is recorded even if opening the link
            // fails. Any exception from building or starting the process is swallowed.
            DialogResult = true;
            try
            {
                var startInfo = new ProcessStartInfo(UpdateLink);
                Process.Start(startInfo);
            }
            catch
            {
                //ignore
            }
        }
    }
}
