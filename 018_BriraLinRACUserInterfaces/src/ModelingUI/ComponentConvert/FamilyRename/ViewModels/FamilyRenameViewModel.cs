using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels
{
    /// <summary>
    /// 族重命名主界面ViewModel: the element types of the document's placed elements by category and
    /// family; the ticked families' types are the rows, renamed by an operation on their names
    /// (rename to, replace, add, delete a text), in place or as a duplicate type the elements move to.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FamilyRenameViewModel : NotificationObject
    {
        private readonly Document document;
        private readonly List<FamilyItemViewModel> allItems = new List<FamilyItemViewModel>();
        private Operation operation = Operation.Rename;
        private RenameMode renameMode = RenameMode.Modify;
        private string oldText = string.Empty;
        private string newText = string.Empty;

        [ImportingConstructor]
        public FamilyRenameViewModel(IRevitModelManager revitModelManager)
            : this(revitModelManager.Document is BriraLin.RvtWrapper.DB.Document ? ((BriraLin.RvtWrapper.DB.Document)revitModelManager.Document).RvtDocument : null)
        {
        }

        public FamilyRenameViewModel(Document document)
        {
            this.document = document;
            this.FamilyRootViewModel = new FamilyRootViewModel();
            this.FamilyItems = new ObservableCollection<FamilyItemViewModel>();
            this.PreviewCommand = new DelegateCommand(this.Preview);
            this.RenameCommand = new DelegateCommand(() => this.Rename());
            this.Load();
        }

        public FamilyRootViewModel FamilyRootViewModel { get; private set; }

        /// <summary>
        /// The types of the ticked families.
        /// </summary>
        public ObservableCollection<FamilyItemViewModel> FamilyItems { get; private set; }

        public Operation Operation
        {
            get { return this.operation; }
            set { this.operation = value; this.RaisePropertyChanged(() => this.Operation); }
        }

        /// <summary>
        /// How the rows are renamed: the type itself, or a duplicate the elements move to.
        /// </summary>
        public RenameMode RenameMode
        {
            get { return this.renameMode; }
            set { this.renameMode = value; this.RaisePropertyChanged(() => this.RenameMode); }
        }

        /// <summary>
        /// The text replaced or deleted.
        /// </summary>
        public string OldText
        {
            get { return this.oldText; }
            set { this.oldText = value ?? string.Empty; this.RaisePropertyChanged(() => this.OldText); }
        }

        /// <summary>
        /// The new name, the replacement, or the text added.
        /// </summary>
        public string NewText
        {
            get { return this.newText; }
            set { this.newText = value ?? string.Empty; this.RaisePropertyChanged(() => this.NewText); }
        }

        public DelegateCommand PreviewCommand { get; private set; }

        public DelegateCommand RenameCommand { get; private set; }

        /// <summary>
        /// One row per element type of the document's placed elements, under its category and
        /// family; every family starts ticked.
        /// </summary>
        private void Load()
        {
            // Without an open document there is nothing to rename.
            if (this.document == null)
            {
                return;
            }
            var placed = new FilteredElementCollector(this.document).WhereElementIsNotElementType().ToElements()
                .Where(e => e.Category != null && e.GetTypeId() != ElementId.InvalidElementId)
                .GroupBy(e => e.GetTypeId().IntegerValue);
            foreach (var group in placed)
            {
                var type = this.document.GetElement(group.First().GetTypeId()) as ElementType;
                if (type == null)
                {
                    continue;
                }
                this.allItems.Add(new FamilyItemViewModel
                {
                    ElementType = type,
                    Elements = group.ToList(),
                    CategoryName = group.First().Category.Name,
                    FamilyName = type.FamilyName,
                    SymbolName = type.Name,
                    ModifyPreview = type.Name,
                    RenameMode = RenameMode.Modify
                });
            }
            foreach (var category in this.allItems.GroupBy(i => i.CategoryName).OrderBy(g => g.Key))
            {
                var categoryNode = new FamilyTreeNode { Name = category.Key };
                foreach (var family in category.GroupBy(i => i.FamilyName))
                {
                    var familyNode = new FamilyTreeNode { Name = family.Key, Data = family.ToList() };
                    familyNode.PropertyChanged += (s, e) => { if (e.PropertyName == "IsChecked") this.ShowTickedFamilies(); };
                    categoryNode.Children.Add(familyNode);
                }
                this.FamilyRootViewModel.Children.Add(categoryNode);
            }
            this.FamilyRootViewModel.IsChecked = true;
            this.ShowTickedFamilies();
        }

        private void ShowTickedFamilies()
        {
            this.FamilyItems.Clear();
            foreach (var family in this.FamilyRootViewModel.Children.SelectMany(c => c.Children).Where(f => f.IsChecked == true))
            {
                foreach (var item in (IEnumerable<FamilyItemViewModel>)family.Data)
                {
                    this.FamilyItems.Add(item);
                }
            }
        }

        /// <summary>
        /// The name the operation gives a type name.
        /// </summary>
        public string Apply(string name)
        {
            switch (this.Operation)
            {
                case Operation.Rename:
                    return this.NewText.Length > 0 ? this.NewText : name;
                case Operation.Replace:
                    return this.OldText.Length > 0 ? name.Replace(this.OldText, this.NewText) : name;
                case Operation.Add:
                    return name + this.NewText;
                case Operation.Delete:
                    return this.OldText.Length > 0 ? name.Replace(this.OldText, string.Empty) : name;
                default:
                    return name;
            }
        }

        /// <summary>
        /// Shows each row's new name; a row whose new name another type of its family (or another
        /// row) already has cannot be renamed.
        /// </summary>
        public void Preview()
        {
            var taken = new HashSet<string>(this.allItems.Select(i => i.FamilyName + "\n" + i.SymbolName));
            foreach (var item in this.FamilyItems)
            {
                item.RenameMode = this.RenameMode;
                item.ModifyPreview = this.Apply(item.SymbolName);
                var key = item.FamilyName + "\n" + item.ModifyPreview;
                item.ModifyDisable = item.ModifyPreview != item.SymbolName && (item.ModifyPreview.Length == 0 || !taken.Add(key));
            }
        }

        /// <summary>
        /// Renames the rows whose new name differs (in one transaction); returns how many.
        /// </summary>
        public int Rename()
        {
            this.Preview();
            var rows = this.FamilyItems.Where(i => !i.ModifyDisable && i.ModifyPreview != i.SymbolName).ToList();
            if (rows.Count == 0)
            {
                return 0;
            }
            using (var transaction = new Transaction(this.document, "族重命名"))
            {
                transaction.Start();
                foreach (var item in rows)
                {
                    if (item.RenameMode == RenameMode.NeedDuplicate)
                    {
                        var copy = item.ElementType.Duplicate(item.ModifyPreview);
                        foreach (var element in item.Elements)
                        {
                            element.ChangeTypeId(copy.Id);
                        }
                        item.ElementType = copy;
                    }
                    else
                    {
                        item.ElementType.Name = item.ModifyPreview;
                    }
                    item.SymbolName = item.ElementType.Name;
                }
                transaction.Commit();
            }
            return rows.Count;
        }
    }
}
