using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Quantity item in a template, holding the rate items listed under it and its feature items.
    /// </summary>
    public class QdTemplateItem : TemplateItemBase
    {
        private string _qdNumberText;
        public override string NumberText
        {
            get { return _qdNumberText; }
            set { _qdNumberText = value; }
        }

        /// <summary>
        /// Neither collection is created in this class; both stay null until assigned, so callers
        /// must set them before adding to or binding them.
        /// </summary>
        private ObservableCollection<TemplateItemBase> _qdDes;
        private ObservableCollection<QdFeatureItem> _featuresItems;

        /// <summary>
        /// 定额工程量列表
        /// </summary>
        public ObservableCollection<TemplateItemBase> QdDes
        {
            // Typed as the base item, so it can hold DeTemplateItem and QdDeTemplateItem entries
            // alike.
            get { return _qdDes; }
            // Replacing the collection raises no notification, so views bound to the old instance
            // keep showing it.
            set { _qdDes = value; }
        }

        /// <summary>
        /// 清单特征项列表
        /// </summary>
        public ObservableCollection<QdFeatureItem> FeaturesItems
        {
            get { return _featuresItems; }
            set { _featuresItems = value; }
        }

        /// <summary>
        /// The bill feature the item belongs to.
        /// </summary>
        public QdFeatureItem QdFeatureItem { get; set; }

        /// <summary>
        /// The bill code the chapters window is searched by for the item.
        /// </summary>
        public string ComponentChaptersWithState
        {
            get { return NumberText; }
        }

        /// <summary>
        /// The item's code as logged.
        /// </summary>
        public string CodeID
        {
            get { return NumberText; }
        }

        /// <summary>
        /// The quota rows listed under the item.
        /// </summary>
        public ObservableCollection<DeTemplateItem> DeItems { get; set; } = new ObservableCollection<DeTemplateItem>();

        public QdTemplateItem()
        {
        }
    }
}
