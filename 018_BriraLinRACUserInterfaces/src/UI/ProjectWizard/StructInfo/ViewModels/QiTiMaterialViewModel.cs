using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// One row of the 砌体 material table: a project masonry setting (ProjectQtclSetting) with its
    /// storeys and component types as names.
    /// </summary>
    public class QiTiMaterialViewModel : NotificationObject
    {
        /// <summary>
        /// The project's setting this row edits; null for a row not saved yet.
        /// </summary>
        public ProjectQtclSetting Model { get; set; }

        /// <summary>
        /// 楼层 (storey names separated by ';')
        /// </summary>
        public string Layers
        {
            get { return _layers; }
            set { _layers = value; RaisePropertyChanged(() => Layers); }
        }

        private string _layers;

        /// <summary>
        /// 构件 (component class names separated by ';')
        /// </summary>
        public string Components
        {
            get { return _components; }
            set { _components = value; RaisePropertyChanged(() => Components); }
        }

        private string _components;

        /// <summary>
        /// 性质类型: "竖向构件" when the row's components are walls or columns, else "水平构件".
        /// </summary>
        public string XZLeiXing { get; set; }

        /// <summary>
        /// 砂浆名称
        /// </summary>
        public string Sjmc { get; set; }

        /// <summary>
        /// 砂浆等级
        /// </summary>
        public string Sjdj { get; set; }

        /// <summary>
        /// 砌体名称
        /// </summary>
        public string Qtmc { get; set; }

        public IList<string> SjmcList { get; set; }

        public IList<string> QtmcList { get; set; }
    }
}
