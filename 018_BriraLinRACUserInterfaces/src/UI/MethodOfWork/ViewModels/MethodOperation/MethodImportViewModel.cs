/*
 * Reads a SQLite method file into bill templates plus three flat lists (bill items, quota items,
 * features) that hold the rows of every template. Each template's Ids name the MethodItemId values
 * its rows carry. FilePath must be set and JudgeTreeData called before a selection shows anything.
 * Picking a template, here or through JointViewModel.QdChanged, filters the three lists. Import
 * copies templates and their rows into the active model's template manager under new item ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation
{
    /// <summary>
    /// 做法导入: lists the bill (清单) method templates of a method database file (the QD_Method_ tables the method
    /// export, ExportMethodService, writes), shows a picked template's bill item, quota items and features, and adds the ticked templates to the
    /// project's templates.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MethodImportViewModel : NotificationObject
    {
        /// <summary>
        /// The picked template's bill item; the window shows the quota list again when it changes.
        /// </summary>
        public class QdItemProperty : NotificationObject
        {
            /// <summary>
            /// The bill item of the template currently picked; null when no row matches.
            /// </summary>
            private QdMethodQdItem qdItem;

            public QdMethodQdItem QdItem
            {
                get { return qdItem; }
                set { qdItem = value; RaisePropertyChanged(() => QdItem); }
            }
        }

        /// <summary>
        /// Filled by JudgeTreeData from the whole file and read by both the selection and the
        /// import.
        /// </summary>
        private IList<QdMethodQdItem> qdItems = new List<QdMethodQdItem>();
        private IList<QdMethodDeItem> qdDeItems = new List<QdMethodDeItem>();
        private IList<QdMethodFeature> features = new List<QdMethodFeature>();
        private QdMethodTemplate selectedQdTemplate;
        private IList<QdMethodDeItem> deItems;
        private IList<QdMethodFeature> selectedQdProjectFeatures;

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        public string FilePath { get; set; }

        public ObservableCollection<QdMethodTemplate> QdTemplates { get; private set; }

        public ObservableCollection<QdMethodTemplate> CheckedQdTemplates { get; private set; }

        public QdItemProperty QdProperty { get; private set; }

        public QdMethodTemplate SelectedQdTemplate
        {
            get { return selectedQdTemplate; }
            set
            {
                selectedQdTemplate = value;
                // A null template or null Ids becomes an empty id list, so the item clears and the
                // quota list turns empty.
                var ids = value == null || value.Ids == null ? new List<int>() : value.Ids;
                // For Ids [3, 7], this takes the first bill row in file order whose MethodItemId
                // is 3 or 7, not necessarily the row for 3.
                QdProperty.QdItem = qdItems.FirstOrDefault(x => ids.Contains(x.MethodItemId));
                DeItems = qdDeItems.Where(x => ids.Contains(x.MethodItemId)).ToList();
                var picked = features.Where(x => ids.Contains(x.MethodItemId)).ToList();
                // An empty match becomes null rather than an empty list.
                SelectedQdProjectFeatures = picked.Count > 0 ? picked : null;
                RaisePropertyChanged(() => SelectedQdTemplate);
            }
        }

        public IList<QdMethodDeItem> DeItems
        {
            get { return deItems; }
            private set { deItems = value; RaisePropertyChanged(() => DeItems); }
        }

        public IList<QdMethodFeature> SelectedQdProjectFeatures
        {
            get { return selectedQdProjectFeatures; }
            private set { selectedQdProjectFeatures = value; RaisePropertyChanged(() => SelectedQdProjectFeatures); }
        }

        public DelegateCommand ImportCommand { get; private set; }

        public MethodImportViewModel()
        {
            QdTemplates = new ObservableCollection<QdMethodTemplate>();
            CheckedQdTemplates = new ObservableCollection<QdMethodTemplate>();
            QdProperty = new QdItemProperty();
            ImportCommand = new DelegateCommand(ImportCommandExecute);
            // Only templates already in this window's list are picked, and the one already picked
            // is skipped, so no change is raised again for it.
            JointViewModel.QdChanged += qd =>
            {
                var template = qd as QdMethodTemplate;
                if (template != null && QdTemplates.Contains(template) && template != SelectedQdTemplate)
                    SelectedQdTemplate = template;
            };
        }

        /// <summary>
        /// Reads the method file's bill templates when they are not read yet.
        /// </summary>
        public void JudgeTreeData()
        {
            // Returns when templates are already listed or no path is given, so a second call does
            // not read the file again.
            if (QdTemplates.Count > 0 || string.IsNullOrEmpty(FilePath))
                return;
            // The using block closes the file when the read finishes or throws.
            using (var db = new DbOperator(FilePath, null, null, DbCategory.SQLite))
            {
                db.Open();
                // Ids text such as "3_7" gives [3, 7]; RemoveEmptyEntries drops empty pieces, so
                // "3__7_" gives the same list, and any piece that is not a number makes int.Parse
                // throw. The IsDefault column holds a code: "1" sets IsParam, "2" sets IsDefault,
                // and any other value sets neither.
                foreach (DataRow row in Rows(db, "QD_Method_Template"))
                    QdTemplates.Add(new QdMethodTemplate
                    {
                        Description = row["Description"].ToString(),
                        ComponentName = row["ComponentName"].ToString(),
                        Name = row["Name"].ToString(),
                        PropType = row["PropType"].ToString(),
                        Ids = row["Ids"].ToString().Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
                        QdDbName = row["QdDbName"].ToString(),
                        JudgeCondition = row["JudgeCondition"].ToString(),
                        IsParam = row["IsDefault"].ToString() == "1",
                        IsDefault = row["IsDefault"].ToString() == "2"
                    });
                // Convert.ToInt32 throws when MethodItemId is null in the file, so the read fails
                // at that row.
                foreach (DataRow row in Rows(db, "QD_Method_Qd_Item"))
                    qdItems.Add(new QdMethodQdItem { MethodName = row["MethodName"].ToString(), MethodItemId = Convert.ToInt32(row["MethodItemId"]), NumberText = row["NumberText"].ToString(), Name = row["Name"].ToString(), Unit = row["Unit"].ToString(), Expression = row["Expression"].ToString(), RelatedComponent = row["RelatedComponent"].ToString() });
                // A quota row counts as from a friend template only when Mode is exactly
                // "FriendTemplate", and as IsCs only when that column reads "1".
                foreach (DataRow row in Rows(db, "QD_Method_QdDe"))
                    qdDeItems.Add(new QdMethodDeItem { MethodItemId = Convert.ToInt32(row["MethodItemId"]), NumberText = row["NumberText"].ToString(), Name = row["Name"].ToString(), Unit = row["Unit"].ToString(), Expression = row["Expression"].ToString(), CodeConversions = row["CodeConversions"].ToString(), AssignedConversion = row["AssignedConversion"].ToString(), IsFromFriend = row["Mode"].ToString() == "FriendTemplate", IsCs = row["IsCs"].ToString() == "1" });
                foreach (DataRow row in Rows(db, "QD_Method_Feature"))
                    features.Add(new QdMethodFeature { MethodItemId = Convert.ToInt32(row["MethodItemId"]), Feature = row["Feature"].ToString(), Variable = row["Variable"].ToString(), MergeCondition = row["MergeCondition"].ToString(), FeatureId = Convert.ToInt32(row["FeatureId"]), IsOut = Convert.ToBoolean(row["IsOut"]) });
            }
            // Picks the first template so the item, quota and feature panes fill at once; with no
            // templates, they clear.
            SelectedQdTemplate = QdTemplates.FirstOrDefault();
        }

        private static IEnumerable<DataRow> Rows(DbOperator db, string table)
        {
            // A file without the table reads as having no rows of it, so any of the four tables
            // may be absent.
            if (!db.IsTableExist(table))
                return new DataRow[0];
            return db.ExecuteDataSet("SELECT * FROM [" + table + "]").Tables[0].Rows.Cast<DataRow>();
        }

        /// <summary>
        /// Adds the ticked templates (all when none is ticked) with their items to the project's templates, each
        /// item under a new id of the project's.
        /// </summary>
        public void ImportCommandExecute()
        {
            // Without an active model or a template manager, the import adds nothing.
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            if (model == null || model.MethodTemplateManager == null)
                return;
            IMethodTemplateManager manager = model.MethodTemplateManager;
            // Imports the ticked templates, or every listed template when none is ticked. ToList
            // copies the collection, so the loop's own additions cannot disturb the enumeration.
            foreach (var template in (CheckedQdTemplates.Count > 0 ? CheckedQdTemplates : QdTemplates).ToList())
            {
                // The copy gets its own empty Ids, so the template in this window keeps its file
                // ids.
                var copy = new QdMethodTemplate(template) { Ids = new List<int>() };
                foreach (var id in template.Ids ?? new List<int>())
                {
                    // One new id covers every row of a source id. For Ids [3, 7] and new ids 12
                    // and 13, all rows of 3 move to 12, all rows of 7 to 13, and the copy's Ids
                    // become [12, 13].
                    var newId = manager.GetNextQdMethodItemId();
                    foreach (var item in qdItems.Where(x => x.MethodItemId == id))
                        manager.AddQdMethodQdItem(new QdMethodQdItem(item) { MethodItemId = newId });
                    // Quota items and features get Id 0 on their copies, while bill item copies
                    // keep theirs.
                    foreach (var item in qdDeItems.Where(x => x.MethodItemId == id))
                        manager.AddQdMethodDeItem(new QdMethodDeItem(item) { MethodItemId = newId, Id = 0 });
                    foreach (var item in features.Where(x => x.MethodItemId == id))
                        manager.AddQdMethodFeature(new QdMethodFeature(item) { MethodItemId = newId, Id = 0 });
                    copy.Ids.Add(newId);
                }
                // The template is added after its rows. A second import of the same templates adds
                // a further set of copies.
                manager.AddQdMethodTemplate(copy);
            }
        }
    }
}
