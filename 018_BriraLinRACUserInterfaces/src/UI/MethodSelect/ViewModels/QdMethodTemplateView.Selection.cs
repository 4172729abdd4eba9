/*
 * Bill method template view members that expose a preview and wrap the inner template as an
 * IMethodTemplate. They also copy a stored description and judge condition onto the view. The
 * judge condition can be edited in a text-input dialog.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.Common.CommonWindows.ViewModels;
using BriraLin.RAC.UserInterfaces.Common.CommonWindows.Views;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    public partial class QdMethodTemplateView
    {
        /// <summary>
        /// Created once per view, so Preview always returns this same instance.
        /// </summary>
        private readonly MethodPreview _preview = new MethodPreview();

        /// <summary>
        /// The method's place in its component type's list; it starts from the template's place (the first
        /// template on top).
        /// </summary>
        public MethodPreview Preview
        {
            get { return _preview; }
        }

        public IMethodTemplate ToMethodTemplate()
        {
            // Each call makes a new wrapper around the same template object, so ID is read live
            // and changes made through Template reach the view's template.
            return new SelectedMethodTemplate(_innerQdMethodTemplate);
        }

        public void ApplyParameterValueData(StorageDataValue dataValue)
        {
            // Null data leaves the current description and condition as they were.
            if (dataValue == null)
            {
                return;
            }
            MethodDescription = dataValue.Description;
            AutoJudgeCondition = dataValue.JudgeCondition;
        }

        /// <summary>
        /// Edits the template's judge condition (判断式) in the text input dialog; confirmed, it is the template's.
        /// </summary>
        private void ModifyCondition(MethodTemplateBase template)
        {
            var input = new InputStringViewModel { InputString = template.JudgeCondition };
            var window = new InputStringView { ViewModel = input, Title = "判断式" };
            // The edit is accepted when either the dialog or the view model reports true;
            // otherwise the template keeps its old condition.
            if (window.ShowDialog() == true || input.DialogResult == true)
            {
                template.JudgeCondition = input.InputString;
                // The view's own condition is updated too, so it shows the text just stored on the
                // template.
                AutoJudgeCondition = template.JudgeCondition;
            }
        }

        private class SelectedMethodTemplate : IMethodTemplate
        {
            private readonly MethodTemplateBase template;

            public SelectedMethodTemplate(MethodTemplateBase template)
            {
                this.template = template;
            }

            public int ID
            {
                get { return template.Id; }
            }

            public MethodTemplateBase Template
            {
                get { return template; }
            }
        }
    }
}
