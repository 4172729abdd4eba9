using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// 数据基类 指定 固定的 传导
    /// </summary>
    public class MethodDataBase : NotificationObject
    {
        /// <summary>
        /// The id of the method (or method class) the row stands for.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Read-only outside the class hierarchy; only derived constructors fill it, so the grid
        /// can never edit the referenced sequence value directly.
        /// </summary>
        protected string number;
        /// <summary>
        /// 构件表达式中引用的
        /// </summary>
        public string Number
        {
            get { return number; }
        }

        protected string showNumber;
        public string ShowNumber
        {
            get { return showNumber; }
        }

        protected string numberText;
        /// <summary>
        /// Base setters raise no change notification, so bound controls only refresh when a
        /// subclass override calls OnPropertyChanged.
        /// </summary>
        public virtual string NumberText
        {
            get { return numberText; }
            set { numberText = value; }
        }

        protected string typeInfo;
        public string TypeInfo
        {
            get { return typeInfo; }
        }

        protected string projectName;
        public virtual string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        protected string unit;
        public virtual string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        protected string code;
        public virtual string Code
        {
            get { return code; }
            set 
            {
                code = value;
            }
        }

        protected string deConversion;
        public virtual string DeConversion
        {
            get { return deConversion; }
            set { deConversion = value;  }
        }

        /// <summary>
        /// Goes through the virtual property, so a subclass override, such as the one that raises a
        /// notification, still runs.
        /// </summary>
        public void SetDeConversion(string conversion)
        {
            DeConversion = conversion;
        }

        protected string assignConversion;
        public virtual string AssignConversion
        {
            get { return assignConversion; }
            set 
            {
                assignConversion = value; 
            }
        }

        protected bool isCs;
        public bool IsCs
        {
            get { return isCs; }
        }

        private string propExpression;
        /// <summary>
        /// Subclasses may assign it, but it stays read-only to callers outside the hierarchy.
        /// </summary>
        public string PropExpression 
        {
            get
            {
                return propExpression;
            }
            protected set
            {
                propExpression = value;
            }
        }

        public MethodDataBase()
        {
        }

        /// <summary>
        /// Collapsed by default; only rows that support editing override this to show the edit
        /// button.
        /// </summary>
        public virtual Visibility EditVisibility
        {
            get 
            {
                return Visibility.Collapsed;
            }
        }

        private bool isChecked;

        /// <summary>
        /// Whether the row is checked in a method tree.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// The row above this one in a method tree; null for a root.
        /// </summary>
        public MethodDataBase ParentMethodData { get; set; }

        /// <summary>
        /// The rows below this one in a method tree.
        /// </summary>
        public IList<MethodDataBase> MethodDataSource { get; set; } = new List<MethodDataBase>();

        /// <summary>
        /// The models and the method manager the rows are of.
        /// </summary>
        public BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager RevitModelManager { get; set; }

        public BriraLin.RAC.Core.Core.MethodOfWorkManager.IMethodManager MethodManager { get; set; }

        /// <summary>
        /// Whether the row is checked (勾选) to be saved.
        /// </summary>
        public bool IsGx()
        {
            return IsChecked;
        }

        /// <summary>
        /// Whether the row stands for an item no longer in use.
        /// </summary>
        public virtual bool IsNotCurrent()
        {
            return false;
        }

        /// <summary>
        /// Whether the row is shown: its item is in use.
        /// </summary>
        public bool IsVisible()
        {
            return !IsNotCurrent();
        }
    }

}
