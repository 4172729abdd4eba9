using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    public partial class QdViewModel
    {
        private QdChaptersWindow _qdChaptersWindow;
        private QdMethodsWindow _qdMethodsWindow;
        private DeTemplateItem _deItem;
        private ObservableCollection<DeTemplateItem> _deItems = new ObservableCollection<DeTemplateItem>();

        [Import]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// The quota row selected.
        /// </summary>
        public DeTemplateItem DeItem
        {
            get { return _deItem; }
            set { _deItem = value; RaisePropertyChanged(() => DeItem); }
        }

        /// <summary>
        /// The quota rows of the feature selected.
        /// </summary>
        public ObservableCollection<DeTemplateItem> DeItems
        {
            get { return _deItems; }
            set { _deItems = value; RaisePropertyChanged(() => DeItems); }
        }

        /// <summary>
        /// Whether the manager switched to another component since the panel was filled.
        /// </summary>
        public bool UpholderChange { get; set; }

        /// <summary>
        /// Whether the panel's templates were imported again and are to be shown anew.
        /// </summary>
        public bool NotifyChange { get; set; }

        private QdChaptersWindow GetQdChaptersWindow()
        {
            return _qdChaptersWindow ?? (_qdChaptersWindow = MethodUpholder.GetQdChaptersWindow());
        }

        private QdMethodsWindow GetQdMethodsWindow()
        {
            return _qdMethodsWindow ?? (_qdMethodsWindow = MethodUpholder.GetQdMethodsWindow());
        }

        /// <summary>
        /// The items listed are the selected feature's bill items and quota rows.
        /// </summary>
        private void UpdateMethodItems()
        {
            Methods = QdFeature == null ? new ObservableCollection<TemplateItemBase>()
                : new ObservableCollection<TemplateItemBase>(QdFeature.Items.Cast<TemplateItemBase>().Concat(QdFeature.DeItems));
            DeItems = QdFeature == null ? new ObservableCollection<DeTemplateItem>() : QdFeature.DeItems;
            RaiseMethodsChanged();
        }

        private void RefreshMethods()
        {
            UpdateMethodItems();
            Method = Methods.FirstOrDefault();
        }

        private void RaiseMethodsChanged()
        {
            RaisePropertyChanged(() => Methods);
        }

        private void RefreshTemplates()
        {
            Template = Templates.FirstOrDefault();
            RaisePropertyChanged(() => Templates);
        }

        private void InitViewDatas(ComponentType componentType, string categoryName, IList<TemplateBase> templates)
        {
            CurrentComponentType = componentType;
            Templates = new TemplateBaseCollection();
            foreach (var template in templates)
                Templates.Add(template);
        }

        /// <summary>
        /// A new template takes the first free name (方案n); it can be renamed in the list.
        /// </summary>
        private bool? ShowTemplateNameDialog(out string templateName)
        {
            templateName = GetUniqueName();
            return true;
        }

        /// <summary>
        /// A new quota row when a quota row is selected, else a new bill item of the selected feature.
        /// </summary>
        private TemplateItemBase CreateMethodItem()
        {
            if (QdFeature == null)
                return null;
            if (Method is DeTemplateItem)
                return new DeTemplateItem();
            return new QdTemplateItem { QdFeatureItem = QdFeature };
        }

        private SelectedItemArgs GetSelectedQdItemArgs()
        {
            return new SelectedItemArgs { OriginalSource = Method as QdTemplateItem };
        }

        private SelectedItemArgs GetSelectedDeItemArgs()
        {
            return new SelectedItemArgs { OriginalSource = Method as DeTemplateItem };
        }

        private ExpressionEditViewModel CreateExpressionViewModel(QdTemplateItem item)
        {
            return new ExpressionEditViewModel(item.Expression, e => item.Expression = e);
        }

        private ExpressionEditViewModel CreateFeatureExpressionViewModel(QdFeatureItem feature)
        {
            return new ExpressionEditViewModel(feature.Variable, e => feature.Variable = e);
        }

        /// <summary>
        /// Adds a feature to the template (named after the selected one when copying), selecting it if asked.
        /// </summary>
        private void AddFeature(bool select, bool copySelected)
        {
            if (QdFeatures == null)
                return;
            var feature = new QdFeatureItem { Name = copySelected && QdFeature != null ? QdFeature.Name : null };
            QdFeatures.Add(feature);
            if (select)
                QdFeature = feature;
        }

        private FeatureOperator GetFeatureOperator()
        {
            return new FeatureOperator(this);
        }

        private bool HasSelectedFeature()
        {
            return QdFeatures != null && QdFeature != null;
        }

        private void ExecuteOnSelectedFeature(Action action)
        {
            if (HasSelectedFeature())
                action();
        }

        private void ConfirmAndExecute(Action action)
        {
            if (HasSelectedFeature() && MessageBox.Show("确定删除当前选择？", "RAC智能造价", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                action();
        }

        private IList<TemplateBase> GetMethodViewModels()
        {
            return Templates.ToList();
        }

        private void ApplyOperaData(QdOperaData data)
        {
            InitViewDatas(CurrentComponentType, null, data.Templates);
            RefreshTemplates();
        }

        /// <summary>
        /// Keeps the component's method setting in the project's bill templates.
        /// </summary>
        public void SetRootMethodSetting(MethodComponent component)
        {
            CodeBasedEngineFacade.SaveMethodSetting(component);
        }
    }
}
