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
        /// Starts empty rather than null so bindings and string comparisons see a value before
        /// anything is assigned.
        /// </summary>
        private string _applyComponents = "";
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
                    RaisePropertyChanged(() => ApplyComponents);
                }
            }
        }

        /// <summary>
        /// Change notification fires only when a different list instance is assigned; edits inside
        /// the same list raise no notification here.
        /// </summary>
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
    }
}
