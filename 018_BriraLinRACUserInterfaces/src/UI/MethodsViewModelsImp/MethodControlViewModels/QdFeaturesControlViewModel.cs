/*
 * Holds the editable rows behind a Qd features panel, together with the chosen work content and
 * its list of choices. Each row carries north, south, east, west and estimation border values and
 * their factor borders. The constructors fill the rows from an ItemQd or MethodItemQd feature
 * dictionary, then set the read-only and command state. Prism DelegateCommands add, copy and
 * delete rows against the currently selected QdFeature. The notifying properties raise change
 * events so bindings refresh. A separate group of members at the end tracks a method class, a
 * selected method and a method tree, apart from the rows.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels
{
    public class QdFeaturesControlViewModel : NotificationObject
    {
        /// <summary>
        /// These are the work content choices. The setter gives each row its own filtered copy, so
        /// the rows do not share this list.
        /// </summary>
        private List<string> strWorkContentItems;
        private string strWorkContent;

        private ObservableCollection<MethodDataQdFeature> qdFeatureItems;
        private MethodDataQdFeature qdFeature;

        private bool isReadOnly;
        private readonly string readOnly;

        /// <summary>
        /// This stays false unless UpdateCommandEnable finds a MethodItemCodeBase.
        /// </summary>
        private bool commandEnable;

        private ICommand addCommand, copyCommand, deleteCommand;

        public List<string> WorkContentItems
        {
            get { return strWorkContentItems; }
            set
            {
                strWorkContentItems = value;
                RaisePropertyChanged(nameof(WorkContentItems));
                // This runs after the notification. Rows present now get the new choices, and rows
                // added later are not touched until this setter runs again.
                UpdateWorkContentItems();
            }
        }

        public string WorkContent
        {
            get { return strWorkContent; }
            set
            {
                strWorkContent = value;
                RaisePropertyChanged(nameof(WorkContent));
            }
        }

        public ObservableCollection<MethodDataQdFeature> QdFeatures
        {
            get { return qdFeatureItems; }
            set
            {
                qdFeatureItems = value;
                RaisePropertyChanged(nameof(QdFeatures));
            }
        }

        public MethodDataQdFeature QdFeature
        {
            get { return qdFeature; }
            set
            {
                qdFeature = value;
                RaisePropertyChanged(nameof(QdFeature));
            }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                RaisePropertyChanged(nameof(IsReadOnly));
            }
        }

        public bool CommandEnable
        {
            get { return commandEnable; }
            set
            {
                commandEnable = value;
                RaisePropertyChanged(nameof(CommandEnable));
            }
        }

        public ICommand AddCommand
        {
            get { return addCommand; }
            set
            {
                addCommand = value;
                RaisePropertyChanged(nameof(AddCommand));
            }
        }

        public ICommand CopyCommand
        {
            get { return copyCommand; }
            set
            {
                copyCommand = value;
                RaisePropertyChanged(nameof(CopyCommand));
            }
        }

        public ICommand DeleteCommand
        {
            get { return deleteCommand; }
            set
            {
                deleteCommand = value;
                RaisePropertyChanged(nameof(DeleteCommand));
            }
        }

        /// <summary>
        /// Appends a blank row at the end and leaves the selection as it was.
        /// </summary>
        private void AddFeature()
        {
            QdFeatures.Add(new MethodDataQdFeature());
        }

        /// <summary>
        /// Gives each row a fresh list with null and empty entries dropped. For example, the
        /// choices ["A", "", null, "B"] give every row ["A", "B"]. It does nothing while either the
        /// rows or the choices are null.
        /// </summary>
        private void UpdateWorkContentItems()
        {
            if (QdFeatures == null || strWorkContentItems == null)
                return;

            foreach (var n in QdFeatures)
            {
                n.WorkContentItems = strWorkContentItems.Where(str => !string.IsNullOrEmpty(str)).ToList();
            }
        }

        private void CopyFeature()
        {
            // Clones the selected row. The existing rows are given the choices again, and then the
            // clone is appended at the end, so the selection stays on the original row.
            var newItem = QdFeature.CloneSelf();

            UpdateWorkContentItems();
            QdFeatures.Add(newItem);
        }

        private void DeleteFeature()
        {
            // Remove leaves the collection unchanged when the selected row is not in it, and the
            // selection itself is not cleared.
            QdFeatures.Remove(QdFeature);
            UpdateWorkContentItems();
        }

        /// <summary>
        /// Every other constructor chains here, so the rows and the three commands exist before any
        /// loading runs.
        /// </summary>
        public QdFeaturesControlViewModel()
        {
            QdFeatures = new ObservableCollection<MethodDataQdFeature>();

            AddCommand = new DelegateCommand(AddFeature);
            CopyCommand = new DelegateCommand(CopyFeature);
            DeleteCommand = new DelegateCommand(DeleteFeature);
        }

        public QdFeaturesControlViewModel(ItemQd item) : this()
        {
            // An assembled item opens read-only.
            IsReadOnly = item.Assembled;

            LoadFeatures(item.Features, item.WorkContent);
        }

        public QdFeaturesControlViewModel(MethodItemQd item, bool isForSectionItems = false) : this()
        {
            // Section use is never read-only. Otherwise the setting follows Assembled, so
            // Assembled true with isForSectionItems false gives read-only.
            IsReadOnly = !isForSectionItems && item.Assembled;

            if (!isForSectionItems)
            {
                LoadMethodFeatures(item.Features, item.WorkContent);
            }
            else
            {
                LoadSectionFeatures(item.Features, item.WorkContent);
            }

            // These run after loading, so WorkContent already holds item.WorkContent when
            // SelectWorkContent checks it against the choices.
            UpdateCommandEnable(item);

            SelectWorkContent(item.WorkContent);
        }

        /// <summary>
        /// Builds one blank row per dictionary entry and fills the rows by key, treating keys as
        /// 1-based row numbers. Keys {1, 2, 3} fill rows 0, 1 and 2. Keys {1, 3} make two rows, so
        /// key 3 asks for index 2 and throws ArgumentOutOfRangeException; key 0 throws as well. The
        /// selection ends on the row of the last entry enumerated.
        /// </summary>
        private void LoadFeatures(IDictionary<int, ItemFeature> features, string value)
        {
            // Replacing the collection raises a QdFeatures change notification and drops the rows
            // of any earlier load.
            QdFeatures = new ObservableCollection<MethodDataQdFeature>();

            UpdateWorkContentItems();

            foreach (var n in features)
            {
                QdFeatures.Add(new MethodDataQdFeature());
            }

            WorkContent = value;

            foreach (var item in features)
            {
                // Selects the row being filled, which also raises a QdFeature notification once
                // per entry.
                QdFeature = QdFeatures[item.Key - 1];

                QdFeature.NorthBorder = item.Value.NorthBorder;
                QdFeature.NorthFactorBorder = item.Value.NorthFactorBorder;

                QdFeature.SouthBorder = item.Value.SouthBorder;
                QdFeature.SouthFactorBorder = item.Value.SouthFactorBorder;

                QdFeature.EastBorder = item.Value.EastBorder;
                QdFeature.EastFactorBorder = item.Value.EastFactorBorder;

                QdFeature.WestBorder = item.Value.WestBorder;
                QdFeature.WestFactorBorder = item.Value.WestFactorBorder;

                QdFeature.EstimationBorder = item.Value.EstimationBorder;
                QdFeature.EstimationFactorBorder = item.Value.EstimationFactorBorder;
            }
        }

        /// <summary>
        /// Follows the same row-building steps and key rule as LoadFeatures, but reads
        /// MethodItemFeature entries.
        /// </summary>
        private void LoadMethodFeatures(IDictionary<int, MethodItemFeature> features, string value)
        {
            QdFeatures = new ObservableCollection<MethodDataQdFeature>();

            UpdateWorkContentItems();

            foreach (var n in features)
            {
                QdFeatures.Add(new MethodDataQdFeature());
            }

            WorkContent = value;

            foreach (var item in features)
            {
                QdFeature = QdFeatures[item.Key - 1];

                QdFeature.NorthBorder = item.Value.NorthBorder;
                QdFeature.NorthFactorBorder = item.Value.NorthFactorBorder;

                QdFeature.SouthBorder = item.Value.SouthBorder;
                QdFeature.SouthFactorBorder = item.Value.SouthFactorBorder;

                QdFeature.EastBorder = item.Value.EastBorder;
                QdFeature.EastFactorBorder = item.Value.EastFactorBorder;

                QdFeature.WestBorder = item.Value.WestBorder;
                QdFeature.WestFactorBorder = item.Value.WestFactorBorder;

                QdFeature.EstimationBorder = item.Value.EstimationBorder;
                QdFeature.EstimationFactorBorder = item.Value.EstimationFactorBorder;
            }
        }

        /// <summary>
        /// Follows the same steps as LoadMethodFeatures; the constructor picks this one when the
        /// item is shown for section items.
        /// </summary>
        private void LoadSectionFeatures(IDictionary<int, MethodItemFeature> features, string value)
        {
            QdFeatures = new ObservableCollection<MethodDataQdFeature>();

            UpdateWorkContentItems();

            foreach (var n in features)
            {
                QdFeatures.Add(new MethodDataQdFeature());
            }

            WorkContent = value;

            foreach (var item in features)
            {
                QdFeature = QdFeatures[item.Key - 1];

                QdFeature.NorthBorder = item.Value.NorthBorder;
                QdFeature.NorthFactorBorder = item.Value.NorthFactorBorder;

                QdFeature.SouthBorder = item.Value.SouthBorder;
                QdFeature.SouthFactorBorder = item.Value.SouthFactorBorder;

                QdFeature.EastBorder = item.Value.EastBorder;
                QdFeature.EastFactorBorder = item.Value.EastFactorBorder;

                QdFeature.WestBorder = item.Value.WestBorder;
                QdFeature.WestFactorBorder = item.Value.WestFactorBorder;

                QdFeature.EstimationBorder = item.Value.EstimationBorder;
                QdFeature.EstimationFactorBorder = item.Value.EstimationFactorBorder;
            }
        }

        private void UpdateCommandEnable(MethodItemQd item)
        {
            // The as cast yields null when the item is not a MethodItemCodeBase, and CommandEnable
            // then keeps its value.
            var qdItem = item as MethodItemCodeBase;

            if (qdItem == null)
                return;

            CommandEnable = qdItem.IsCommandEnable;
        }

        private void SelectWorkContent(string value)
        {
            if (WorkContentItems == null)
                return;

            if (WorkContentItems.Contains(value))
            {
                // A known choice is written to the field without a notification. When the
                // constructor calls this, WorkContent already holds the same value from loading.
                strWorkContent = value;
                return;
            }

            // An unknown value, null included, is appended to the choices list in place. This
            // raises no WorkContentItems notification and reaches no row's copy; the value is then
            // selected with a notification.
            WorkContentItems.Add(value);
            WorkContent = value;
        }

        /// <summary>
        /// The method class (工法分类) the panel shows a method of.
        /// </summary>
        public MethodDataBase MethodClass { get; private set; }

        /// <summary>
        /// The method the panel shows; null when none matches the class.
        /// </summary>
        public MethodDataBase SelectedMethodData { get; set; }

        public QdFeaturesControlViewModel(MethodDataBase methodClass, MethodDataBase method) : this()
        {
            // The chained constructor has already created empty rows and the commands; Change then
            // sets the class and the method.
            Change(methodClass, method);
        }

        /// <summary>
        /// Shows another method class and its method: the feature rows start empty.
        /// </summary>
        public void Change(MethodDataBase methodClass, MethodDataBase method)
        {
            MethodClass = methodClass;
            SelectedMethodData = method;
            // The rows and the work content are cleared, but WorkContentItems, IsReadOnly and
            // CommandEnable keep their values.
            QdFeatures = new ObservableCollection<MethodDataQdFeature>();
            WorkContent = null;
        }

        /// <summary>
        /// The method tree's roots the panel shows the methods of.
        /// </summary>
        public IList<MethodDataBase> MethodDatas { get; private set; }

        /// <summary>
        /// The checked tree's leaf methods the panel attends to, and those to download; null for none.
        /// </summary>
        public IEnumerable<MethodDataBase> PayAttentionMethodDataChildrens { get; set; }

        public IEnumerable<MethodDataBase> DownLoadAttentionMethodDataChildrens { get; set; }

        public void Initalize(IList<MethodDataBase> methodDatas)
        {
            // Stores the caller's list itself, so later changes to that list show through
            // MethodDatas; nothing else is reset.
            MethodDatas = methodDatas;
        }
    }
}
