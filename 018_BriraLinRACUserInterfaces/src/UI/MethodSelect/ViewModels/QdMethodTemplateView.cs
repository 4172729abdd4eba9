/*
 * Presents one bill-of-quantities method template to the UI. The constructor copies the template's
 * id, date, name, description and judge condition and wires the edit command. It then builds
 * MethodDatas and FeatureViewDatas by asking the static template manager for the item and features
 * of each id in the template's Ids. That manager is shared by every instance and set from outside,
 * so it has to be in place before any view whose template has ids is constructed. InnerTemplate
 * hands back the wrapped template object itself.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels.MethodDataService;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    public partial class QdMethodTemplateView : NotificationObject, IMethodTemplateView
    {
        #region Field
        /// <summary>
        /// Shared by all instances; the last value assigned through the setter serves every view
        /// built afterwards.
        /// </summary>
        private static IMethodTemplateManager _MethodTemplateManager;

        public static IMethodTemplateManager MethodTemplateManager
        {
            set { _MethodTemplateManager = value; }
        }

        private static IMethodHandler _MethodHandler;

        public static IMethodHandler MethodHandler
        {
            set { _MethodHandler = value; }
        }

        private string _methodDescription;
        private string _autoJudgeCondition;

        private ICommand _EditConditionCommand;
        private List<IMethodDataView> _MethodDatas;
        private IMethodDataView _MethodData;
        private List<QdFeatureDataView> _FeatureViewDatas;
        private QdMethodTemplate _innerQdMethodTemplate;
        private ComponentType _componentType;
        #endregion
        #region Properties

        public int Id { get; set; }

        public string WriteDate { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Only MethodDescription and AutoJudgeCondition raise PropertyChanged, so the other
        /// properties, if set after binding, will not refresh the UI.
        /// </summary>
        public string MethodDescription
        {
            get { return _methodDescription; }
            set { _methodDescription = value; RaisePropertyChanged(() => this.MethodDescription); }
        }

        public string AutoJudgeCondition
        {
            get { return _autoJudgeCondition; }
            set
            {
                _autoJudgeCondition = value;
                RaisePropertyChanged(() => this.AutoJudgeCondition);
            }
        }

        public ICommand EditConditionCommand
        {
            get { return _EditConditionCommand; }
            set { _EditConditionCommand = value; }
        }

        public List<IMethodDataView> MethodDatas
        {
            get { return _MethodDatas; }
            set { _MethodDatas = value; }
        }

        public IMethodDataView MethodData
        {
            get { return _MethodData; }
            set { _MethodData = value; }
        }

        /// <summary>
        /// One data view per bill item of the template (the items the template manager keeps under
        /// its ids); MethodData is the first.
        /// </summary>
        private void InitMethodData()
        {
            _MethodDatas = new List<IMethodDataView>();
            // A null Ids list is treated as empty.
            foreach (var id in _innerQdMethodTemplate.Ids ?? new List<int>())
            {
                var qdItem = _MethodTemplateManager.GetQdMethodQdItem(id);
                // Ids with no stored item are skipped: Ids {3, 7} where 7 has no item give one
                // data view, not two.
                if (qdItem != null)
                {
                    _MethodDatas.Add(new QdDataView(qdItem));
                }
            }
            // Null when no item was found.
            _MethodData = _MethodDatas.FirstOrDefault();
        }


        public List<QdFeatureDataView> FeatureViewDatas
        {
            get { return _FeatureViewDatas; }
            set { _FeatureViewDatas = value; }
        }

        /// <summary>
        /// One row per feature of the template's bill items, in their order.
        /// </summary>
        private void InitFeatureDatas()
        {
            // Features are concatenated in Ids order: if id 3 has two features and id 7 one, the
            // list holds three rows, those of 3 first; null Ids give an empty list.
            FeatureViewDatas = (_innerQdMethodTemplate.Ids ?? new List<int>())
                .SelectMany(id => _MethodTemplateManager.GetQdMethodFeature(id))
                .Select(feature => new QdFeatureDataView(feature)).ToList();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public QdMethodTemplateView(QdMethodTemplate qdTemplate, ComponentType componentType)
        {
            _innerQdMethodTemplate = qdTemplate;
            _componentType = componentType;

            Id = _innerQdMethodTemplate.Id;
            // Formatted with the current culture's short date pattern.
            WriteDate = _innerQdMethodTemplate.CreatedDate.ToShortDateString();
            Name = _innerQdMethodTemplate.Name;
            MethodDescription = _innerQdMethodTemplate.Description;
            AutoJudgeCondition = _innerQdMethodTemplate.JudgeCondition;
            // Prism's DelegateCommand built without a canExecute delegate reports the command as
            // always executable.
            EditConditionCommand = new DelegateCommand(EditCondition);
            // Both loaders call the static manager for each id, so they must run after the
            // template field is set, as here.
            InitMethodData();
            InitFeatureDatas();
        }

        #region command implement
        /// <summary>
        /// The condition is edited on the template itself, then shown again.
        /// </summary>
        void EditCondition()
        {
            ModifyCondition(InnerTemplate);
        }

        #endregion

        #endregion

        #region Implementation of IAddMethodTemplateView

        /// <summary>
        /// Returns the very object passed to the constructor, not a copy, so changes made through
        /// it reach the caller's template.
        /// </summary>
        public MethodTemplateBase InnerTemplate
        {
            get
            {
                return _innerQdMethodTemplate;
            }
        }

        public void Refresh()
        {
        }
        #endregion

        public void ConfirmModifiedDatas()
        {
        }
    }
}
