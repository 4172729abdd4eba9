/*
 * View-model for one row of a template's item list: each settable property stores its field and
 * raises a change notification by name, so bound controls refresh. A single static
 * IMethodUpholder, set through SetMethodHandler, is shared by all items rather than held per item.
 * The NumberText setter doesn't touch IsNumberTextChanged; TemplateBase.SetDefault sets it for
 * items whose NumberText isn't blank.
 */
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    public class TemplateItemBase : NotificationObject
    {
        /// <summary>
        /// Static, so one instance serves every item; it stays null until SetMethodHandler is
        /// called.
        /// </summary>
        private static IMethodUpholder methodUpholder;
        private int m_Id;
        private bool m_IsNumberTextChanged;
        private string m_NumberText;
        private string m_mode;
        private string m_Name;
        private string m_Unit;
        private string m_Expression;
        private string m_DeConversion;
        private string m_AssignedConversion;
        private bool m_IsCs;

        //得到IMethodUpholder的实例
        public static IMethodUpholder MethodUpholder
        {
            get { return methodUpholder; }
            // Private setter: outside code can change the instance only through SetMethodHandler.
            private set { methodUpholder = value; }
        }
        //设置IMethodUpholder的实例
        public static void SetMethodHandler(IMethodUpholder approver)
        {
            // A later call replaces the instance for all items at once.
            MethodUpholder = approver;
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// <para>IsNumberTextChanged:</para>
        /// <para>添加或修改了NumberText</para>
        /// <para>(更新Json时使用)</para>
        /// </summary>
        public bool IsNumberTextChanged
        {
            get { return m_IsNumberTextChanged; }
            set
            {
                // Nothing in this class clears it, and setting it raises a notification even when
                // the value is unchanged.
                m_IsNumberTextChanged = value;
                RaisePropertyChanged("IsNumberTextChanged");
            }
        }

        /// <summary>
        /// <para>NumberText:</para>
        /// <para>关联的度量对象</para>
        /// </summary>
        public virtual string NumberText
        {
            get { return m_NumberText; }
            set
            {
                // The property is virtual; an override that doesn't call this setter also drops
                // the "NumberText" notification.
                m_NumberText = value;
                RaisePropertyChanged("NumberText");
            }
        }

        /// <summary>
        /// <para>Mode:</para>
        /// <para>模式</para>
        /// </summary>
        public string Mode
        {
            get { return m_mode; }
            set
            {
                // The backing field is m_mode, lower-case unlike the others, but the notification
                // name is still "Mode".
                m_mode = value;
                RaisePropertyChanged("Mode");
            }
        }

        /// <summary>
        /// Setting EditName doesn't touch Name; the typed text reaches Name only if other code
        /// copies it across.
        /// </summary>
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

        /// <summary>
        /// <para>Name:</para>
        /// <para>属性名称</para>
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// <para>Unit:</para>
        /// <para>单位</para>
        /// </summary>
        public string Unit
        {
            get { return m_Unit; }
            set
            {
                m_Unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// <para>Expression:</para>
        /// <para>算式</para>
        /// </summary>
        public string Expression
        {
            get { return m_Expression; }
            set
            {
                m_Expression = value;
                RaisePropertyChanged("Expression");
            }
        }

        public string DeConversion
        {
            get { return m_DeConversion; }
            set
            {
                // A plain text field with no checking: any string, including null, is stored and
                // announced as given.
                m_DeConversion = value;
                RaisePropertyChanged("DeConversion");
            }
        }

        public string AssignedConversion
        {
            get { return m_AssignedConversion; }
            set
            {
                m_AssignedConversion = value;
                RaisePropertyChanged("AssignedConversion");
            }
        }

        /// <summary>
        /// Starts false, the default for bool, until set.
        /// </summary>
        public bool IsCs
        {
            get { return m_IsCs; }
            set
            {
                m_IsCs = value;
                RaisePropertyChanged("IsCs");
            }
        }
    }
}
