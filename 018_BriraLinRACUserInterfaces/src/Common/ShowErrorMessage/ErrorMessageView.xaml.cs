/*
 * Drives an error-message window whose data context is the imported view model; InitData must run
 * after composition so that property is set. A mouse-down on a topic title first hands the first
 * selected row with an element to LocationElement. Failing that, it loads an assembly from the
 * active client folder and calls its search method by reflection inside a transaction group that
 * is rolled back. The returned index then decides whether the window closes or a message appears.
 * CreateLocalFiles asks for a folder, writes empty files and moves them to a temp folder offered
 * for pasting, while closing disposes and clears every error item.
 */
namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Autodesk.Revit.DB;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;
    using DB = BriraLin.RvtWrapper.DB;
    using RAC.Common;
    using System.IO;
    using Autodesk.Revit.UI;
    using RACCommon = BriraLin.RAC.Common;
    using RACCore = BriraLin.RAC.Core;
    using System.Windows;
    using BriraLin.RAC.UserInterfaces.Common.Helpers;
    using Visibility = System.Windows.Visibility;
    /// <summary>
    /// Interaction logic for ErrorMessageView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ErrorMessageView : BimWindowBase
    {
        private int countNotZeroLines;
        /// <summary>
        /// Backing store for the imported RevitModelManager property; it is used to close open
        /// dialogs before the external search and before local files are written.
        /// </summary>
        private BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager revitModelManager;
        /// <summary>
        /// Set to true just before the window closes itself after a successful or accepted search
        /// result.
        /// </summary>
        private bool closeCompletely;

        /// <summary>
        /// Standart Init
        /// </summary>
        public ErrorMessageView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Filled by MEF composition rather than by the constructor, so it is null until the
        /// container has satisfied imports; InitData and the event handlers depend on it.
        /// </summary>
        [Import]
        public ViewModels.ErrorMessageViewModel ErrorMessageViewModel { get; set; }

        [Import]
        public BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager RevitModelManager
        {
            get
            {
                return this.revitModelManager;
            }

            set
            {
                this.revitModelManager = value;
            }
        }

        /// <summary>
        /// Start init data
        /// </summary>
        public void InitData()
        {
            // Binding is attached here, not in the constructor, because the imported view model
            // does not exist yet when InitializeComponent runs.
            this.DataContext = this.ErrorMessageViewModel;
            // Starts with Expand shown and Collapse hidden, the same button arrangement that
            // Collapse_Click produces.
            ExpandButton.Visibility = Visibility.Visible;
            CollapseButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Click of error
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">MouseButtonEventArgs</param>
        private void TopicTitle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            // Nothing happens when the grid reports no selection collection.
            if (this.c1FlexGrid.SelectedItems != null)
            {
                // Sent to the external search as JSON at the serialization step; the name list is
                // created empty so the serialized object carries an empty array rather than null.
                Common.Sender.Model.IncomingMessage.DictonaryParameters dictonaryParameters = new Common.Sender.Model.IncomingMessage.DictonaryParameters() { ElementParameterNames = new List<Common.Sender.Model.IncomingMessage.ElementParameterName>() };

                try
                {
                    // Only the first selected row that has an element is used: it goes to
                    // LocationElement and the handler returns, so the reflection-based search
                    // below runs only when no selected row carries an element.
                    foreach (var item in this.c1FlexGrid.SelectedItems)
                    {
                        ErrorMessageItemViewModel errorMessageItemViewModel = item as ErrorMessageItemViewModel;
                        if (errorMessageItemViewModel != null && errorMessageItemViewModel.Element != null)
                        {
                            this.LocationElement(errorMessageItemViewModel.ActiveDoc.Application, errorMessageItemViewModel.Element);
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    UIDocument uidoc = this.ErrorMessageViewModel.Uiapp.ActiveUIDocument;
                    // The active client setting is turned into a directory path; the assembly is
                    // expected in that folder.
                    string path = BriraLin.RAC.Common.Helpers.BimConfigUser.ActiveRevitClient.ToString();
                    path = System.IO.Path.Combine(path, "BriraLin_RAC_RVT_BuglAndShow.dll");
                    // If the file is missing or unreadable this throws, and the outer catch ends
                    // the handler silently.
                    byte[] dllAsBytes = System.IO.File.ReadAllBytes(path);
                    int resultLocationIndex = 0;

                    // The search runs only with an open UI document and an assembly file longer
                    // than one byte.
                    if (uidoc != null && dllAsBytes.Length > 1)
                    {
                        // Dialogs are closed and the idling flag is turned off for the duration of
                        // the search; the previous flag value is saved so it can be put back
                        // afterwards.
                        this.RevitModelManager.CloseAllRwDlg();
                        bool currentStartignState = RevitEventHandler.RevitIdling;
                        RevitEventHandler.RevitIdling = false;

                        // The parameters tell the external search where its own assembly lives
                        // and, when the active view is a 3D view, that view's unique id.
                        dictonaryParameters.BimPath = System.IO.Path.GetDirectoryName(path);
                        var view3d = uidoc.Document.ActiveView as Autodesk.Revit.DB.View3D;
                        if (view3d != null)
                        {
                            dictonaryParameters.ActiveElementParameterUnqueIdent = view3d.UniqueId;
                        }

                        string values = JsonSerializeHelper.Serialize(dictonaryParameters);

                        System.Reflection.Assembly asbly = null;
                        // A load failure is reported in a message box.
                        try
                        {
                            asbly = System.Reflection.Assembly.Load(dllAsBytes);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }

                        // The type is created by its full name and the method is looked up by its
                        // exact signature (string, UIDocument, bool); if the method is not found,
                        // an exception is thrown and swallowed by the outer catch.
                        object bug = asbly.CreateInstance("BriraLin.RAC.RVT.BuglAndShow");
                        System.Reflection.MethodInfo mi = bug.GetType().GetMethod("SearchElementInRevit", new Type[] { typeof(string), typeof(Autodesk.Revit.UI.UIDocument), typeof(bool) });

                        if (mi != null)
                        {
                            // The group wraps whatever changes the search makes in the document,
                            // and rolling it back leaves the model as it was.
                            using (Autodesk.Revit.DB.TransactionGroup transGroup = new Autodesk.Revit.DB.TransactionGroup(uidoc.Document, "show"))
                            {
                                transGroup.Start();

                                // One is subtracted from the returned value, so a return of 0
                                // becomes -1 and a return of 5 becomes 4. Example: a return of -1
                                // becomes -2, which skips all handling below.
                                resultLocationIndex = (int)mi.Invoke(bug, new object[] { values, uidoc, false }) - 1;

                                transGroup.RollBack();
                            }

                            if (resultLocationIndex != -2)
                            {
                                this.applyOrNotApplyTransparency(resultLocationIndex);
                            }
                        }
                        else
                        {
                            throw new FileLoadException();
                        }

                        // Restores the idling flag saved before the search.
                        RevitEventHandler.RevitIdling = currentStartignState;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Locatiuon Element
        /// </summary>
        /// <param name="application">current Application</param>
        /// <param name="element">element that need show Me</param>
        public void LocationElement(UIApplication application, BriraLin.RvtWrapper.Core.DB.IElement element)
        {
            // Failures while wrapping the document are swallowed, so this method never throws to
            // the grid handler.
            try
            {
                if (application != null && application.ActiveUIDocument != null)
                {
                    BriraLin.RvtWrapper.Core.DB.IDocument doc = new DB.Document(application.ActiveUIDocument.Document);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With v false the whole body is skipped. With v true it closes dialogs, hides the owning
        /// window and asks for a target folder, and every early return shows that window again.
        /// </summary>
        private void CreateLocalFiles(bool v)
        {
            if (v)
            {
                this.RevitModelManager.CloseAllRwDlg();
                List<String> RwFilesList = new System.Collections.Generic.List<string>();

                System.Windows.Window mainW = System.Windows.Window.GetWindow(this);
                mainW.Hide();
                using (System.Windows.Forms.FolderBrowserDialog dial = new System.Windows.Forms.FolderBrowserDialog())
                {
                    var res = dial.ShowDialog();
                    if (res == System.Windows.Forms.DialogResult.Cancel)
                    {
                        mainW.Show();
                        return;
                    }
                    string path = dial.SelectedPath;

                    bool? alex = false;
                    // For each result entry the name is Value[2] joined with
                    // GenerateName(Value[4]), and the extension is appended after Path.Combine.
                    // Example: folder C:\Out, Value[2] "P1", and GenerateName returning "X" are
                    // checked as C:\Out\P1X.rdb, C:\Out\P1X_Top.rdb and C:\Out\P1X.rvt.
                    foreach (var item in this.ErrorMessageViewModel.TotalDataOutModel.ResultSendGclZaojia)
                    {
                        if (File.Exists(System.IO.Path.Combine(path, item.Value[2] + BriraLin.RAC.Common.Helpers.IOUtilites.GenerateName(item.Value[4])) + ".rdb") ||
                            File.Exists(System.IO.Path.Combine(path, item.Value[2] + BriraLin.RAC.Common.Helpers.IOUtilites.GenerateName(item.Value[4])) + "_Top.rdb") ||
                            File.Exists(System.IO.Path.Combine(path, item.Value[2] + BriraLin.RAC.Common.Helpers.IOUtilites.GenerateName(item.Value[4])) + ".rvt"))
                        {
                            // On the first match found while alex is false, the folder is asked
                            // for again, and later entries are checked against the new path.
                            if (alex == false)
                            {
                                res = dial.ShowDialog();
                                if (res == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    mainW.Show();
                                    return;
                                }

                                path = dial.SelectedPath;
                            }

                            alex = true;
                            RacResultWindow rac = new RacResultWindow();

                            rac = new RacResultWindow();
                            rac.CommandName = String.Format("Создать папку {0}-{1}-{2}", item.Value[2], item.Value[0], item.Value[1]);
                            rac.DetailMessage = "В указанной директории найдены старые документы, переместите файлы в архив или укажите другую директорию";
                            rac.Message = "В указанной директории есть старые документы";
                            rac.ThisStatus = ResultWindowStatus.Error;
                            rac.ExcelPath = String.Format("{0}_", item.Value[2]) + " " + item.Value[1] + "-" + item.Value[0];

                            rac.ShowDialog();

                            // Choosing Repeat resets alex, so the next match asks for a folder
                            // once more.
                            if (rac.ThisResultCommand == ResultWindowsCommand.Repeat)
                            {
                                alex = false;
                            }
                        }
                    }

                    // Files are written only when alex ends true, that is, at least one existing
                    // file was found and the last prompt was not answered with Repeat. Otherwise
                    // the window is shown and nothing is created.
                    if (alex == false)
                    {
                        mainW.Show();
                        return;
                    }

                    // File.Create(...).Close() writes empty files and releases their handles at
                    // once, so they can be moved below. Entries with more than two values get a
                    // .pdf and entries with more than three get a _Top.rdb, both under the same
                    // base name.
                    foreach (var item in this.ErrorMessageViewModel.TotalDataOutModel.ResultSendGclZaojia)
                    {
                        if (item.Value.Length > 2)
                        {
                            string pathh = System.IO.Path.Combine(path, item.Value[2] + BriraLin.RAC.Common.Helpers.IOUtilites.GenerateName(item.Value[4]));
                            pathh += ".pdf";
                            File.Create(pathh).Close();

                            RwFilesList.Add(pathh);
                        }

                        if (item.Value != null && item.Value.Length > 3)
                        {
                            string pathh = System.IO.Path.Combine(path, item.Value[2] + BriraLin.RAC.Common.Helpers.IOUtilites.GenerateName(item.Value[4]));
                            pathh += "_Top.rdb";
                            File.Create(pathh).Close();

                            RwFilesList.Add(pathh);
                        }
                    }

                    // When no file was created, an error result window is shown and the method
                    // stops before touching the temp folder.
                    if (RwFilesList == null || RwFilesList.Count == 0)
                    {
                        RacResultWindow rac = new RacResultWindow();
                        rac.CommandName = String.Format("Создать файлы");
                        rac.DetailMessage = "К отправке не было подготовлено ни одного Excel листа";
                        rac.Message = "Создание локальных файлов было прервано";

                        rac.ThisStatus = ResultWindowStatus.Error;
                        rac.ExcelPath = String.Format("");
                        rac.ShowDialog();

                        mainW.Show();
                        return;
                    }

                    mainW.Show();
                    // The staging folder sits directly under the user's temp path. Its top-level
                    // files are deleted before use, so files left from an earlier run do not end
                    // up in the copy list.
                    var nn = System.IO.Path.GetTempPath() + "TmpTempFolder";
                    Directory.CreateDirectory(nn);
                    Directory.SetAccessControl(nn, new System.Security.AccessControl.DirectorySecurity(nn, System.Security.AccessControl.AccessControlSections.All));

                    var dir = new DirectoryInfo(nn);
                    foreach (FileInfo file in dir.GetFiles()) file.Delete();

                    // The created files are moved out of the chosen folder into staging, keeping
                    // their names.
                    foreach (var fckg in RwFilesList)
                    {
                        File.Move(fckg, nn + "\\" + System.IO.Path.GetFileName(fckg));
                    }

                    RacResultWindow racss = new RacResultWindow();
                    racss.CommandName = String.Format("Создать файлы");
                    racss.DetailMessage = string.Format("Создание локальных файлов завершено. {0} откройте указанную папку. {0}Для вставки файлов в оглавление изделия, скопируйте и вставьте предложенные файлы в указанную на ЭСМ93 директорию проекта", Environment.NewLine);
                    racss.Message = "Создание локальных файлов оболочки завершено";
                    racss.ExcelPath = nn;

                    // The result window gets the staging folder as source, the chosen folder as
                    // target, and the full staged paths as its copy list.
                    racss.CutAndPasteEnable = true;
                    racss.SetCutPath = nn;
                    racss.SetPastePath = path;

                    var t = new System.Collections.Specialized.StringCollection();
                    foreach (var ff in RwFilesList)
                    {
                        t.Add(System.IO.Path.Combine(nn, System.IO.Path.GetFileName(ff)));
                    }

                    racss.CopyFileList = t;
                    racss.ThisStatus = ResultWindowStatus.OK;
                    racss.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Handles the result of locating an element
        /// </summary>
        /// <param name="resultIndex">result index</param>
        private void applyOrNotApplyTransparency(int resultIndex)
        {
            // Mapping after the minus-one shift: 0 or more (search returned 1 or more) and -3
            // (returned -2) close the window. -4 shows the elevated-element message, and -1 and -5
            // show the model-pass message; any other value does nothing.
            if (resultIndex >= 0 || resultIndex == -3)
            {
                this.closeCompletely = true;
                this.Close();
            }
            else if (resultIndex == -4)
            {
                System.Windows.MessageBox.Show(BriraLin.RAC.UserInterfaces.Properties.NotificationStrings.NoElementElevatedError);
            }
            else if (resultIndex == -1)
            {
                System.Windows.MessageBox.Show(BriraLin.RAC.UserInterfaces.Properties.NotificationStrings.NoElementForPassInModelError);
            }
            else if (resultIndex == -5)
            {
                System.Windows.MessageBox.Show(BriraLin.RAC.UserInterfaces.Properties.NotificationStrings.NoElementForPassInModelError);
            }
        }

        private void Expand_Click(object sender, RoutedEventArgs e)
        {
            // Showing the grid swaps the buttons so exactly one of Expand and Collapse is visible.
            c1FlexGrid.Visibility = Visibility.Visible;
            ExpandButton.Visibility = Visibility.Collapsed;
            CollapseButton.Visibility = Visibility.Visible;
        }

        private void Collapse_Click(object sender, RoutedEventArgs e)
        {
            // Hiding the grid restores the arrangement set by InitData.
            c1FlexGrid.Visibility = Visibility.Collapsed;
            ExpandButton.Visibility = Visibility.Visible;
            CollapseButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Once error windows hides, we clear all error messages
        /// in the view model
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Each error item is disposed before the collection is cleared, so the view model is
            // empty the next time the window is filled.
            if (this.ErrorMessageViewModel != null && this.ErrorMessageViewModel.ErrorMessageCollection != null)
            {
                foreach (var errItem in this.ErrorMessageViewModel.ErrorMessageCollection)
                {
                    errItem.Dispose();
                }

                this.ErrorMessageViewModel.ErrorMessageCollection.Clear();
            }

            try
            {
                // The check needs a non-null first result array with more than four values before
                // CreateLocalFiles is called, and any exception here is swallowed so closing
                // always goes on.
                if (this.ErrorMessageViewModel.TotalDataOutModel != null && this.ErrorMessageViewModel.TotalDataOutModel.ResultSendGclZaojia.Count > 0 && this.ErrorMessageViewModel.TotalDataOutModel.ResultSendGclZaojia.Values.First() != null && this.ErrorMessageViewModel.TotalDataOutModel.ResultSendGclZaojia.Values.First().Length > 4)
                {
                    this.CreateLocalFiles(false);
                }
            }
            catch (Exception)
            {
            }

            // The base class is called last, after the view model has been emptied.
            base.OnClosing(e);
        }
    }
}
