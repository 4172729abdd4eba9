/*
 * Wraps a MethodItemDe as a bindable grid row. Its properties read and write the item's fields
 * directly and raise OnPropertyChanged after a write. One static IMethodHandler, set through
 * SetHandler and shared by every instance, decides edit visibility from the user's admin flag and
 * receives edit requests together with ComponentType.De. Equality and hashing rest on the item's
 * Id. CompareWithMethodItemDe matches two items by the shared satisfy-expression helper, the code
 * template and the QdDeclaration.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    public class MethodDataQdDe : MethodDataBase
    {
        /// <summary>
        /// Static, so one handler serves all instances; SetHandler has to run before EditVisibility
        /// or EditCommand is used, because both dereference it.
        /// </summary>
        private static IMethodHandler handler;

        public static IMethodHandler Handler
        {
            get { return handler; }
            private set { handler = value; }
        }

        private static ISatisfyExpression satisfyExpressionHelper;

        public static ISatisfyExpression SatisfyExpressionHelper
        {
            get { return satisfyExpressionHelper; }
            private set { satisfyExpressionHelper = value; }
        }

        public static void SetHandler(IMethodHandler h)
        {
            Handler = h;
        }

        public override Visibility EditVisibility
        {
            get
            {
                // Admins see the edit control; for anyone else it is Hidden, which in WPF still
                // reserves its layout space, unlike Collapsed.
                if (Handler.UserData.IsAdmin)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        public override string NumberText
        {
            get
            {
                return MethodItemDe.NumberText;
            }
            set
            {
                string val = value;
                // A result of 0 means the texts are equal, so setting the current value neither
                // writes the item nor raises a change notification.
                if (string.Compare(val, MethodItemDe.NumberText) == 0)
                    return;
                MethodItemDe.NumberText = val;
                OnPropertyChanged("NumberText");
            }
        }

        public override string DeConversion
        {
            get
            {
                // A missing conversion object and an empty conversion text both display as "1";
                // for example, a null DequantityConversion yields "1".
                var res = MethodItemDe.DequantityConversion == null ? "" : MethodItemDe.DequantityConversion.DequantityConversionText;
                if (string.IsNullOrEmpty(res)) res = "1";
                return res;
            }
            set
            {
                string val = value;
                // The check is against the stored text, not the displayed "1". With an empty
                // stored text, setting "1" passes this check, and it is then written only if a
                // conversion object exists.
                if (string.Compare(val, MethodItemDe.DequantityConversion == null ? "" : MethodItemDe.DequantityConversion.DequantityConversionText) == 0)
                    return;
                // With no conversion object the value is dropped and no notification is raised, so
                // the grid keeps showing "1".
                if (MethodItemDe.DequantityConversion == null) return;
                MethodItemDe.DequantityConversion.DequantityConversionText = value;
                OnPropertyChanged("DeConversion");
            }
        }

        /// <summary>
        /// Для отображения кода в гриде, туда сырой код не подходит
        /// </summary>
        public override string Code
        {
            get { return MethodItemDe.CodeTemplateField; }
            set
            {
                // Unlike NumberText, this setter writes and notifies even when the value is
                // unchanged.
                MethodItemDe.CodeTemplateField = value;
                OnPropertyChanged("Code");
            }
        }

        bool codeDisable = false;

        public bool CodeDisable
        {
            get { return codeDisable; }
            set
            {
                codeDisable = value;
                OnPropertyChanged("CodeDisable");
            }
        }

        public DelegateCommand EditCommand
        {
            get;
            private set;
        }

        public void EditCommandExecute()
        {
            // Passes what GetFirstUseItemDe returns to the shared handler, tagged as a De
            // component.
            Handler.EditCommandExecute(this.GetFirstUseItemDe(), ComponentType.De);
        }

        public MethodDataQdDe()
        {
            EditCommand = new DelegateCommand(EditCommandExecute);
        }

        public MethodDataQdDe(MethodItemDe item) : base(item)
        {
            EditCommand = new DelegateCommand(EditCommandExecute);
        }

        /// <summary>
        /// This constructor also sets OrderInChapter to i on the passed item, so the caller's
        /// object changes. It is the only constructor here that subscribes DeMethodItemDataChanged
        /// to SatisfyExpressionDataChanged.
        /// </summary>
        public MethodDataQdDe(MethodItemDe item, int i) : base()
        {
            MethodItemDe = item;
            MethodItemDe.OrderInChapter = i;
            SatisfyExpressionDataChanged += DeMethodItemDataChanged;
            EditCommand = new DelegateCommand(EditCommandExecute);
        }

        public MethodDataQdDe(ItemDe i, string ch) : base(i, ch)
        {
            EditCommand = new DelegateCommand(EditCommandExecute);
        }

        public override bool Equals(object obj)
        {
            // Rows are equal when their items share an Id, even if other fields differ; a non-row
            // argument or null gives false.
            var second = obj as MethodDataQdDe;
            if (second == null)
            {
                return false;
            }
            else
            {
                return this.MethodItemDe.Id.Equals(second.MethodItemDe.Id); ;
            }
        }

        public override int GetHashCode()
        {
            // Returning the Id itself keeps the hash consistent with Equals.
            return this.MethodItemDe.Id;
        }

        public bool CompareWithMethodItemDe(MethodItemDe item)
        {
            bool res = true;
            // Both items must satisfy the shared helper's expression. If either fails, the result
            // is false whatever the code or declaration.
            bool firstResult = satisfyExpressionHelper.Satisfy(MethodItemDe) == true;
            bool secondResult = satisfyExpressionHelper.Satisfy(item) == true;
            if (!(firstResult && secondResult))
            {
                res = false;
            }
            else if (MethodItemDe.CodeTemplateField != item.CodeTemplateField)
            {
                res = false;
            }
            else if (MethodItemDe.QdDeclaration != item.QdDeclaration)
            {
                res = false;
            }
            return res;
        }
    }
}
