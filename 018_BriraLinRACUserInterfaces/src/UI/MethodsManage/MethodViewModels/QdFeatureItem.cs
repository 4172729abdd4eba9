using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// 清单特征项，包含特征变量列表，且具有修改自身数量的方法。
    /// </summary>
    public class QdFeatureItem : NotificationObject
    {
        private int _id;
        private string _feature;
        private string _variable;
        private int _featureId; 
        /// <summary>
        /// True when the feature's quantity lies outside the basis used to build the rate.
        /// </summary>
        private bool _isOut; //是否是组价依据之外工程量
        private string _mergeCondition; //合并条件
        private string _name;
        private string _qdNumberText;

        /// <summary>
        /// The feature's bill items.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<QdTemplateItem> Items { get; set; }
            = new System.Collections.ObjectModel.ObservableCollection<QdTemplateItem>();

        /// <summary>
        /// The feature's quota rows.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DeTemplateItem> DeItems { get; set; }
            = new System.Collections.ObjectModel.ObservableCollection<DeTemplateItem>();

        private DeTemplateItem _deItem;

        /// <summary>
        /// The feature's current quota row.
        /// </summary>
        public DeTemplateItem DeItem
        {
            get { return _deItem; }
            set { _deItem = value; RaisePropertyChanged("DeItem"); }
        }

        /// <summary>
        /// Announces the quantities of the feature's rows changed (their units are shown again).
        /// </summary>
        public void QuantityUnitChange()
        {
            RaisePropertyChanged("DeItems");
        }

        #region 属性定义
        /// <summary>
        /// 特征项Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 特征身项目描述
        /// </summary>
        public string Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        /// <summary>
        /// 特征项变量列表，实际上是工程量表达式
        /// </summary>
        public string Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }

        /// <summary>
        /// 特征模板里特征项Id
        /// </summary>
        public int FeatureId
        {
            get { return _featureId; }
            set { _featureId = value; }
        }

        /// <summary>
        /// 组价依据之外工程量
        /// </summary>
        public bool IsOut
        {
            get { return _isOut; }
            set { _isOut = value; }
        }

        /// <summary>
        /// 合并条件
        /// </summary>
        public string MergeCondition
        {
            get { return _mergeCondition; }
            set { _mergeCondition = value; }
        }

        /// <summary>
        /// 特征项名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            // Name is the only property here that raises PropertyChanged; changes to the other
            // properties will not refresh bound views.
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// The setter is private, so outside code cannot assign it; within this class, CloneSelf
        /// sets it through an object initializer.
        /// </summary>
        public string QdNumberText
        {
            get { return _qdNumberText; }
            private set { _qdNumberText = value; }
        } 
        #endregion //属性定义

        #region 构造函数定义

        /// <summary>
        /// 无参构造函数，新增清单时使用
        /// </summary>
        public QdFeatureItem()
        {
        }

        /// <summary>
        /// These constructors have empty bodies, so the object keeps default values: zero ids,
        /// false IsOut and null strings.
        /// </summary>
        public QdFeatureItem(string parentNumberText)
        { 
        }

        /// <summary>
        /// 浅拷贝构造，从DBC端取得数据转换而来
        /// </summary>
        /// <param name="qdMethodFeature"></param>
        /// <param name="parentNumberText"></param>
        public QdFeatureItem(QdMethodFeature qdMethodFeature, string parentNumberText)
        {
        }

        /// <summary>
        /// 浅拷贝构造，speQdFeatrue除数量，复制为子项的量也为0
        /// </summary>
        /// <param name="speFeature"></param>
        public QdFeatureItem(QdFeatureItem speFeature, string parentNumberText)
        {
        }

        /// <summary>
        /// 构造，传数量，转换DBC端过来的specialQdFeature，复制为子项的量也为speQuantity
        /// </summary>
        /// <param name="speFeature"></param>
        public QdFeatureItem(ItemFeature speFeature, string parentNumberText)
        {
        }


        /// <summary>
        /// 构造，转换DBC端过来的specialQdFeature,将数值转换为表达式。
        /// 局部模板标题的数量。
        /// </summary>
        /// <param name="speFeature"></param>
        /// <param name="parentNumberText"></param>
        /// <param name="quanity"></param>
        public QdFeatureItem(ItemFeature speFeature, string parentNumberText, int quanity)
        {
        }

        #endregion //构造函数

        /// <summary>
        /// 由DBC的ItemFeature类构造
        /// </summary>
        /// <param name="speFeature"></param>
        public void ReInitialize(ItemFeature speFeature)
        {
        }

        /// <summary>
        /// 当前数量加1,强控
        /// </summary>
        public void IncreaseBySelf()
        {
            }

        /// <summary>
        /// 当前数量减1（最小不小于1）,强控
        /// </summary>
        public void DecreaseBySelf()
        {
        }

        /// <summary>
        /// 拷贝自身并返回拷贝品
        /// </summary>
        /// <returns></returns>
        public QdFeatureItem CloneSelf()
        {
            // The initializer runs after the constructor, so the copy's QdNumberText always equals
            // this item's, whatever the constructor set it to.
            return new QdFeatureItem(this, this.QdNumberText) { QdNumberText = this.QdNumberText };
        }
    }
}
