/*
 * Holds one template's editable state for the method-management views. Each settable property
 * stores its field and then raises a change notification under its own name, so bound WPF controls
 * refresh. The template owns an observable list of items, created in the constructor; AddMethod
 * appends to it and SetDefault walks it. TemplateBaseCollection listens for the "IsDefault"
 * notification and then calls SetDefault on each template it holds, which marks items carrying a
 * NumberText as changed. Code is derived from ComponentName and Name on each read rather than
 * stored.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    public abstract class TemplateBase : NotificationObject
    {
        private int m_Id;
        private string m_OldName;
        private string m_Name;
        private string m_ComponentName;
        private string m_Description;
        private string m_JudgeCondition;
        private string m_CreatedDate;
        private string m_PropType;
        private bool m_IsDefault;
        private ObservableCollection<TemplateItemBase> m_TemplateItems;

        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // The string must match the property name exactly, since listeners such as
                // TemplateBaseCollection compare against it.
                RaisePropertyChanged("Id");
            }
        }

        public void DecreaseBySelf()
        {
            // Goes through the setter, so listeners see the change; an Id of 5 becomes 4.
            Id--;
        }

        private bool m_IsEditMode;
        private string m_EditName;

        /// <summary>
        /// Whether the name is being edited in the list (EditName holds the text typed).
        /// </summary>
        public bool IsEditMode
        {
            get { return m_IsEditMode; }
            set
            {
                m_IsEditMode = value;
                RaisePropertyChanged("IsEditMode");
            }
        }

        public string EditName
        {
            get { return m_EditName; }
            set
            {
                m_EditName = value;
                RaisePropertyChanged("EditName");
            }
        }

        public string OldName
        {
            get { return m_OldName; }
            set
            {
                m_OldName = value;
                RaisePropertyChanged("OldName");
            }
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string ComponentName
        {
            get { return m_ComponentName; }
            set
            {
                m_ComponentName = value;
                RaisePropertyChanged("ComponentName");
            }
        }

        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                RaisePropertyChanged("Description");
            }
        }

        public string JudgeCondition
        {
            get { return m_JudgeCondition; }
            set
            {
                m_JudgeCondition = value;
                RaisePropertyChanged("JudgeCondition");
            }
        }

        public string CreatedDate
        {
            get { return m_CreatedDate; }
            set
            {
                m_CreatedDate = value;
                RaisePropertyChanged("CreatedDate");
            }
        }

        public ComponentType ComponentType { get; }


        //模板属性类型
        public string PropType
        {
            get { return m_PropType; }
            set
            {
                m_PropType = value;
                RaisePropertyChanged("PropType");
            }
        }

        /// <summary>
        /// The template's code in a component's method setting: its component's name, '_', its own name.
        /// </summary>
        public string Code
        {
            // Built on each read, with no notification of its own: ComponentName "Wall" and Name
            // "Area" give "Wall_Area"; a null part concatenates as empty, so a null ComponentName
            // gives "_Area".
            get { return ComponentName + "_" + Name; }
        }

        /// <summary>
        /// What operates the template's items (a quota template's task items and valuation).
        /// </summary>
        public object TemplateOptioner { get; set; }

        /// <summary>
        /// Adds an item named after the method to the template.
        /// </summary>
        public void AddMethod(Method method)
        {
            // Creates a DeTemplateItem whatever the derived template type and copies only the
            // method's name; the collection's change event lets a bound list show the new row.
            TemplateItems.Add(new DeTemplateItem { Name = method.Name });
        }

        /// <summary>
        /// Starts true, so a new template counts as enabled until something clears it.
        /// </summary>
        private bool m_IsEnable = true;

        /// <summary>
        /// Whether the template is enabled for the component picked in the method manager.
        /// </summary>
        public bool IsEnable
        {
            get { return m_IsEnable; }
            set
            {
                m_IsEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        public bool IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                // For a template added through TemplateBaseCollection.InsertTemplate, this
                // notification makes the collection clear IsDefault on the others and call
                // SetDefault on each template.
                m_IsDefault = value;
                RaisePropertyChanged("IsDefault");
            }
        }

        public void SetDefault(bool a)
        {
            foreach (var template in TemplateItems)
            {
                // Null, empty or whitespace-only NumberText is skipped; the flag is only raised
                // here and never cleared, so repeated calls leave flagged items flagged.
                if (!string.IsNullOrWhiteSpace(template.NumberText))
                {
                    template.IsNumberTextChanged = true;
                }
            }
        }

        public ObservableCollection<TemplateItemBase> TemplateItems
        {
            get { return m_TemplateItems; }
            set
            {
                // Replacing the list raises "TemplateItems" so views rebind to the new collection;
                // a null list here would make AddMethod and SetDefault throw.
                m_TemplateItems = value;
                RaisePropertyChanged("TemplateItems");
            }
        }

        protected TemplateBase()
        {
            // Created here so TemplateItems is non-null from construction, which AddMethod and
            // SetDefault rely on.
            TemplateItems = new ObservableCollection<TemplateItemBase>();
        }

        /// <summary>
        /// Whether the template is in use by the component's model methods.
        /// </summary>
        public bool IsUsed { get; set; }
    }
}
