/*
 * A row view model for one key in a family-name format editor. The bool constructor only marks the
 * row as a split item or not. The key constructor chains to it, treating the key as a split item
 * when its type is SpiltChar. It then stores the key as both the row's key and its selected key,
 * and derives the row's text in the example name. Only NameKeyList, IsSplitItem and
 * SelectedNameKey raise change notifications.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    public class SetFormatItemViewModel : NotificationObject
    {
        /// <summary>
        /// The keys offered for this row.
        /// </summary>
        private IList<FamilyNameClass> _nameKeyList;
        private bool _isSplitItem;
        /// <summary>
        /// Starts as the row's own key in the key constructor, and FamilyNameClass keeps that key
        /// even after the selection changes.
        /// </summary>
        private FamilyNameClass _selectedNameKey;

        public SetFormatItemViewModel(bool isSplitItem)
        {
            // The field is set directly, so no notification fires during construction.
            this._isSplitItem = isSplitItem;
        }

        public IList<FamilyNameClass> NameKeyList
        {
            get
            {
                return this._nameKeyList;
            }
            set
            {
                if (this._nameKeyList != value)
                {
                    this._nameKeyList = value;
                    RaisePropertyChanged(() => NameKeyList);
                }
            }
        }

        public bool IsSplitItem
        {
            get
            {
                return this._isSplitItem;
            }
            set
            {
                if (this._isSplitItem != value)
                {
                    this._isSplitItem = value;
                    RaisePropertyChanged(() => IsSplitItem);
                }
            }
        }

        public FamilyNameClass SelectedNameKey
        {
            get { return _selectedNameKey; }
            set
            {
                if (this._selectedNameKey != value)
                {
                    this._selectedNameKey = value;
                    RaisePropertyChanged(() => SelectedNameKey);
                }
            }
        }

        /// <summary>
        /// A row showing one key: a split character shows itself (the default symbol when it has
        /// none), another key its example.
        /// </summary>
        public SetFormatItemViewModel(FamilyNameClass familyNameClass, string defaultSymbol)
            : this(familyNameClass.FamilyNameType == FamilyNameType.SpiltChar)
        {
            this.FamilyNameClass = familyNameClass;
            this.SelectedNameKey = familyNameClass;
            // A split key with a null or empty Name and default "-" gives "-". A split key named
            // "_" gives "_". Any other key uses its ExampleName, falling back to Name when that is
            // null, e.g. null and "Floor" gives "Floor".
            this.Format = this.IsSplitItem
                ? (string.IsNullOrEmpty(familyNameClass.Name) ? defaultSymbol : familyNameClass.Name)
                : (familyNameClass.ExampleName ?? familyNameClass.Name);
        }

        /// <summary>
        /// The key the row shows.
        /// </summary>
        public FamilyNameClass FamilyNameClass { get; private set; }

        /// <summary>
        /// The row's text in the example name.
        /// </summary>
        public string Format { get; set; }
    }
}
