/*
 * A grid row view model for one Revit property mapping rule. The item constructor copies the
 * rule's component names, property name and mapping type text, turning null into "", and copies
 * its Id. SaveData turns the row back into a new PropertyMappingRuleItem holding those three
 * texts, the Id and the material source type as a string. Factor, Formula, the TrueFor values,
 * IsSelected and MappingRules are neither read from the item nor written by SaveData. The caller
 * sets and uses them.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    public class RevitPropertyDataViewModel : NotificationObject
    {
        /// <summary>
        /// The three text fields are kept non-null by both constructors.
        /// </summary>
        private String _componentNames;
        private String _propertyName;
        private String _mappingTypeStr;

        public String ComponentNames
        {
            get { return this._componentNames; }
            set
            {
                if (this._componentNames != value)
                {
                    this._componentNames = value;
                    this.RaisePropertyChanged("ComponentNames");
                }
            }
        }

        public String PropertyName
        {
            get { return this._propertyName; }
            set
            {
                if (this._propertyName != value)
                {
                    this._propertyName = value;
                    this.RaisePropertyChanged("PropertyName");
                }
            }
        }

        public String MappingTypeStr
        {
            get { return this._mappingTypeStr; }
            set
            {
                if (this._mappingTypeStr != value)
                {
                    this._mappingTypeStr = value;
                    this.RaisePropertyChanged("MappingTypeStr");
                }
            }
        }

        public RevitPropertyDataViewModel()
        {
            // A new row starts with empty texts rather than null.
            this.ComponentNames = String.Empty;
            this.PropertyName = String.Empty;
            this.MappingTypeStr = String.Empty;
        }

        /// <summary>
        /// A row showing a rule item.
        /// </summary>
        public RevitPropertyDataViewModel(PropertyMappingRuleItem item)
            : this()
        {
            // The '??' keeps the non-null rule when the item's texts are missing.
            this.ComponentNames = item.ComponentNames ?? String.Empty;
            this.PropertyName = item.PropertyName ?? String.Empty;
            this.MappingTypeStr = item.MappingTypeStr ?? String.Empty;
            // The Id is copied as is, so an item without an Id gives a row without one.
            this.Id = item.Id;
        }

        /// <summary>
        /// The row's number among the rules' rows; none for a new row.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// A new row's factor, formula and its results when more and when less.
        /// </summary>
        public double Factor { get; set; }
        public string Formula { get; set; }
        public int TrueForMore { get; set; }
        public int TrueForLess { get; set; }

        /// <summary>
        /// Ticked rows are the ones Delete removes.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// The rules the row belongs to.
        /// </summary>
        public MaterialMappingRules MappingRules { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it holds the enum's default value until a caller
        /// assigns it.
        /// </summary>
        public MaterialSourceType MaterialSourceType { get; set; }

        /// <summary>
        /// The row as a rule item.
        /// </summary>
        public PropertyMappingRuleItem SaveData()
        {
            // Each call builds a new item. MaterialSourceType is stored as the enum member's name,
            // or as its number if the value matches no member.
            return new PropertyMappingRuleItem
            {
                ComponentNames = this.ComponentNames,
                PropertyName = this.PropertyName,
                MappingTypeStr = this.MappingTypeStr,
                Id = this.Id,
                MaterialSourceType = this.MaterialSourceType.ToString()
            };
        }
    }
}
