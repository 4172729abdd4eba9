/*
 * Shows one property shared by several selected components as a single bindable row. The
 * constructor copies display data from the MultiAttribute's PropertyItem and folds the components'
 * values into one shared value, or into an empty string when they differ. Read-only state comes
 * from the Revit pin state of the selected elements. The pick list is filled only for editable
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Constants;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;
using BriraLin.RAC.Core.Core.ComponentManager;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    /// <summary>
    /// Change notification comes from Prism's NotificationObject; of these members only BlockText
    /// raises it.
    /// </summary>
    public class VariedPropertyViewModel : NotificationObject
    {
        private readonly IPropertyManager _propertyManager;
        private readonly IList<ModelInstance> _componentInstances;
        private readonly MultiAttribute _multi;
        private readonly IComponentGroupManager _componentGroupManager;
        private readonly IModelComponentManager _modelComponentManager;
        private readonly IGroupNumberManager _groupNumberManager;
        /// <summary>
        /// Backing field for BlockText.
        /// </summary>
        private bool _isBlockEvent;
        /// <summary>
        /// Set once in the constructor; the property getters read these cached strings rather than
        /// the components.
        /// </summary>
        private string _propertyValue;
        private string _propertyNumericalValue;
        private bool _initializing;
        private int _orderIndex;

        protected PropertyItem PropertyItem { get; }

        /// <summary>
        /// The instance list is kept by reference, so SelectedComponentInstances and IsReadOnly see
        /// later changes made to it by the caller.
        /// </summary>
        public VariedPropertyViewModel(IList<ModelInstance> componentInstances, MultiAttribute multi)
        {
            _componentInstances = componentInstances;
            _multi = multi;
            PropertyItem = multi.Item;
            Name = multi.Name;
            Code = multi.Code;
            GroupId = PropertyItem.GroupId;
            HintMsg = PropertyItem.HintMsg;
            PickList = GetPickList(PropertyItem);
            OrderIndex = PropertyItem.OrderIndex;
            // One value where the components agree; none shown where they differ.
            var values = multi.Values.Distinct().ToList();
            // For values "200","200", Distinct leaves one entry, so "200" is shown. For
            // "200","300", or for no values at all, the count is not 1, so the value is empty.
            _propertyValue = values.Count == 1 ? values[0] : string.Empty;
            double number;
            // Filled only when the single shared value parses as a double: "200" gives "200",
            // while a shared "C30" sets PropertyValue but leaves this empty.
            _propertyNumericalValue = values.Count == 1 && double.TryParse(values[0], out number) ? values[0] : string.Empty;
        }

        /// <summary>
        /// Whether the property enters the bill and quota expressions (the common parameters methods use).
        /// </summary>
        public bool IsDefinedInCommonPara
        {
            get { return PropertyItem.UseInBillRationExp; }
        }

        public IList<ModelInstance> SelectedComponentInstances
        {
            get { return _componentInstances; }
        }

        public string PropertyValue
        {
            get
            {
                return _propertyValue;
            }
            set
            {
            }
        }

        public string PropertyNumericalValue
        {
            get
            {
                return _propertyNumericalValue;
            }
        }

        public bool CanBeEditor
        {
            get { return PropertyItem.Editable; }
        }

        public bool IsReadOnly
        {
            // One pinned instance locks the whole row; an empty selection is never read-only
            // because Any returns false.
            get { return _componentInstances.Any(IsPinned); }
        }

        public bool BlockText
        {
            get
            {
                return _isBlockEvent;
            }
            // Raises the notification so a bound view picks up the new blocking state.
            set
            {
                _isBlockEvent = value;
                RaisePropertyChanged("BlockText");

            }
        }

        public string Name { get; }

        public IList<string> PickList { get; }

        public string HintMsg { get; }

        public string GroupName { get; }

        public bool IsNeedExceptionHandle { get; }

        public bool IsAffectModel { get; }

        public string Code { get; }

        public PropertyGroupID GroupId { get; }

        /// <summary>
        /// Assigned from the PropertyItem in the constructor; setting it raises no change
        /// notification.
        /// </summary>
        public int OrderIndex
        {
            get
            {
                return _orderIndex;
            }
            set
            {
                _orderIndex = value;
            }
        }

        /// <summary>
        /// A component is locked when its element is pinned in Revit.
        /// </summary>
        private static bool IsPinned(ModelInstance instance)
        {
            // Instances whose Instance is not a wrapper Element count as unpinned.
            var element = instance.Instance as BriraLin.RvtWrapper.DB.Element;
            return element != null && element.RvtElement.Pinned;
        }

        private ProfessionProperty GetProfessionPropertyType(string groupName, ModelInstance node)
        {
            return null;
        }

        /// <summary>
        /// Returns a new list, so changes to it do not touch item.PickList. A non-editable item
        /// gives an empty list even if it defines choices.
        /// </summary>
        private IList<string> GetPickList(PropertyItem item)
        {
            var result = new List<string>();
            if (!item.Editable)
            {
                return result;
            }

            // A null PickList on an editable item also yields an empty list instead of throwing.
            result.AddRange(item.PickList ?? new List<string>());
            return result;

        }

        private void GetGroupPickList(Guid modelId, string groupName, ref List<string> list)
        {
            
        }

        #region

        static VariedPropertyViewModel()
        {
           
        }

        #endregion
    }
}
