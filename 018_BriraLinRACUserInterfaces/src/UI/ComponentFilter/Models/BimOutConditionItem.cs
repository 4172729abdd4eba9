/*
 * Holds one BIM filter record as plain data: a class name, the property items that go with it and
 * a condition string. Each property only stores and returns its backing field, with no checks and
 * no change notification, so the code that fills the record decides what the values mean.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    ///     BIM点击筛选条件记录
    /// </summary>
    public class BimOutConditionItem
    {
        /// <summary>
        ///     类名
        /// </summary>
        private string className;

        /// <summary>
        ///     属性集
        /// </summary>
        private IList<PropertyItem> propertys;

        /// <summary>
        ///     筛选条件
        /// </summary>
        private string condition;

        /// <summary>
        ///     类名
        /// </summary>
        public string ClassName
        {
            get
            {
                return this.className;
            }
            set
            {
                this.className = value;
               
            }
        }

        /// <summary>
        ///     属性集
        /// </summary>
        public IList<PropertyItem> Propertys
        {
            get
            {
                return this.propertys;
            }
            set
            {
                // The list reference is stored exactly as given, so null is accepted and later
                // changes the caller makes to that same list show up here.
                this.propertys = value;
                
            }
        }

        /// <summary>
        ///     筛选条件
        /// </summary>
        public string Condition
        {
            get
            {
                return this.condition;
            }
            set
            {
                this.condition = value;
                
            }
        }
    }
}
