using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// The bill row's item (a bill item of an instance's method in the project's bill method manager) and
    /// the members its properties and edits use.
    /// </summary>
    public partial class MethodDataQd
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The bill item the row stands for.
        /// </summary>
        public MethodItemQd MethodItem { get; set; }

        public bool IsMobilization { get; set; }

        public bool IsDone { get; set; }

        public string ComponentsConversion { get; set; }

        public double UserUnitConversionCoefficient { get; set; }

        /// <summary>
        /// The item's properties with a variable code.
        /// </summary>
        public IList<MethodPropertyReference> MethodVarPropertyList
        {
            get { return MethodItem == null ? new List<MethodPropertyReference>() : MethodItem.Properties.Where(p => !string.IsNullOrEmpty(p.VarCode)).ToList(); }
        }

        /// <summary>
        /// The item as the preview shows it.
        /// </summary>
        protected PreviewMethodItemQd PreviewMethodItemQd
        {
            get { return new PreviewMethodItemQd(MethodItem); }
        }

        public override bool IsNotCurrent()
        {
            return MethodItem != null && !MethodItem.IsInUse;
        }

        protected T Get<T>(Expression<Func<T>> property)
        {
            object value;
            return values.TryGetValue(PropertyName(property), out value) ? (T)value : default(T);
        }

        protected void Set<T>(Expression<Func<T>> property, T value)
        {
            var name = PropertyName(property);
            values[name] = value;
            RaisePropertyChanged(name);
        }

        private static string PropertyName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }

        /// <summary>
        /// Writes the row's name and unit to its item.
        /// </summary>
        public void Save()
        {
            if (MethodItem == null)
            {
                return;
            }
            MethodItem.Name = ProjectName;
            MethodItem.Unit = Unit;
        }

        public void UpdateIsFinishAndProcess()
        {
            RaisePropertyChanged("IsDone");
            RaisePropertyChanged("IsMobilization");
        }

        /// <summary>
        /// Puts the property in the item's properties in place of the one over the same reference; returns
        /// the item's property.
        /// </summary>
        public object MergeQDreference(MethodItemQd item, MethodPropertyReference property)
        {
            return Merge(item.Properties, property);
        }

        public void MergeQDPartProperty(MethodPropertyReference property)
        {
            if (MethodItem != null && property != null)
            {
                Merge(MethodItem.PartProperties, property);
            }
        }

        private static MethodPropertyReference Merge(IList<MethodPropertyReference> properties, MethodPropertyReference property)
        {
            var index = properties.ToList().FindIndex(p => p.ReferencePropertyId == property.ReferencePropertyId && p.ReferenceTableName == property.ReferenceTableName);
            if (index < 0)
            {
                properties.Add(property);
            }
            else
            {
                properties[index] = property;
            }
            return property;
        }

        public void UpdateExpressionOrValue(MethodPropertyReference source, string value, MethodPropertyReference target)
        {
            target.Expression = source.Expression;
            target.Value = value;
        }

        public void UpdateExpressionOrValue(MethodPropertyReference property, string value)
        {
            property.Value = value;
        }

        /// <summary>
        /// The variable property with the value of the item property of its code.
        /// </summary>
        public MethodPropertyReference CalculateProperty(MethodPropertyReference varProperty)
        {
            var source = MethodItem == null ? null : MethodItem.Properties.FirstOrDefault(p => p.Code == varProperty.VarCode);
            if (source == null)
            {
                return null;
            }
            varProperty.Value = source.Value;
            return varProperty;
        }

        /// <summary>
        /// Sets the row's number, code (the bill item's number), name and unit from the item.
        /// </summary>
        public void InitCompParams(MethodItemQd item)
        {
            if (item == null)
            {
                return;
            }
            Set(() => this.NumberText, item.NumberText);
            Set(() => this.Code, item.NumberText);
            projectName = item.Name;
            unit = item.Unit;
            RaisePropertyChanged("ProjectName");
            RaisePropertyChanged("Unit");
        }

        public void MergeSubComponent(MethodDataBase methodData)
        {
            if (!MethodDatas.Contains(methodData))
            {
                MethodDatas.Add(methodData);
            }
        }

        public void ReCalculation()
        {
            RaisePropertyChanged("MethodDatas");
        }
    }
}
