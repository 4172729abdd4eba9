/*
 * Builds the splash from AddInService's installed products and ConfigManager's saved start info,
 * then runs a one-second DispatcherTimer whose ticks count SecondsLeft down. Start runs at zero or
 * from StartCommand, and flipping CanStart to false lets it proceed only once. Once past its guard
 * it saves the choice and either hands over to the update-release window or installs the add-in,
 * edits the recent files and launches Revit; then the application shuts down. ShowSomeMsg stops
 * the timer and clears CanStart, so any later Start returns at its guard.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.StartBriraLin.AddIns;
using BriraLin.RAC.StartBriraLin.Configs;
using BriraLin.RAC.StartBriraLin.Setting;
using BriraLin.RAC.StartBriraLin.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
#endregion

namespace BriraLin.RAC.StartBriraLin.ViewModels
{
    /// <summary>
    /// The splash window's data context. It counts down the seconds chosen last time, lets the
    /// user pick the Revit version, then installs the add-in for that version, puts the samples
    /// into Revit's recent files, remembers the choice and starts Revit with the model.
    /// </summary>
    public class SplashViewModel : NotificationObject
    {
        /// <summary>
        /// Started in the constructor; stopped by Start and by ShowSomeMsg.
        /// </summary>
        private readonly DispatcherTimer _timer;
        private RevitVersion _selectedRevitVersion;
        private SecondOption _selectedSecondOption;
        private int _secondsLeft;
        private string _message;
        private string _revitFileName;
        /// <summary>
        /// Both the timer and the command reach Start, so this flag keeps a second call from
        /// launching again.
        /// </summary>
        private bool _canStart = true;

        public SplashViewModel()
        {
            RevitVersions = AddInService.Instance.RevitProducts.Select(p => new RevitVersion(p)).ToList();
            SecondOptions = SecondOption.DefaultSecondOptions;
            // Last start's choice, else the newest version and the first countdown.
            var startInfo = ConfigManager.Instance.StartInfo ?? new StartInfo();
            // A saved choice must match both product type and version; with no installed products
            // the selection is null and Start returns without launching.
            _selectedRevitVersion = RevitVersions.FirstOrDefault(v => v.RevitProduct.Product == startInfo.ProductType
                && v.RevitProduct.Version == startInfo.RevitVersion) ?? RevitVersions.FirstOrDefault();
            // A saved countdown that no option offers falls back to the first option.
            _selectedSecondOption = SecondOptions.FirstOrDefault(o => o.Second == startInfo.Second) ?? SecondOptions.First();
            _secondsLeft = _selectedSecondOption.Second;

            var copyrightInfo = ConfigManager.Instance.CopyrightInfo;
            var projectVersion = ConfigManager.Instance.ProjectVersion;
            Title = copyrightInfo != null ? copyrightInfo.SuiteName : string.Empty;
            Version = projectVersion != null ? projectVersion.Version : string.Empty;

            // The command's enabled state reads CanStart; the CanStart setter raises
            // CanExecuteChanged so bound buttons re-query it.
            StartCommand = new DelegateCommand(Start, () => CanStart);
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        public string Title { get; private set; }

        public string Version { get; private set; }

        public IList<RevitVersion> RevitVersions { get; private set; }

        public IList<SecondOption> SecondOptions { get; private set; }

        public DelegateCommand StartCommand { get; private set; }

        public RevitVersion SelectedRevitVersion
        {
            get { return _selectedRevitVersion; }
            set
            {
                _selectedRevitVersion = value;
                RaisePropertyChanged("SelectedRevitVersion");
            }
        }

        /// <summary>
        /// Choosing another countdown starts it again from the chosen seconds.
        /// </summary>
        public SecondOption SelectedSecondOption
        {
            get { return _selectedSecondOption; }
            set
            {
                _selectedSecondOption = value;
                RaisePropertyChanged("SelectedSecondOption");
                if (value != null)
                {
                    // Going through the property raises its change notification, so the shown
                    // countdown restarts too.
                    SecondsLeft = value.Second;
                }
            }
        }

        public int SecondsLeft
        {
            get { return _secondsLeft; }
            set
            {
                _secondsLeft = value;
                RaisePropertyChanged("SecondsLeft");
            }
        }

        /// <summary>
        /// The model Revit opens; empty starts Revit without one.
        /// </summary>
        public string RevitFileName
        {
            get { return _revitFileName; }
            set
            {
                _revitFileName = value;
                RaisePropertyChanged("RevitFileName");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        public bool CanStart
        {
            get { return _canStart; }
            set
            {
                _canStart = value;
                RaisePropertyChanged("CanStart");
                StartCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Without a valid version configuration the splash only tells so: no countdown, no start.
        /// </summary>
        public void ShowSomeMsg()
        {
            _timer.Stop();
            CanStart = false;
            Message = CommonDataManage.m_strNOVERCONFIG;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // With a 5-second option the ticks give 4, 3, 2, 1, 0 and the fifth calls Start; an
            // option of 0 goes to -1 on the first tick, which the <= test still catches.
            SecondsLeft--;
            if (SecondsLeft <= 0)
            {
                Start();
            }
        }

        private void Start()
        {
            // Stopped before any dialog opens, so no tick runs while Start waits on one.
            _timer.Stop();
            if (!CanStart || SelectedRevitVersion == null)
            {
                return;
            }
            CanStart = false;
            var product = SelectedRevitVersion.RevitProduct;
            // Saved before the update check, so the choice is remembered even when the update
            // window ends the launcher.
            ConfigManager.Instance.SaveStartInfo(new StartInfo
            {
                ProductType = product.Product,
                RevitVersion = product.Version,
                Second = SelectedSecondOption.Second
            });
            // Going to the update release's download ends here; Revit starts once it is installed.
            if (IsUpdateReleaseNeeded(product) && new UpdateReleaseWindow().ShowDialog() == true)
            {
                // Any dialog result other than true goes on to launch the selected product.
                Application.Current.Shutdown();
                return;
            }
            try
            {
                // The add-in is installed before Revit starts, so its manifest is already in the
                // add-in folder when Revit loads.
                AddInService.Instance.Install(product);
                BriraLinUtility.ModifiyRevitRecentFileList(product);
                StartRevit(product);
            }
            catch (Exception ex)
            {
                // A failure in any of the three steps skips the remaining ones and is only shown
                // to the user.
                MessageBox.Show(ex.Message, CommonDataManage.m_strTIP);
            }
            // Reached both after a launch and after an error, so the launcher never stays open
            // past a start attempt.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// A product still marked as needing an update, for which an update link is configured.
        /// </summary>
        private static bool IsUpdateReleaseNeeded(RevitProduct product)
        {
            var updateConfig = ConfigManager.Instance.UpdateConfig;
            // A link counts only when both its product and its Revit version match the product's.
            return product.IsNeedUpdate && updateConfig != null
                && updateConfig.Links.Any(l => l.Product == product.Product && l.RevitVersion == product.Version);
        }

        private void StartRevit(RevitProduct product)
        {
            var startInfo = new ProcessStartInfo(StartSetting.GetRevitExePath(product.InstallLocation));
            if (!string.IsNullOrEmpty(RevitFileName))
            {
                // Quoted so a path with spaces reaches Revit as one argument.
                startInfo.Arguments = string.Format("\"{0}\"", RevitFileName);
            }
            Process.Start(startInfo);
        }
    }
}
