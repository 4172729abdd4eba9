using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Controls.MaterialMapping
{
    /// <summary>
    /// One part of the family name: the name class it reads (of those the software knows) and its format.
    /// </summary>
    public partial class FamilyNameAttributeSettingWindow : BimWindowBase
    {
        private NameFormatItemViewModel _item;

        public IRevitModelManager RevitModelMgr { get; set; }

        public IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// The family name whose parts the window adds to or edits.
        /// </summary>
        public FamilyNameViewModel FamilyNameViewModel { get; set; }

        public FamilyNameAttributeSettingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Given a part the rule keeps (a name class), it becomes the family name's next row at once; given a
        /// row, the window edits it; given nothing, the window makes a new row. The number is the row's
        /// place (or the most rows there are).
        /// </summary>
        public void IntiData(int number, object data)
        {
            var part = data as FamilyNameClass;
            if (part != null)
            {
                FamilyNameViewModel.NameFormatItems.Add(ToRow(part, part.ExampleName, new NameFormatItemViewModel()));
                return;
            }
            _item = data as NameFormatItemViewModel;
            var classes = MefContainer.Container.GetExportedValue<IFamilyNameClassManager>().GetAllClasses();
            sourceBox.ItemsSource = classes;
            if (_item != null)
            {
                sourceBox.SelectedItem = classes.FirstOrDefault(c => c.FamilyNameType == _item.SourceType && c.Name == _item.SourceDisplayName);
                formatBox.Text = _item.Format;
            }
        }

        private static NameFormatItemViewModel ToRow(FamilyNameClass part, string format, NameFormatItemViewModel row)
        {
            row.DisplayName = part.Name;
            row.SourceDisplayName = part.Name;
            row.SourceType = part.FamilyNameType;
            row.ParameterName = part.Code;
            row.Format = format;
            return row;
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            var part = sourceBox.SelectedItem as FamilyNameClass;
            if (part == null)
            {
                return;
            }
            var row = ToRow(part, formatBox.Text, _item ?? new NameFormatItemViewModel());
            if (_item == null)
            {
                FamilyNameViewModel.NameFormatItems.Add(row);
            }
            DialogResult = true;
        }
    }
}
