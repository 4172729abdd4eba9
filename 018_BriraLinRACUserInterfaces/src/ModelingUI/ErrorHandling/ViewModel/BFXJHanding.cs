using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.ViewModel
{
    /// <summary>
    /// Which check found the faulty components: unused layers, or components that intersect.
    /// </summary>
    public enum CheckType
    {
        IntersectCheck,
        LayerCheck
    }

    /// <summary>
    /// A faulty component a check found.
    /// </summary>
    public class BFXJErrorRow
    {
        public BFXJErrorRow(Element element, string description)
        {
            this.ElementId = element.Id;
            this.Name = element.Name;
            this.CategoryName = element.Category == null ? string.Empty : element.Category.Name;
            this.Description = description;
        }

        public ElementId ElementId { get; private set; }

        public string Name { get; private set; }

        public string CategoryName { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>
    /// The handling of a check's faulty components in the document: the rows of each check, the
    /// check's report, and deleting the components or handing them to the user to repair.
    /// </summary>
    public class BFXJHanding
    {
        public BFXJHanding()
        {
            this.IntersectRows = new ObservableCollection<BFXJErrorRow>();
            this.UnusefulLayerRows = new ObservableCollection<BFXJErrorRow>();
        }

        public CheckType CheckType { get; set; }

        /// <summary>
        /// The report file the check wrote.
        /// </summary>
        public string ReportPath { get; set; }

        private Document document;

        /// <summary>
        /// The document the components are in: the current project's unless one is given.
        /// </summary>
        public Document Document
        {
            get { return this.document ?? DocumentService.Instance.CurrentDocument; }
            set { this.document = value; }
        }

        public ObservableCollection<BFXJErrorRow> IntersectRows { get; private set; }

        public ObservableCollection<BFXJErrorRow> UnusefulLayerRows { get; private set; }

        /// <summary>
        /// The components of the current check's rows.
        /// </summary>
        public IList<ElementId> AllDeleteElements
        {
            get { return this.Rows.Select(r => r.ElementId).ToList(); }
        }

        /// <summary>
        /// Intersecting components can be deleted once the intersect check has found some.
        /// </summary>
        public bool IsDeleteIntersectElementsEnabled
        {
            get { return this.CheckType == CheckType.IntersectCheck && this.IntersectRows.Count > 0; }
        }

        private ObservableCollection<BFXJErrorRow> Rows
        {
            get { return this.CheckType == CheckType.LayerCheck ? this.UnusefulLayerRows : this.IntersectRows; }
        }

        /// <summary>
        /// Deletes the components of the rows from the document once the user confirms; gives
        /// the user's answer.
        /// </summary>
        public MessageBoxResult DeleteErrorElement(IList rows)
        {
            var errors = rows.OfType<BFXJErrorRow>().ToList();
            if (errors.Count == 0 || this.Document == null)
                return MessageBoxResult.None;
            var result = MessageBox.Show(string.Format("删除所选的{0}个构件？", errors.Count), "删除构件", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result != MessageBoxResult.OK)
                return result;
            using (var transaction = new Transaction(this.Document, "删除错误构件"))
            {
                transaction.Start();
                this.Document.Delete(errors.Select(r => r.ElementId).Where(id => this.Document.GetElement(id) != null).ToList());
                transaction.Commit();
            }
            foreach (var error in errors)
                this.Rows.Remove(error);
            return result;
        }

        /// <summary>
        /// Selects the components of the rows for the user to repair once the user agrees; gives
        /// the user's answer.
        /// </summary>
        public MessageBoxResult RepairElemntByUser(IList rows)
        {
            var errors = rows.OfType<BFXJErrorRow>().ToList();
            if (errors.Count == 0 || this.Document == null)
                return MessageBoxResult.None;
            var result = MessageBox.Show(string.Format("所选的{0}个构件交给用户修复，将在模型中选中。", errors.Count), "修复构件", MessageBoxButton.OKCancel, MessageBoxImage.Information);
            if (result == MessageBoxResult.OK)
                new UIDocument(this.Document).Selection.SetElementIds(errors.Select(r => r.ElementId).ToList());
            return result;
        }
    }
}
