using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage;
using BriraLin.RAC.UserInterfaces.ModelingUI.View;
using Microsoft.Win32;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Models
{
    /// <summary>
    /// The model check's error messages in this product: the findings become the check results of
    /// the project model (saved with the project) and the error report shows them. The work is done
    /// at once; nothing waits for Revit's idling.
    /// </summary>
    [Export(typeof(IShowErrorMessageService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModelCheckResultService : IShowErrorMessageService
    {
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        public void ShowErrorMessagesByModelCheck(IList<ErrorMessage> errorMessages, UIApplication uiApp)
        {
            ModelCheckingErrorReport.Store(RevitModelManager.ActiveRevitModel.CheckResultDataManager, errorMessages);
            ShowErrorMessagesByProjectData(uiApp);
        }

        public void ShowErrorMessagesByProjectData(UIApplication uiApp)
        {
            var report = new ModelCheckingErrorReport(uiApp.ActiveUIDocument.Document);
            new ModelCheckErrorReport(report).ShowDialog();
        }

        public void CancelIdling(UIApplication uiApp)
        {
        }

        public void RunIdling(UIApplication uiApp)
        {
        }

        /// <summary>
        /// Writes the project model's check results to a text file the user names (one line per
        /// finding, tab-separated).
        /// </summary>
        public void SaveModelCheckResults()
        {
            var results = RevitModelManager.ActiveRevitModel.CheckResultDataManager.CheckResultDatas;
            var dialog = new SaveFileDialog { AddExtension = true, DefaultExt = "txt", Filter = "*.txt|*.txt", FileName = "模型检查结果" };
            if (dialog.ShowDialog() != true) return;
            File.WriteAllLines(dialog.FileName, results.Select(r => string.Join("\t", r.LayerName, r.ElementCategory, r.ElementName,
                r.ErrorEleUniqueId, r.ErrorBigType, r.ErrorDescription)));
        }
    }
}
