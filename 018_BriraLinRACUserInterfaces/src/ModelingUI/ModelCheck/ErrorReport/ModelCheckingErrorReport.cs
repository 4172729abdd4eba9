using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.View
{
    /// <summary>
    /// The model-check error report of a document: the check results its project model keeps (the
    /// last model check's findings, saved with the project).
    /// </summary>
    public class ModelCheckingErrorReport
    {
        public ModelCheckingErrorReport(Document document)
            : this(GetCheckResults(document), document.Title)
        {
        }

        public ModelCheckingErrorReport(ICheckResultDataManager checkResults, string title)
        {
            Title = title;
            Items = checkResults == null ? new List<CheckResultData>() : checkResults.CheckResultDatas.ToList();
        }

        /// <summary>
        /// The document the report is of.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// One row per finding.
        /// </summary>
        public IList<CheckResultData> Items { get; private set; }

        /// <summary>
        /// The number of findings per check item (its name).
        /// </summary>
        public IDictionary<string, int> CountByCheckItem
        {
            get { return Items.GroupBy(i => i.ErrorBigType ?? string.Empty).ToDictionary(g => g.Key, g => g.Count()); }
        }

        /// <summary>
        /// The check results of the project model of the document (the active one when the document
        /// has none of its own); null when no project model is open.
        /// </summary>
        private static ICheckResultDataManager GetCheckResults(Document document)
        {
            var manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var model = manager.GetRevitModel(new BriraLin.RvtWrapper.DB.Document(document)) ?? manager.ActiveRevitModel;
            return model == null ? null : model.CheckResultDataManager;
        }

        /// <summary>
        /// Makes the findings of a model check the check results of the project model, in place of
        /// the earlier ones.
        /// </summary>
        public static void Store(ICheckResultDataManager checkResults, IEnumerable<ErrorMessage> errorMessages)
        {
            checkResults.Clear();
            foreach (var message in errorMessages)
            {
                var data = new CheckResultData();
                data.ErrorEleUniqueId = message.Element != null ? message.Element.UniqueId : message.Code;
                data.CheckItemCode = message.ErrorLittleType;
                data.ElementName = message.ElementName ?? (message.Element != null ? message.Element.Name : null);
                data.LayerName = message.Level != null ? message.Level.Name : null;
                data.ElementCategory = message.ElementCategory;
                data.ErrorLittleType = message.ErrorLittleType;
                data.ErrorBigType = message.ErrorBigType;
                data.ErrorDescription = message.ErrorDescription;
                data.RelatedEleUniqueIds = (message.RelationElements ?? new List<BriraLin.RvtWrapper.Core.DB.IElement>()).Select(e => e.UniqueId).ToList();
                checkResults.CheckResultDatas.Add(data);
            }
        }
    }
}
