/*
 * A view model for one family-name format, exported through MEF with a fresh instance per import.
 * It holds the ';'-style component text the format applies to, the ordered name keys and an
 * example name. It also holds a key's display name, the source name class it reads, that class's
 * type, a parameter name and a format. The first three properties raise change notifications only
 * when the value differs. The last five raise them on every set.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    // 属性格式
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NameFormatItemViewModel : NotificationObject
    {
        /// <summary>
        /// Starts as "" rather than null, so bindings and comparisons see text from the start.
        /// </summary>
        private string _applyComponents = "";
        /// <summary>
        /// Null until a caller assigns the key list.
        /// </summary>
        private IList<FamilyNameClass> _nameKeys = null;
        private string _exampleName;

        /// <summary>
        /// The example starts empty until a format is chosen.
        /// </summary>
        public NameFormatItemViewModel()
        {
            this.ExampleName = string.Empty;
        }

        public string ApplyComponents
        {
            get { return _applyComponents; }
            set
            {
                if (_applyComponents != value)
                {
                    _applyComponents = value;
                    // The lambda form takes the property name from the expression, so renaming the
                    // property keeps the notification in step.
                    RaisePropertyChanged(() => ApplyComponents);
                }
            }
        }

        public IList<FamilyNameClass> NameKeys
        {
            get
            {
                return _nameKeys;
            }
            set
            {
                if (_nameKeys != value)
                {
                    _nameKeys = value;
                    RaisePropertyChanged(() => NameKeys);
                }
            }
        }

        public string ExampleName
        {
            get { return _exampleName; }
            set
            {
                if (_exampleName != value)
                {
                    _exampleName = value;
                    RaisePropertyChanged(() => ExampleName);
                }
            }
        }

        private string _displayName;
        private string _sourceDisplayName;
        private FamilyNameType _sourceType;
        private string _parameterName;
        private string _format;

        /// <summary>
        /// As a part of the family name: its name shown, the name class it reads (its name, type and code)
        /// and its format.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            // The notification fires on every set, even when the value is unchanged.
            set { _displayName = value; RaisePropertyChanged(() => DisplayName); }
        }

        public string SourceDisplayName
        {
            get { return _sourceDisplayName; }
            set { _sourceDisplayName = value; RaisePropertyChanged(() => SourceDisplayName); }
        }

        public FamilyNameType SourceType
        {
            get { return _sourceType; }
            set { _sourceType = value; RaisePropertyChanged(() => SourceType); }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; RaisePropertyChanged(() => ParameterName); }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; RaisePropertyChanged(() => Format); }
        }
    }
}
