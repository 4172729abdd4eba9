using System;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.UserContorls.ViewModels
{
    /// <summary>
    /// The model preview of the combine-mapping window: the element it shows, and the element of an
    /// error or warning the user picks in it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ModelPreviewViewModel : NotificationObject
    {
        private IElement _element;

        /// <summary>
        /// The element the preview shows.
        /// </summary>
        public IElement Element
        {
            get { return _element; }
            set
            {
                _element = value;
                RaisePropertyChanged("Element");
            }
        }

        /// <summary>
        /// Raised with the element of the error or warning picked in the preview.
        /// </summary>
        public event Action<IElement> ErrorOrWarningElementSelect;

        public void SelectErrorOrWarningElement(IElement element)
        {
            var handler = ErrorOrWarningElementSelect;
            if (handler != null)
            {
                handler(element);
            }
        }
    }
}
