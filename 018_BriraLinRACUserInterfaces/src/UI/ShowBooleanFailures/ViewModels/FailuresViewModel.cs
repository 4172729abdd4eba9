/*
 * Presents the boolean failures held by an injected IBooleanFailedSolidManager as a list of
 * FailureItemViewModel and offers three commands: navigate to the selected failure in a separate
 * window, export the list to an .xls or .csv file, and close the view. The constructor creates the
 * list first, then the commands, then fills the list from the manager and subscribes to logout.
 * FailuresView is assigned from outside and must be set before the navigate or export commands
 * run, since both call into it; closing and logout check it for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class FailuresViewModel
    {
        private readonly IBooleanFailedSolidManager booleanFailedSolidManager;

        /// <summary>
        /// Created once in the constructor and never replaced. It stays empty when the manager
        /// reports no failures, which keeps Export and Close disabled.
        /// </summary>
        public IList<FailureItemViewModel> FailureItems { get; private set; }

        public FailuresView FailuresView { get; set; }

        public ICommand ShowSolidInfoCommand { get; private set; }

        public ICommand ExportCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Set by the bound list; the navigate command is enabled only while it is non-null.
        /// </summary>
        public FailureItemViewModel SelectedFailureItem { get; set; }

        [ImportingConstructor]
        public FailuresViewModel(IBooleanFailedSolidManager bfsManager)
        {
            FailureItems = new List<FailureItemViewModel>();
            booleanFailedSolidManager = bfsManager;
            InitializeCommands();
            InitializeCloseCommand();
            LoadFailureItems();
            InitializeDocumentInfo();
            SubscribeLogout();
        }

        private void InitializeCommands()
        {
            this.ShowSolidInfoCommand = new DelegateCommand<object>(
                delegate(object parameter)
                {
                    // An item whose UniqueId equals uint.MaxValue is ignored: the view is not
                    // hidden and nothing opens.
                    uint uniqueId = this.SelectedFailureItem.UniqueId;
                    if (uniqueId != 4294967295u)
                    {
                        // Hidden before the wait; this method shows the view again only if the
                        // wait times out.
                        this.FailuresView.Hide();
                        int num = 0;
                        // Waits up to about eleven seconds, on the UI thread, for the bottom
                        // position to be filled in. If it is still null after that, the dialog is
                        // shown again and nothing else happens.
                        while (!this.SelectedFailureItem.OneSolidInfo.FailurePosition.BottomPosition.HasValue)
                        {
                            Thread.Sleep(1000);
                            if (num == 10)
                            {
                                break;
                            }
                            num++;
                        }
                        if (!this.SelectedFailureItem.OneSolidInfo.FailurePosition.BottomPosition.HasValue)
                        {
                            this.FailuresView.Show();
                            return;
                        }
                        BriraLin.RAC.Core.Core.XYZ position;
                        // The default target is the element's own location. It is replaced by the
                        // top position only when the bottom position is zero length.
                        position = uniqueId.GetElementLocation();
                        double distance;
                        // With a zero-length bottom, the distance is measured from the top
                        // position to (-1, -1, 1) shifted by the document offset. Otherwise it is
                        // the distance from bottom to top.
                        if (this.SelectedFailureItem.OneSolidInfo.FailurePosition.BottomPosition.Value.IsZeroLength() == true)
                        {
                            position = this.SelectedFailureItem.OneSolidInfo.FailurePosition.TopPosition.Value;
                            distance = BriraLin.RAC.Core.Core.XYZ.Distance(this.SelectedFailureItem.OneSolidInfo.FailurePosition.TopPosition.Value, BriraLin.RAC.Core.Core.XYZ.Add(new BriraLin.RAC.Core.Core.XYZ(-1.0, -1.0, 1.0), this.SelectedFailureItem.OneSolidInfo.DocumentOffsetXYZ));
                        }
                        else
                        {
                            distance = BriraLin.RAC.Core.Core.XYZ.Distance(this.SelectedFailureItem.OneSolidInfo.FailurePosition.BottomPosition.Value, this.SelectedFailureItem.OneSolidInfo.FailurePosition.TopPosition.Value);
                        }

                        // The chosen position is shifted by the document offset. The navigation
                        // view model then receives a document from ReCreateNeedDocument, this
                        // target and the distance.
                        BriraLin.RAC.Core.Core.XYZ target = BriraLin.RAC.Core.Core.XYZ.Add(position, this.SelectedFailureItem.OneSolidInfo.DocumentOffsetXYZ);
                        FailureNavigationViewModel navigationViewModel = new FailureNavigationViewModel(this.ReCreateNeedDocument(), target, distance, 1250f);
                        navigationViewModel.FailureItemViewModel = this.SelectedFailureItem;
                        FailureNavigationWindow failureNavigationWindow;
                        // The window gets this view model and the hidden list view, and it reaches
                        // the selected item through the navigation view model. RvtFailureHandle is
                        // then told to raise "ShowFailureView".
                        failureNavigationWindow = new FailureNavigationWindow(this, this.FailuresView);
                        failureNavigationWindow.DataContext = navigationViewModel;
                        failureNavigationWindow.Show();
                        Singleton<RvtFailureHandle>.Instance.Raise("ShowFailureView");
                    }
                },
                delegate(object parameter)
                {
                    return this.SelectedFailureItem != null;
                });
            this.ExportCommand = new DelegateCommand<object>(delegate(object parameter)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog;
                saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "Excel File|*.xls|csv File|*.csv";
                System.Windows.Forms.SaveFileDialog dialog = saveFileDialog;
                FileStream fileStream = null;
                // Runs only when the dialog returns OK with a non-empty name; cancelling writes
                // nothing.
                if (!(dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) && !string.IsNullOrEmpty(dialog.FileName))
                {
                    FileFormat fileFormat;
                    // The extension test is case-sensitive: "report.xls" gives Excel, while
                    // "report.XLS", "report.csv" or any other extension gives Csv.
                    if (Path.GetExtension(dialog.FileName) == ".xls")
                    {
                        fileFormat = FileFormat.Excel;
                    }
                    else
                    {
                        fileFormat = FileFormat.Csv;
                    }
                    FileFormat type = fileFormat;
                    // The first row is the header for the chosen format, followed by one row per
                    // item. The rows are read from FailuresView.FailureItems; this view model's
                    // own FailureItems list only decides whether the command is enabled.
                    List<IList<string>> list = new List<IList<string>>();
                    list.Add(this.FailuresView.FailureItems.GetExportHeaders(type));
                    list.AddRange(this.FailuresView.FailureItems.ToList<FailureItemViewModel>().ConvertAll<IList<string>>(delegate(FailureItemViewModel item)
                    {
                        DataExportHelper dataExporthelper;
                        FileFormat itemFileFormat;
                        dataExporthelper = DataExportHelper.Instance;
                        itemFileFormat = type;
                        return dataExporthelper.GenerateDataList<FailureItemViewModel>(item, itemFileFormat);
                    }));
                    MessageBoxResult messageBoxResult;
                    MessageBoxResult messageBoxResult2;
                    if (type == FileFormat.Excel)
                    {
                        // FileMode.Create overwrites an existing file, and the finally block
                        // disposes the stream even if NPOIHelper.Export throws.
                        fileStream = new FileStream(dialog.FileName, FileMode.Create);
                        try
                        {
                            NPOIHelper.Export(list, string.Empty, fileStream);
                        }
                        finally
                        {
                            if (fileStream != null)
                            {
                                fileStream.Dispose();
                            }
                        }
                        // After writing, Yes opens the file with Process.Start, and any other
                        // answer copies the file path to the clipboard. The CSV branch below does
                        // the same.
                        messageBoxResult = NotificationService.Instance.ShowMessageBoxAndMessageBoxResult(true, LanguageRepository.Instance.GetLanguageString("CONTROLS_CENTER_CONTROLATTRIBUTE_FAILUREVIEWMODEL_6_STR"), LanguageRepository.Instance.GetLanguageString("COMPONENTMANAGEMENT_EXTREMHEIGHT_WARNINGS_WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                        if (messageBoxResult == MessageBoxResult.Yes)
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(dialog.FileName));
                        }
                        else
                        {
                            System.Windows.Clipboard.SetDataObject(dialog.FileName);
                        }
                    }
                    else
                    {
                        // CreateSheet is called once for each row, header included, and the using
                        // block disposes CsvHelper after the last row.
                        using (CsvHelper csvHelper = new CsvHelper(dialog.FileName))
                        {
                            list.ForEach(delegate(IList<string> data)
                            {
                                csvHelper.CreateSheet(data);
                            });
                        }
                        messageBoxResult2 = NotificationService.Instance.ShowMessageBoxAndMessageBoxResult(true, LanguageRepository.Instance.GetLanguageString("CONTROLS_CENTER_CONTROLATTRIBUTE_FAILUREVIEWMODEL_6_STR"), LanguageRepository.Instance.GetLanguageString("COMPONENTMANAGEMENT_EXTREMHEIGHT_WARNINGS_WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                        if (messageBoxResult2 == MessageBoxResult.Yes)
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(dialog.FileName));
                        }
                        else
                        {
                            System.Windows.Clipboard.SetDataObject(dialog.FileName);
                        }
                    }
                }
            }, delegate(object parameter)
            {
                return this.FailureItems != null && this.FailureItems.Count > 0;
            });
        }

        private void InitializeCloseCommand()
        {
            this.CloseCommand = new DelegateCommand<object>(
                delegate(object parameter)
                {
                    if (this.FailuresView != null)
                    {
                        this.FailuresView.Close();
                    }
                },
                delegate(object parameter)
                {
                    // Close uses the same rule as Export, so it is disabled when there are no
                    // failures. Execute itself tolerates a view that was never assigned.
                    return this.FailureItems != null && this.FailureItems.Count > 0;
                });
        }

        private void LoadFailureItems()
        {
            // Clearing first keeps a repeated call from duplicating items; a null Failures leaves
            // the list empty.
            this.FailureItems.Clear();
            if (booleanFailedSolidManager.Failures != null)
            {
                booleanFailedSolidManager.Failures.ToList<BooleanFailedSolidInfo>().ConvertAll<FailureItemViewModel>(delegate(BooleanFailedSolidInfo booleanFailedSolidInfo)
                {
                    return new FailureItemViewModel(booleanFailedSolidInfo);
                }).ForEach(delegate(FailureItemViewModel failureItem)
                {
                    FailureItemViewModel itemViewModel;
                    itemViewModel = failureItem;
                    // Each item gets a handler that calls RvtFailureHandle.ShowFailure when its
                    // "Correct" property changes while the item is selected. Changes on unselected
                    // items, or to other properties, are ignored.
                    itemViewModel.PropertyChanged += delegate(object obj, System.ComponentModel.PropertyChangedEventArgs eventArgs)
                    {
                        FailureItemViewModel changedItem = (FailureItemViewModel)obj;
                        if (eventArgs.PropertyName == "Correct" && changedItem.IsSelected)
                        {
                            Singleton<RvtFailureHandle>.Instance.ShowFailure(changedItem);
                        }
                    };
                    this.FailureItems.Add(itemViewModel);
                });
            }
        }

        private void InitializeDocumentInfo()
        {
            RvtDocInfo item;
            item = new RvtDocInfo
            {
                Document = booleanFailedSolidManager.Document,
                DocumentName = booleanFailedSolidManager.DocumentName,
                DbDocument = booleanFailedSolidManager.DbDocument,
                ModelGroup = booleanFailedSolidManager.ModelGroup
            };
            RvtDocInfo[] array = new RvtDocInfo[1]
            {
                item
            };
        }

        private void SubscribeLogout()
        {
            // The event manager is checked once, at construction. If it is absent then, no logout
            // subscription is ever made and the view stays open on logout.
            if (Singleton<IEventManager>.Instance != null)
            {
                // On the "Logout" event the view is closed, if one has been assigned.
                Singleton<IEventManager>.Instance.GetEvent<IOrLogin>("Logout").Subscribe(delegate(ILogLogoutPublishData publishData)
                {
                    if (this.FailuresView != null)
                    {
                        this.FailuresView.Close();
                    }
                });
            }
        }
    }
}
