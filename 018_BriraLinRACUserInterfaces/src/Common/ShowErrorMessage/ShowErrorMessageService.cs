/*
 * Shows model-check and layer-synchronization errors in Revit and exports check results to an HTML
 * report. The Show methods raise the shared IsWaitContextIdling flag, refresh the view model's
 * synchronized items and defer opening the error view to a one-shot ViewActivated handler.
 * execIdlingMethod, attached by RunIdling, consumes that flag on a later Idling tick, asks the
 * server for layer state, and either adds one message per layer or clears and rechecks.
 * SaveModelCheckResults copies an HTML template next to the assembly, fills its placeholders,
 * saves it and opens it. All paths share the singleton idling state and one ErrorMessageViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.ClientLoader;
using BriraLin.RAC.Core.Core.AuthDataManager;
using BriraLin.RAC.Core.Core.Globales;
using BriraLin.RAC.Core.Core.Idling;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Server;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.Views;
using BriraLin.RAC.UserInterfaces.Properties;
using Microsoft.Win32;
using BriraLin.Services.Data.Contracts.DataEntities;
using RAC.UI.Request.GetData;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    /// <summary>
    /// Shared creation policy gives one instance per MEF container, so every importer sees the same
    /// view model, idling subscriptions and flags below.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IShowErrorMessageService))]
    public class ShowErrorMessageService : IShowErrorMessageService
    {
        /// <summary>
        /// Set by MEF through the imported property and used only by SaveModelCheckResults to fetch
        /// check results.
        /// </summary>
        private IRevitModelManager _revitModelManager;

        /// <summary>
        /// Starts as ErrorMessageViewModel.Instance from the constructor; MEF sets property imports
        /// after construction, so once composition runs the imported instance replaces it.
        /// </summary>
        private ErrorMessageViewModel _errorMessageViewModel;

        [Import]
        private IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        [Import]
        private ErrorMessageViewModel ErrorMessageView
        {
            get { return _errorMessageViewModel; }
            set { _errorMessageViewModel = value; }
        }

        /// <summary>
        /// Idling handler attached by RunIdling. It works only on a tick where a Show method left
        /// IsWaitContextIdling true and no synchronization check is pending, and it clears the flag
        /// first, so each raised flag yields one server request.
        /// </summary>
        private void execIdlingMethod(object sender, IdlingEventArgs e)
        {
            var uiapp = sender as UIApplication;
            try
            {
                if (!UIApplicationIdling.Instance.NeedToCheckSynchronizedItem && UIApplicationIdling.Instance.IsWaitContextIdling)
                {
                    UIApplicationIdling.Instance.IsWaitContextIdling = false;
                    // SystemIdRevitModel is read with .Value, so a null model id throws here and
                    // ends in the message box below.
                    var dataModel = RevitServerMain.GetProjectData(UIApplicationIdling.Instance.SystemIdRevitModel.Value,
                                                            AuthDataMng.AuthData.UserName,
                                                            AuthDataMng.AuthData.UserPassword);
                    var request = new GetSynchronizeLayerState(dataModel);
                    request.Run();

                    // Raising NeedToCheckSynchronizedItem makes later ticks skip this block while
                    // it stays true; each returned layer becomes one message with RevitElementID
                    // -1 and the layer name as element name.
                    if (request.Layers.Count != 0)
                    {
                        UIApplicationIdling.Instance.NeedToCheckSynchronizedItem = true;

                        foreach (Layer layer in request.Layers)
                        {
                            var message = new ErrorMessageItemViewModel
                            {
                                ShortErrorMessage = Resources.LayerDoesNotAllowed,
                                FullErrorMessage = Resources.LayerDoesNotAllowed + " " + layer.Name + ".",
                                ErrorMessageType = ErrorMessageType.LayerDoesNotAllowed,
                                Element = new ModelCheckElement
                                {
                                    RevitElementID = -1,
                                    Name = layer.Name
                                }
                            };
                            _errorMessageViewModel.Messages.Add(message);
                        }
                    }
                    else
                    {
                        // With no layers returned, old messages are dropped and the view model
                        // rechecks synchronized items with the UIApplication that raised the
                        // event.
                        _errorMessageViewModel.Messages.Clear();
                        _errorMessageViewModel.NeedToCheckSynchronizedItem = true;
                        _errorMessageViewModel.CheckSynchronizedItemsNow(uiapp);
                    }
                }
            }
            catch (Exception message)
            {
                MessageBox.Show(message.Message, Resources.Error, MessageBoxButton.OK);
            }
            finally
            {
                // Runs after both branches and after a failure, so a failed server call does not
                // leave the flag set for the next tick.
                UIApplicationIdling.Instance.IsWaitContextIdling = false;
            }
        }

        /// <summary>
        /// Выполняет сохранение результатов проверки модели
        /// </summary>
        public void SaveModelCheckResults()
        {
            try
            {
                // Raised for the whole export and reset in finally, which also covers the early
                // return on null results and the return after a failed template copy.
                UIApplicationIdling.Instance.IsWaitContextIdling = true;
                var checkResultData = _revitModelManager.GetModelSystemCheckResults();

                if (checkResultData == null) return;

                // Together the two filters keep elements that have at least one layer and whose
                // layers are all visible: an element with no layers fails Exists, and one with
                // layers {visible, hidden} passes Exists but fails All.
                checkResultData.CheckRevitElements =
                    checkResultData.CheckRevitElements.Where(e => e.Layers.Exists(l => l.IsVisible)).ToList();
                checkResultData.CheckRevitElements =
                    checkResultData.CheckRevitElements.Where(e => e.Layers.All(l => l.IsVisible)).ToList();

                // Default name is track_of_errors_ plus the current time in dd-MM-yy HH-mm form;
                // ShowDialog returns a nullable bool whose Value is true only when the user
                // confirms.
                var saveDialog = new SaveFileDialog
                {
                    AddExtension = true,
                    DefaultExt = "html",
                    Filter =
                        "*.html|*.html",
                    FileName = "track_of_errors" + "_" + DateTime.Now.ToString("dd-MM-yy HH-mm")
                };
                if (saveDialog.ShowDialog().Value)
                {
                    try
                    {
                        // default.html is taken from the UI folder beside this assembly and
                        // overwrites any file at the chosen path; that copy is then edited in
                        // place.
                        File.Copy(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UI\\default.html", saveDialog.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("{1} {0}.\r\n {2}.", saveDialog.FileName, Resources.NotNotificationsTitle, ex.Message),
                            Resources.ErrorMessage, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    string errors = "";
                    string lblMarker = "<span class=\"lblMarker\">";
                    string tdMarker = "</td><td align=\"center\" valign=\"middle\" style=\"font-weight:bold;\">";

                    // Builds the body rows: per element its Revit id, then each HTML-encoded layer
                    // name, a cell close, then one label and bold cell per error message; ids come
                    // from ToString while names and messages are encoded.
                    checkResultData.CheckRevitElements.ForEach(errEl =>
                    {
                        errors += Resources.Element + ": " + errEl.RevitElement.Id.ToString() + "&nbsp;&nbsp;&nbsp;&nbsp;";

                        errEl.Layers.ForEach(laydata =>
                        {
                            errors += Resources.Layer + ": " + WebUtility.HtmlEncode(laydata.Name);
                        });

                        errors += "</td>";

                        errEl.ErrorMessages.ForEach(errMes =>
                        {
                            errors += lblMarker + (errors == "" ? "ok</span>" : "ERROR!</span>") + tdMarker + WebUtility.HtmlEncode(errMes.ShortErrorMessage) + "</td>";
                        });
                    });

                    string html = File.ReadAllText(saveDialog.FileName);

                    // Each Errors entry acts as a placeholder in the template and is replaced by a
                    // labelled cell holding its encoded text; the entry "_" + StringWord4 instead
                    // replaces the "_" + StringWord1 placeholder, and only "_" + StringWord1
                    // itself gets the StringWord2 label, all others StringWord3.
                    checkResultData.Errors.ForEach(error =>
                    {
                        html = html.Replace((error == ("_" + Resources.StringWord4)) ? "_" + Resources.StringWord1 : error,
                            lblMarker + (error == "_" + Resources.StringWord1 ? Resources.StringWord2 : Resources.StringWord3) + ":</span>" + tdMarker + WebUtility.HtmlEncode(error) + "</td>");
                    });

                    // StringWord5 marks the report timestamp, written as HH:mm dd.MM.yyyy;
                    // StringWord6 marks where the element rows go.
                    html = html.Replace(Resources.StringWord5, DateTime.Now.ToString("HH:mm dd.MM.yyyy"));
                    html = html.Replace(Resources.StringWord6, errors);

                    if (!File.ReadAllText(saveDialog.FileName).Contains(((File.Exists(saveDialog.FileName)) ? Resources.StringWord6 : "<!--")))
                    {
                        html = html.Replace(File.ReadAllText(saveDialog.FileName),
                            File.ReadAllText(saveDialog.FileName).Substring(File.ReadAllText(saveDialog.FileName).IndexOf("<!--"),
                                File.ReadAllText(saveDialog.FileName).IndexOf(Resources.StringWord6) -
                                File.ReadAllText(saveDialog.FileName).IndexOf("<!--")));
                    }

                    // Overwrites the copied template with the filled page.
                    File.WriteAllText(saveDialog.FileName, html);

                    try
                    {
                        // Opens the saved report through the shell; a failure here is only
                        // reported, as the file is already written.
                        System.Diagnostics.Process.Start(saveDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("{1} {0}.\r\n {2}.", saveDialog.FileName, Resources.NotNotificationsTitle, ex.Message),
                            Resources.ErrorMessage, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            finally
            {
                UIApplicationIdling.Instance.IsWaitContextIdling = false;
            }
        }

        /// <summary>
        /// Показывает ошибки по принятому списку ошибок
        /// </summary>
        /// <param name="errorMessages"></param>
        /// <param name="uiApplication"></param>
        public void ShowErrorMessagesByModelCheck(IList<ErrorMessage> errorMessages,
                                                  UIApplication uiApplication)
        {
            try
            {
                // Set before and again after CheckSynchronizedItemsNow, so it is true when this
                // method returns whatever that call leaves; execIdlingMethod clears it later, or
                // the catch below on failure.
                UIApplicationIdling.Instance.IsWaitContextIdling = true;
                _errorMessageViewModel.CheckSynchronizedItemsNow(uiApplication);
                UIApplicationIdling.Instance.IsWaitContextIdling = true;

                // Declared null first so the lambda can refer to itself; removing itself on entry
                // makes it run for the next ViewActivated only.
                EventHandler<ViewActivatedEventArgs> handler = null;
                handler = (s, ex) =>
                {
                    UIHostApplication.Instance.Application.ViewActivated -= handler;

                    foreach (var error in errorMessages)
                    {
                        // Errors are appended to the shared view model each time this handler
                        // fires, before the view is built for the newly active view.
                        _errorMessageViewModel.Errors.Add(new Error
                        {
                            ErrorId = error.Id,
                            ErrorDescribe = error.ShortErrorMessage
                        });
                    }

                    ShowErrorMessages(_errorMessageViewModel.GetCurrentErrorMessages(ex.CurrentActiveView));
                };
                // Subscribing is the last step, so a failure earlier in the try never leaves the
                // handler attached.
                UIHostApplication.Instance.Application.ViewActivated += handler;
            }
            catch
            {
                UIApplicationIdling.Instance.IsWaitContextIdling = false;
                // Only the flag is undone; the original exception is rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// Показывает ошибки по проекту
        /// </summary>
        public void ShowErrorMessagesByProjectData(UIApplication uiApplication)
        {
            try
            {
                // Same sequence as ShowErrorMessagesByModelCheck minus adding errors: the view
                // opened on the next activation shows what the view model already holds for that
                // view.
                UIApplicationIdling.Instance.IsWaitContextIdling = true;
                _errorMessageViewModel.CheckSynchronizedItemsNow(uiApplication);
                UIApplicationIdling.Instance.IsWaitContextIdling = true;
                EventHandler<ViewActivatedEventArgs> handler = null;
                handler = (s, ex) =>
                {
                    UIHostApplication.Instance.Application.ViewActivated -= handler;
                    ShowErrorMessages(_errorMessageViewModel.GetCurrentErrorMessages(ex.CurrentActiveView));
                };
                UIHostApplication.Instance.Application.ViewActivated += handler;
            }
            catch
            {
                UIApplicationIdling.Instance.IsWaitContextIdling = false;
                throw;
            }
        }

        public void CancelIdling(UIApplication uiApplication)
        {
            // Removes one subscription; C# events keep duplicates, so each RunIdling call needs a
            // matching CancelIdling.
            uiApplication.Idling -= execIdlingMethod;
        }

        public void RunIdling(UIApplication uiApplication)
        {
            uiApplication.Idling += execIdlingMethod;
        }

        public ShowErrorMessageService()
        {
            // Gives the field a value even when the service is created outside the MEF container,
            // where no import is applied.
            _errorMessageViewModel = ErrorMessageViewModel.Instance;
        }

        private void ShowErrorMessages(IList<ErrorMessageItemViewModel> errorMessagesItems)
        {
            // Each call creates a new view, so separate activations open separate views.
            new ErrorMessageView(errorMessagesItems).Show();
        }
    }
}
