/*
 * Holds the view-model data of the component filter. LayerSelectItem is a MEF export with the
 * NonShared policy, so each import gets its own instance; as a Prism NotificationObject it tells
 * bound views when its check state or layer changes. RevitOutConditionItem and ValueItem are plain
 * holders without notifications. The first groups a family name, its parameters and a condition
 * string. The second gathers the possible sources of one filter value along with its stored and
 * displayed strings. OptionsData supplies the label texts of the filter options.
 */
using BriraLin.RAC.Core.DB.Component;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using LayerFilter = BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer;



namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LayerSelectItem : NotificationObject
    {
        private bool _isCheck;
        private LayerFilter _layer;
        public bool IsCheck
        {
            get { return _isCheck; }
            // Raises the notification on every assignment, even when the value is unchanged; the
            // string passed must match the property name or bound views will not refresh.
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }
        public LayerFilter Layer
        {
            get { return _layer; }
            set
            {
                _layer = value;
                RaisePropertyChanged("Layer");
            }
        }
    }


    /// <summary>
    /// Carries no change notification, and Parameters is null until assigned, so callers must set
    /// it before enumerating.
    /// </summary>
    public class RevitOutConditionItem
    {
        private string _familyName;
        private IList<IParameter> _parameters;
        private string _condition;

        public RevitOutConditionItem()
        {
        }

        public string FamilyName
        {
            get { return _familyName; }
            set { _familyName = value; }
        }
        public IList<IParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
    }

    public partial class ValueItem
    {

        /// <summary>
        /// Defaults to false; ValueItem only stores this flag and never checks it against which of
        /// the other fields are filled.
        /// </summary>
        private bool _isBimPropertyValue = false;
        private ComponentClass _componentClass;
        private PropertyItemShow _componentPropertyShow;
        private FamilyItem _familyItem;
        private ParamaterItem _paramaterItem;
        private string _valueShowString;
        private string _valueString;

        public bool IsBimPropertyValue
        {
            get { return _isBimPropertyValue; }
            set { _isBimPropertyValue = value; }
        }
        public ComponentClass ComponentClass
        {
            get { return _componentClass; }
            set { _componentClass = value; }
        }
        public PropertyItemShow ComponentPropertyShow
        {
            get { return _componentPropertyShow; }
            set { _componentPropertyShow = value; }
        }
        public FamilyItem FamilyItem
        {
            get { return _familyItem; }
            set { _familyItem = value; }
        }
        public ParamaterItem ParamaterItem
        {
            get { return _paramaterItem; }
            set { _paramaterItem = value; }
        }
        public string ValueString
        {
            get { return _valueString; }
            set { _valueString = value; }
        }
        public string ValueShowString
        {
            get { return _valueShowString; }
            set { _valueShowString = value; }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Datas
{
    /// <summary>
    /// Holds the three option labels as Chinese UI text, one per field name.
    /// </summary>
    public static class OptionsData
    {
        public static string ShowAll = "全部显示";
        public static string HideOhters = "隐藏其它构件";
        public static string InvertSelection = "反选构件";
    }

}
