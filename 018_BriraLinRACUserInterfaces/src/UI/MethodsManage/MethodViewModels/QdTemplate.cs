using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Template for bills of quantities. QdDbName is a plain property without change notification.
    /// </summary>
    public class QdTemplate : TemplateBase
    {
        private string _db;

        /// <summary>
        /// 数据库
        /// </summary>
        public string QdDbName
        {
            get { return _db; }
            set { _db = value ; }
        }
        /// <summary>
        /// The template's bill features, each with its bill items and quota rows.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<QdFeatureItem> QdFeatures { get; set; }
            = new System.Collections.ObjectModel.ObservableCollection<QdFeatureItem>();

        /// <summary>
        /// The code the template really stands under: the name of the bill database that upholds it.
        /// </summary>
        public string realityCode;

        public void SetRealityCode(string code)
        {
            realityCode = code;
        }

        public QdTemplate()
        {
        }
    }
}
