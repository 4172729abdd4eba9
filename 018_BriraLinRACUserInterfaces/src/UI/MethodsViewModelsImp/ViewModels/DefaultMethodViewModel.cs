using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels
{
    /// <summary>
    /// The method processer of the instance method window: the method (template) picked for the instances, made
    /// the own method of each instance it is assigned to, in the project model's method manager of its kind (bill
    /// or quota); with a handler, the handler's method rows are loaded and saved.
    /// </summary>
    public class DefaultMethodViewModel : NotificationObject, IMethodsProcesser
    {
        private IMethodHandler handler;
        private IMethodPreviewer previewer;
        private MethodTemplateBase methodSetModel;
        private List<MethodDataBase> methodDatas = new List<MethodDataBase>();

        public DefaultMethodViewModel()
        {
        }

        public DefaultMethodViewModel(MethodTemplateBase methodSetModel)
        {
            this.methodSetModel = methodSetModel;
        }

        public MethodTemplateBase MethodSetModel
        {
            get { return methodSetModel; }
            set
            {
                methodSetModel = value;
                RaisePropertyChanged(() => MethodSetModel);
            }
        }

        /// <summary>
        /// The method rows of the handler's component (loaded by Load).
        /// </summary>
        public List<MethodDataBase> MethodDatas
        {
            get { return methodDatas; }
        }

        public IMethodPreviewer Previewer
        {
            get { return previewer; }
        }

        public void Initialize(IMethodHandler handler, IMethodPreviewer previewer)
        {
            this.handler = handler;
            this.previewer = previewer;
        }

        public void Load()
        {
            methodDatas = handler == null ? new List<MethodDataBase>() : handler.LoadMethodDatas() ?? new List<MethodDataBase>();
            RaisePropertyChanged(() => MethodDatas);
        }

        public void Save()
        {
            if (handler != null)
            {
                handler.SaveMethodDatas(methodDatas);
            }
        }

        public void DealWithRefProWhenPack(ModelInstance modelInstance)
        {
            var methodSet = modelInstance.MethodAssignment == null ? null : modelInstance.MethodAssignment.MethodSet;
            if (methodSet == null)
            {
                return;
            }
            InstanceMethodFactory factory = methodSet is DeMethodTemplate
                ? (InstanceMethodFactory)DeInstanceMethodFactory.Instance
                : QdInstanceMethodFactory.Instance;
            factory.AssignMethod(methodSet, modelInstance);
        }
    }
}
